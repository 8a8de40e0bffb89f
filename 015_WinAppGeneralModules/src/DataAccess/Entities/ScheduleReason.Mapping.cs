/*
 * Maps dbo.Tol_ScheduleReason rows and owns the ScheduleReasonWorkflowMapping rows that point back
 * to it by ScheduleReasonID. The constructor wires that collection so both sides of the link stay
 * in step. It also stamps new objects with the current user and the local time.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Tol_ScheduleReason")]
    public partial class ScheduleReason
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

        /// <summary>
        /// The rowversion changes on every write to the row and is read back after each insert and
        /// update. LINQ to SQL compares it on update and delete to detect that another user changed
        /// the row in the meantime.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        [Column]
        public string Code { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public int? Duration { get; set; }

        [Column]
        public string DurationUnit { get; set; }

        [Column]
        public string Color { get; set; }

        [Column]
        public decimal? Value { get; set; }

        [Column]
        public bool Inactive { get; set; }

        [Column]
        public bool IsStartNewClinicalEncounter { get; set; }

        private EntitySet<ScheduleReasonWorkflowMapping> _ScheduleReasonWorkflowMappings;

        [Association(Storage = "_ScheduleReasonWorkflowMappings", ThisKey = "ID", OtherKey = "ScheduleReasonID")]
        public EntitySet<ScheduleReasonWorkflowMapping> ScheduleReasonWorkflowMappings
        {
            get { return _ScheduleReasonWorkflowMappings; }
            set { _ScheduleReasonWorkflowMappings.Assign(value); }
        }

        public ScheduleReason()
        {
            // Adding a mapping to the set points its ScheduleReason at this object. Removing one
            // sets that reference to null, and with DeleteOnNull on the mapping side, the mapping
            // row is deleted on the next SubmitChanges.
            _ScheduleReasonWorkflowMappings = new EntitySet<ScheduleReasonWorkflowMapping>(e => e.ScheduleReason = this, e => e.ScheduleReason = null);

            ModifiedDate = System.DateTime.Now;
            ModifiedBy = App.UserName;

            CreatedDate = System.DateTime.Now;
            CreatedBy = App.UserName;
        }
    }
}
