// A patient's appointments (schedules of type patient whose entity is the patient).
using System.Collections.Generic;
using System.Linq;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.ListData
{
    public class AppointList : List<Schedule>
    {
        /// <summary>
        /// Schedules with CustomFieldTypeID 1 are the ones tied to a patient. For those,
        /// CustomFieldEntityID holds the patient's ID, which GetList matches against.
        /// </summary>
        public const int PatientScheduleType = 1;

        public static AppointList GetList(int patientID)
        {
            var list = new AppointList();
            using (var dc = L.Get<IGMDataContextWrapperFactory>().Create(false))
            {
                // AddRange runs the query, earliest StartTime first, inside the using block,
                // before the context is disposed.
                list.AddRange(dc.Schedules.Where(s => s.CustomFieldTypeID == PatientScheduleType && s.CustomFieldEntityID == patientID).OrderBy(s => s.StartTime));
            }
            return list;
        }
    }
}
