using System;

namespace WinApp.GeneralModules.DataAccess.BizEntities
{
    // A custom-field row lock with the name of its tab, for the locked-entity screen.
    public class VirtualCustomFieldAccessLock
    {
        public int EntityTypeID { get; set; }
        public int EntityID { get; set; }
        public int TabID { get; set; }
        public string TabName { get; set; }
        public int RowID { get; set; }
        public string LockedBy { get; set; }
        public DateTime LockedDate { get; set; }
    }
}

namespace WinApp.GeneralModules.DataAccess
{
    // Working hours a schedule resource applies on one day, or that the day is blocked.
    public class ScheduleResourceApplyRule
    {
        public bool IsBlackDate { get; set; }
        public bool IsStartBlank { get; set; }
        public bool IsEndBlank { get; set; }
        public int StartHourOfDay { get; set; }
        public int StartMinuteOfDay { get; set; }
        public int EndHourOfDay { get; set; }
        public int EndMinuteOfDay { get; set; }
    }
}
