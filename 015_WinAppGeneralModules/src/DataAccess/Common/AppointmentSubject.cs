/*
 * Builds an appointment's display subject by joining up to two parts with " - ": the name of the
 * entity the appointment refers to and the name of its schedule reason. When neither part can be
 * found, it falls back to the appointment's own Subject.
 */
using System.Collections.Generic;
using DevExpress.XtraScheduler;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.Modules.ScheduleManagement;
using WinApp.UICommon;

namespace WinApp.GeneralModules.DataAccess.Common
{
    // The subject shown for an appointment: its entity's name and its reason, else the appointment's own subject.
    public class AppointmentSubject
    {
        private readonly ISchedulerStorage _storage;

        public AppointmentSubject(ISchedulerStorage storage)
        {
            _storage = storage;
        }

        public string GetScheduleSubject(Appointment apt)
        {
            // With no appointment there is no subject at all, not even an empty one.
            if (apt == null) return null;
            var parts = new List<string>();
            var entityID = apt.GetEntityID();
            var helper = Entry.Instance.EntityDetailHelper;
            // A missing entity ID compares as false here, as does 0; the name is also skipped when
            // no entity detail helper is registered.
            if (entityID > 0 && helper != null)
            {
                var name = helper.GetEntityName(entityID.Value);
                if (!string.IsNullOrWhiteSpace(name)) parts.Add(name);
            }
            var reasonID = apt.GetReasonID();
            if (reasonID > 0)
            {
                // Creates a new data context for each reason lookup.
                var reason = ScheduleReasonDAO.Instance.GetSingle(L.Get<IGMDataContextWrapperFactory>().Create(), reasonID.Value);
                if (!string.IsNullOrWhiteSpace(reason?.Name)) parts.Add(reason.Name);
            }
            // An entity name "Smith" with a reason "Checkup" gives "Smith - Checkup". A blank name
            // or reason is left out, so with neither part the appointment's Subject is returned
            // unchanged.
            return parts.Count > 0 ? string.Join(" - ", parts) : apt.Subject;
        }
    }
}
