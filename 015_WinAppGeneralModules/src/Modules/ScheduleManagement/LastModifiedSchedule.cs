/*
 * Pairs a Schedule with the LINQ to SQL ChangeAction describing its last change; both values are
 * set only by the constructor.
 */
using System.Data.Linq;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.Modules.ScheduleManagement {
    public class LastModifiedSchedule {
        public Schedule Schedule { get; private set; }

        public ChangeAction ChangeAction { get; private set; }

        public LastModifiedSchedule(Schedule schedule, ChangeAction changeAction) {
            Schedule = schedule;
            ChangeAction = changeAction;
        }
    }
}
