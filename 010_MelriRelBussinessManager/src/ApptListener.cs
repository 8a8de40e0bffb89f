// Told by the scheduler (015 ScheduleDAO) when an appointment is created or changed; MelriRel takes no further action on it.
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.Interfaces;

namespace MelriRel.BussinessManager
{
    public class ApptListener : IApptListener
    {
        public void OnCreated(IGMDataContextWrapper dc, int scheduleID)
        {
        }

        public void OnUpdated(IGMDataContextWrapper dc, int scheduleID)
        {
        }
    }
}
