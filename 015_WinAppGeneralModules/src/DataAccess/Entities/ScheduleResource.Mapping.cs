/*
 * Maps dbo.Tol_ScheduleResource rows: a coded, named resource with flags, an optional start and
 * end time for each day of the week, and the ScheduleResourceBlackDate rows that refer to it by
 * ScheduleResourceId. The constructor wires that set so that adding or removing a date keeps the
 * date's ScheduleResource reference in step. It also stamps new objects with the current user and
 * the local time.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Tol_ScheduleResource")]
    public partial class ScheduleResource
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }

        [Column]
        public string ModifiedBy { get; set; }

        [Column]
        public DateTime ModifiedDate { get; set; }

        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        [Column]
        public string Code { get; set; }

        /// <summary>
        /// Declares Name to LINQ to SQL as NVarChar(MAX), so no length limit is assumed for it.
        /// </summary>
        [Column(DbType = "NVarChar(MAX)")]
        public string Name { get; set; }

        [Column]
        public bool Inactive { get; set; }

        [Column]
        public bool IsPublic { get; set; }

        [Column]
        public bool IsSendReminder { get; set; }

        /// <summary>
        /// Each weekday has its own nullable start and end pair, seven pairs in all, and either
        /// value may be null on its own.
        /// </summary>
        [Column]
        public DateTime? MondayStartTime { get; set; }

        [Column]
        public DateTime? MondayEndTime { get; set; }

        [Column]
        public DateTime? TuesdayStartTime { get; set; }

        [Column]
        public DateTime? TuesdayEndTime { get; set; }

        [Column]
        public DateTime? WednesdayStartTime { get; set; }

        [Column]
        public DateTime? WednesdayEndTime { get; set; }

        [Column]
        public DateTime? ThursdayStartTime { get; set; }

        [Column]
        public DateTime? ThursdayEndTime { get; set; }

        [Column]
        public DateTime? FridayStartTime { get; set; }

        [Column]
        public DateTime? FridayEndTime { get; set; }

        [Column]
        public DateTime? SaturdayStartTime { get; set; }

        [Column]
        public DateTime? SaturdayEndTime { get; set; }

        [Column]
        public DateTime? SundayStartTime { get; set; }

        [Column]
        public DateTime? SundayEndTime { get; set; }

        private EntitySet<ScheduleResourceBlackDate> _ScheduleResourceBlackDates;

        [Association(Storage = "_ScheduleResourceBlackDates", ThisKey = "ID", OtherKey = "ScheduleResourceId")]
        public EntitySet<ScheduleResourceBlackDate> ScheduleResourceBlackDates
        {
            get { return _ScheduleResourceBlackDates; }
            // Assign keeps this same EntitySet instance and replaces its contents, so the hooks
            // wired in the constructor stay attached.
            set { _ScheduleResourceBlackDates.Assign(value); }
        }

        public ScheduleResource()
        {
            // Adding a black date sets its ScheduleResource to this resource. Removing one sets it
            // to null, and with DeleteOnNull on that side, the date row is deleted on submit.
            _ScheduleResourceBlackDates = new EntitySet<ScheduleResourceBlackDate>(e => e.ScheduleResource = this, e => e.ScheduleResource = null);

            ModifiedDate = System.DateTime.Now;
            ModifiedBy = App.UserName;

            CreatedDate = System.DateTime.Now;
            CreatedBy = App.UserName;
        }
    }
}
