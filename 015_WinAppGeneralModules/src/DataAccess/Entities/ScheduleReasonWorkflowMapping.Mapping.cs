/*
 * Maps dbo.Tol_ScheduleReasonWorkflowMapping rows. Each row is tied to one ScheduleReason through
 * ScheduleReasonID and carries an optional status key and a WorkflowIDs string. The constructor
 * gives new objects their audit values, and a rowversion TimeStamp is kept for conflict detection.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Tol_ScheduleReasonWorkflowMapping")]
    public partial class ScheduleReasonWorkflowMapping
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
        public int ScheduleReasonID { get; set; }

        [Column]
        public int? ScheduleStatusID { get; set; }

        [Column]
        public string WorkflowIDs { get; set; }

        private EntityRef<ScheduleReason> _ScheduleReason;

        /// <summary>
        /// With DeleteOnNull, once ScheduleReason is set to null, either directly or by removal
        /// from the reason's collection, the row is deleted on submit instead of being left without
        /// a parent.
        /// </summary>
        [Association(Storage = "_ScheduleReason", ThisKey = "ScheduleReasonID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public ScheduleReason ScheduleReason
        {
            get { return _ScheduleReason.Entity; }
            set
            {
                _ScheduleReason.Entity = value;
                // A reason that is not yet inserted has ID 0 here, and null leaves
                // ScheduleReasonID as it was.
                if (value != null) ScheduleReasonID = value.ID;
            }
        }

        public ScheduleReasonWorkflowMapping()
        {
            ModifiedDate = System.DateTime.Now;
            ModifiedBy = App.UserName;

            CreatedDate = System.DateTime.Now;
            CreatedBy = App.UserName;
        }
    }
}
