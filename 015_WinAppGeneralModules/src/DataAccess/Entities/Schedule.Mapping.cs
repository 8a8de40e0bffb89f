/*
 * Maps dbo.Tol_Schedule rows to Schedule objects and links each one to an optional ScheduleReason
 * and ScheduleRoom through CustomFieldReasonID and CustomFieldRoomID. The other partial part adds
 * a rowversion TimeStamp and exposes the nullable CreatedDate and ModifiedDate through IEntity,
 * reading null as DateTime.MinValue. The constructor stamps new objects with the current user and
 * the local time.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Tol_Schedule")]
    public partial class Schedule
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public string Subject { get; set; }

        [Column]
        public string Description { get; set; }

        [Column]
        public DateTime StartTime { get; set; }

        [Column]
        public DateTime EndTime { get; set; }

        [Column]
        public bool AllDay { get; set; }

        [Column]
        public int Type { get; set; }

        [Column]
        public int? LabelID { get; set; }

        [Column]
        public int? StatusID { get; set; }

        [Column]
        public string Location { get; set; }

        /// <summary>
        /// UpdateCheck.Never keeps this column out of the optimistic concurrency WHERE clause when
        /// a row is updated.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never)]
        public string RecurrenceInfo { get; set; }

        [Column(UpdateCheck = UpdateCheck.Never)]
        public string ReminderInfo { get; set; }

        [Column]
        public int? ResourceId { get; set; }

        /// <summary>
        /// Stored as an SQL xml column and surfaced as an XElement. It is also never compared on
        /// update, because SQL Server cannot compare xml values with =.
        /// </summary>
        [Column(DbType = "Xml", UpdateCheck = UpdateCheck.Never)]
        public XElement ResourceSet { get; set; }

        [Column]
        public int? UserID { get; set; }

        [Column]
        public int CustomFieldTypeID { get; set; }

        [Column]
        public int? CustomFieldEntityID { get; set; }

        [Column]
        public int? CustomFieldProviderID { get; set; }

        [Column]
        public int? CustomFieldReasonID { get; set; }

        [Column]
        public int? CustomFieldRoomID { get; set; }

        [Column]
        public int? CustomFieldStatusID { get; set; }

        [Column]
        public decimal? CustomFieldValue { get; set; }

        [Column]
        public string CustomFieldWorkflowInstanceIDs { get; set; }

        [Column]
        public string HL7UniqueID { get; set; }

        [Column]
        public string HL7EventType { get; set; }

        [Column]
        public int? EventTypeID { get; set; }

        [Column]
        public int? Duration { get; set; }

        [Column]
        public string DurationUnit { get; set; }

        [Column]
        public bool IsFromLyte { get; set; }

        [Column]
        public DateTime? CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }

        [Column]
        public DateTime? ModifiedDate { get; set; }

        [Column]
        public string ModifiedBy { get; set; }

        /// <summary>
        /// Only new objects keep these values. When LINQ to SQL loads a row, it runs this
        /// constructor first and then overwrites each mapped column, the audit fields included.
        /// </summary>
        public Schedule()
        {
            ModifiedDate = System.DateTime.Now;
            ModifiedBy = App.UserName;

            CreatedDate = System.DateTime.Now;
            CreatedBy = App.UserName;
        }

        private EntityRef<ScheduleReason> _ScheduleReason;

        /// <summary>
        /// IsForeignKey makes Schedule the child side. CustomFieldReasonID holds the ID of the
        /// ScheduleReason row, and a null key leaves ScheduleReason null.
        /// </summary>
        [Association(Storage = "_ScheduleReason", ThisKey = "CustomFieldReasonID", OtherKey = "ID", IsForeignKey = true)]
        public ScheduleReason ScheduleReason
        {
            get { return _ScheduleReason.Entity; }
            set
            {
                _ScheduleReason.Entity = value;
                // The key is copied at the moment of the call, so a reason that is not yet
                // inserted passes ID 0. Passing null clears only the reference and leaves
                // CustomFieldReasonID unchanged.
                if (value != null) CustomFieldReasonID = value.ID;
            }
        }

        private EntityRef<ScheduleRoom> _ScheduleRoom;

        [Association(Storage = "_ScheduleRoom", ThisKey = "CustomFieldRoomID", OtherKey = "ID", IsForeignKey = true)]
        public ScheduleRoom ScheduleRoom
        {
            get { return _ScheduleRoom.Entity; }
            set
            {
                _ScheduleRoom.Entity = value;
                // Follows the same rule as the reason setter: the room's current ID is copied, and
                // null leaves CustomFieldRoomID as it was.
                if (value != null) CustomFieldRoomID = value.ID;
            }
        }
    }
}
