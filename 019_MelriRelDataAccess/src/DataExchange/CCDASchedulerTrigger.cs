// The scheduled C-CDA export: its trigger (table dbo.CCDA_SchedulerTrigger) and the export settings the exporter reads (view dbo.vCCDASchedulerTrigger).
using System;
using System.Data.Linq.Mapping;
using System.Linq;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Extensions;
using MelriRel.DataAccess.Interfaces;
using WinApp.GeneralModules.DataAccess;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.CCDA_SchedulerTrigger")]
    public class CCDASchedulerTrigger : SchedulerTriggerBase, ISchedulerTrigger
    {
        /// <summary>
        /// Generated by the database, so a new trigger has its ID only after SubmitChanges.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public bool HasEnabled { get; set; }
        [Column] public string ExportFolder { get; set; }
        [Column] public int CCDAType { get; set; }
        /// <summary>
        /// Kept as text and compared as text in ArePropertiesEqual, so any textual difference
        /// counts as a change of settings.
        /// </summary>
        [Column] public string SectionTypes { get; set; }
        [Column] public DateTime? LastExportedDate { get; set; }
        [Column] public override DateTime StartDate { get; set; }
        /// <summary>
        /// LINQ to SQL keeps the TimeSpan in a BigInt column as its tick count.
        /// </summary>
        [Column(DbType = "BigInt NOT NULL")] public override TimeSpan StartTime { get; set; }
        [Column] public override DateTime? EndDate { get; set; }
        [Column] public override int RecurrencyType { get; set; }
        [Column] public override int RecurrencyInterval { get; set; }
        [Column] public override int? WeeklyWeekDays { get; set; }
        [Column] public override int MonthlyStyle { get; set; }
        [Column] public override string MonthlyMonths { get; set; }
        [Column] public override string MonthlyDates { get; set; }
        [Column] public override string MonthlyOnWeekOfMonths { get; set; }
        [Column] public override string MonthlyOnDayOfWeeks { get; set; }
        [Column] public override int? RepeatMinutes { get; set; }
        [Column(DbType = "BigInt")] public override TimeSpan? RepeatEndTime { get; set; }

        /// <summary>
        /// Reachable only through ISchedulerTrigger, and always null for this trigger.
        /// </summary>
        string ISchedulerTrigger.LytecEntityTypes => null;

        // A detached copy, so a later change in the database can be told from the scheduled one.
        public CCDASchedulerTrigger Clone(IGMDataContextWrapper dc)
        {
            // Copies this class's own columns; the schedule fields are copied by the base class's
            // CopyRecurrenceTo on the next line.
            var copy = new CCDASchedulerTrigger { ID = ID, HasEnabled = HasEnabled, ExportFolder = ExportFolder, CCDAType = CCDAType, SectionTypes = SectionTypes, LastExportedDate = LastExportedDate };
            CopyRecurrenceTo(copy);
            return copy;
        }

        public bool ArePropertiesEqual(CCDASchedulerTrigger other)
        {
            // Null gives false. The schedule is compared through the ISchedulerTrigger overload,
            // then the three export settings; HasEnabled and LastExportedDate are not compared, so
            // stamping a new export date alone does not count as a change.
            return other != null && this.ArePropertiesEqual((ISchedulerTrigger)other) && ExportFolder == other.ExportFolder
                && CCDAType == other.CCDAType && SectionTypes == other.SectionTypes;
        }
    }

    /// <summary>
    /// Read only through GetView; the primary key lets LINQ to SQL tell the view's rows apart.
    /// </summary>
    [Table(Name = "dbo.vCCDASchedulerTrigger")]
    public class vCCDASchedulerTrigger
    {
        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        [Column] public string ExportFolder { get; set; }
        [Column] public int CCDAType { get; set; }
        [Column] public string SectionTypes { get; set; }
        [Column] public DateTime? LastExportedDate { get; set; }
    }
}

namespace MelriRel.DataAccess.Accessor.Tools
{
    public static class CCDASchedulerTriggerDAO
    {
        /// <summary>
        /// Gives null when no trigger has this ID.
        /// </summary>
        public static CCDASchedulerTrigger GetSingle(IDataContextWrapper dc, int id) => dc.GetEntities<CCDASchedulerTrigger>().FirstOrDefault(x => x.ID == id);

        /// <summary>
        /// The query is deferred: the HasEnabled filter runs in SQL when the caller enumerates it.
        /// </summary>
        public static IQueryable<CCDASchedulerTrigger> GetEnabled(IDataContextWrapper dc) => dc.GetEntities<CCDASchedulerTrigger>().Where(x => x.HasEnabled);

        public static vCCDASchedulerTrigger GetView(IDataContextWrapper dc, int id) => dc.GetEntities<vCCDASchedulerTrigger>().FirstOrDefault(x => x.ID == id);

        public static void UpdateLastExportedDate(IDataContextWrapper dc, int id, DateTime date)
        {
            var trigger = GetSingle(dc, id);
            // An ID with no row writes nothing and raises no error.
            if (trigger == null) return;
            trigger.LastExportedDate = date;
            // SubmitChanges writes every change pending in dc, not just this date.
            dc.SubmitChanges();
        }
    }
}
