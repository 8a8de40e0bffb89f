// Updox tables: the practice's Updox setting, its webhook settings and the single sync-progress row.
using System;
using System.Data.Linq.Mapping;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.UpdoxSetting")]
    public partial class UpdoxSetting
    {
        /// <summary>
        /// Generated by the database, so a new row's ID is filled in on insert rather than set by
        /// the caller.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }
    }

    [Table(Name = "dbo.UpdoxWebhookSetting")]
    public partial class UpdoxWebhookSetting
    {
        /// <summary>
        /// Generated by the database on insert, as with UpdoxSetting.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }
    }

    [Table(Name = "dbo.UpdoxSyncRecord")]
    public partial class UpdoxSyncRecord
    {
        /// <summary>
        /// Generated by the database on insert; the class holds no rule that keeps the table to one
        /// row.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        /// <summary>
        /// Each date column is nullable, so a row can hold a date for some steps and none for
        /// others.
        /// </summary>
        [Column]
        public DateTime? VideoCallDetailSyncDate { get; set; }

        [Column]
        public DateTime? VideoCallAttachmentSyncDate { get; set; }

        [Column]
        public DateTime? LocationSync { get; set; }

        [Column]
        public DateTime? ScheduleResourceSync { get; set; }

        [Column]
        public DateTime? PatientSync { get; set; }

        /// <summary>
        /// Stored in its own column, apart from PatientSync, so either value can be set without the
        /// other.
        /// </summary>
        [Column]
        public DateTime? PatientSyncFromDate { get; set; }

        [Column]
        public DateTime? AppointmentSync { get; set; }

        [Column]
        public DateTime? AppointmentSyncFromDate { get; set; }
    }
}

namespace MelriRel.DataAccess
{
    using System.Linq;
    using MelriRel.DataAccess.Entities;

    public partial interface IDataContextWrapper
    {
        /// <summary>
        /// Exposed as IQueryable, so callers can compose filters on it before it runs.
        /// </summary>
        IQueryable<UpdoxSyncRecord> UpdoxSyncRecords { get; }

        IQueryable<UpdoxWebhookSetting> UpdoxWebhookSettings { get; }
    }

    public partial class DataContextWrapper
    {
        /// <summary>
        /// Both properties call GetEntities on every read and cache no query.
        /// </summary>
        public IQueryable<UpdoxSyncRecord> UpdoxSyncRecords => GetEntities<UpdoxSyncRecord>();

        public IQueryable<UpdoxWebhookSetting> UpdoxWebhookSettings => GetEntities<UpdoxWebhookSetting>();
    }
}
