// When a scheduled exchange (Lytec sync, C-CDA export) runs: the trigger's recurrence columns, the interface the jobs and editors use, and its rules.
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Reflection;
using DevExpress.XtraScheduler;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Interfaces;
using MelriRel.DataAccess.LytecEntities;

namespace MelriRel.DataAccess.Enums
{
    /// <summary>
    /// Stored as an int in MonthlyStyle; MonthlyStyleEnu casts without a range check, so any other
    /// stored number gives an unnamed value.
    /// </summary>
    public enum MonthlyStyles { Day = 0, OnWeekday = 1 }
}

namespace MelriRel.DataAccess.Interfaces
{
    /// <summary>
    /// The read view the extension methods below work from; of its members only StartDate and
    /// StartTime can be set through it.
    /// </summary>
    public interface ISchedulerTrigger
    {
        int ID { get; }
        bool HasEnabled { get; }
        DateTime StartDate { get; set; }
        TimeSpan StartTime { get; set; }
        DateTime? EndDate { get; }
        RecurrenceType RecurrencyTypeEnu { get; }
        /// <summary>
        /// May be stored as 0 or less; DailyInterval and WeekInterval read it as at least 1.
        /// </summary>
        int RecurrencyInterval { get; }
        int? WeeklyWeekDays { get; }
        MonthlyStyles MonthlyStyleEnu { get; }
        /// <summary>
        /// This and the next three are number lists split on commas or semicolons by ToInts.
        /// </summary>
        string MonthlyMonths { get; }
        string MonthlyDates { get; }
        string MonthlyOnWeekOfMonths { get; }
        string MonthlyOnDayOfWeeks { get; }
        int? RepeatMinutes { get; }
        TimeSpan? RepeatEndTime { get; }
        /// <summary>
        /// A list of LytecEntityType IDs in the same format, turned into instances by
        /// GetLytecEntityTypes.
        /// </summary>
        string LytecEntityTypes { get; }
    }
}

namespace MelriRel.DataAccess.Entities
{
    // The recurrence columns every scheduler trigger table holds: each table class maps them (LINQ to SQL maps no column of an unmapped base class); times are stored as ticks.
    public abstract class SchedulerTriggerBase
    {
        public abstract DateTime StartDate { get; set; }
        public abstract TimeSpan StartTime { get; set; }
        public abstract DateTime? EndDate { get; set; }
        public abstract int RecurrencyType { get; set; }
        public abstract int RecurrencyInterval { get; set; }
        public abstract int? WeeklyWeekDays { get; set; }
        public abstract int MonthlyStyle { get; set; }
        public abstract string MonthlyMonths { get; set; }
        public abstract string MonthlyDates { get; set; }
        public abstract string MonthlyOnWeekOfMonths { get; set; }
        public abstract string MonthlyOnDayOfWeeks { get; set; }
        public abstract int? RepeatMinutes { get; set; }
        public abstract TimeSpan? RepeatEndTime { get; set; }

        /// <summary>
        /// Casts the stored int to DevExpress's RecurrenceType without checking that the number
        /// names a member.
        /// </summary>
        public RecurrenceType RecurrencyTypeEnu => (RecurrenceType)RecurrencyType;

        public MonthlyStyles MonthlyStyleEnu => (MonthlyStyles)MonthlyStyle;

        /// <summary>
        /// Copies all thirteen recurrence members and leaves any other member of the target, such
        /// as LytecEntityTypes, untouched; protected, so only trigger classes call it.
        /// </summary>
        protected void CopyRecurrenceTo(SchedulerTriggerBase target)
        {
            target.StartDate = StartDate; target.StartTime = StartTime; target.EndDate = EndDate;
            target.RecurrencyType = RecurrencyType; target.RecurrencyInterval = RecurrencyInterval; target.WeeklyWeekDays = WeeklyWeekDays;
            target.MonthlyStyle = MonthlyStyle; target.MonthlyMonths = MonthlyMonths; target.MonthlyDates = MonthlyDates;
            target.MonthlyOnWeekOfMonths = MonthlyOnWeekOfMonths; target.MonthlyOnDayOfWeeks = MonthlyOnDayOfWeeks;
            target.RepeatMinutes = RepeatMinutes; target.RepeatEndTime = RepeatEndTime;
        }
    }

    public partial class SchedulerTrigger : SchedulerTriggerBase, ISchedulerTrigger
    {
        [Column] public string LytecEntityTypes { get; set; }
        [Column] public override DateTime StartDate { get; set; }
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
        /// <summary>
        /// Nullable BigInt, so a missing repeat end time is stored as NULL, while StartTime cannot
        /// be.
        /// </summary>
        [Column(DbType = "BigInt")] public override TimeSpan? RepeatEndTime { get; set; }
    }
}

namespace MelriRel.DataAccess.Extensions
{
    public static class SchedulerTriggerExtensions
    {
        /// <summary>
        /// A null trigger counts as disabled instead of throwing.
        /// </summary>
        public static bool EnableIsTrue(this ISchedulerTrigger trigger) => trigger != null && trigger.HasEnabled;

        /// <summary>
        /// Example: an interval of 0 or -2 gives 1 and 3 gives 3; WeekInterval reads the same
        /// column the same way.
        /// </summary>
        public static int DailyInterval(this ISchedulerTrigger trigger) => Math.Max(1, trigger.RecurrencyInterval);

        public static int WeekInterval(this ISchedulerTrigger trigger) => Math.Max(1, trigger.RecurrencyInterval);

        // The last moment the trigger may fire: the end of its end date, or a century after the start when it has none.
        public static DateTime ExpiredTime(this ISchedulerTrigger trigger, DateTime start)
        {
            // The end date's time of day is dropped: an EndDate at 09:30 yields 23:59:59 on that
            // day; without one the limit is computed from the start passed in, not from StartDate.
            return trigger.EndDate.HasValue ? trigger.EndDate.Value.Date.AddDays(1).AddSeconds(-1) : start.AddYears(100);
        }

        /// <summary>
        /// These four keep the stored order and drop entries that don't parse, returning an empty
        /// list for a null or empty column.
        /// </summary>
        public static IList<int> GetMonthlyMonthCollection(this ISchedulerTrigger trigger) => ToInts(trigger.MonthlyMonths);

        public static IList<int> GetMonthlyDateCollection(this ISchedulerTrigger trigger) => ToInts(trigger.MonthlyDates);

        public static IList<int> GetMonthlyOnWeekOfMonthCollection(this ISchedulerTrigger trigger) => ToInts(trigger.MonthlyOnWeekOfMonths);

        public static IList<int> GetMonthlyOnDayOfWeekCollection(this ISchedulerTrigger trigger) => ToInts(trigger.MonthlyOnDayOfWeeks);

        // "Last day" is stored as 0 among the monthly dates.
        public static bool IsMonthlyLastDate(this ISchedulerTrigger trigger, DateTime date)
        {
            // True only when both hold: the date is its month's last day, since the next day falls
            // in another month (the 30th of a 30-day month, say), and MonthlyDates lists 0.
            return date.AddDays(1).Month != date.Month && ToInts(trigger.MonthlyDates).Contains(0);
        }

        public static IEnumerable<LytecEntityType> GetLytecEntityTypes(this ISchedulerTrigger trigger)
        {
            var ids = ToInts(trigger.LytecEntityTypes);
            // Reflects over LytecEntityType's public static fields, keeps those holding
            // LytecEntityType instances and returns the ones whose ID is listed; listed IDs with
            // no such field are skipped. The query is lazy, so it runs each time the result is
            // enumerated.
            return typeof(LytecEntityType).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(f => f.GetValue(null)).OfType<LytecEntityType>().Where(x => ids.Contains(x.ID));
        }

        public static bool ArePropertiesEqual(this ISchedulerTrigger trigger, ISchedulerTrigger other)
        {
            // Two nulls compare equal; one null against a trigger does not.
            if (trigger == null || other == null) return trigger == other;
            // The list columns are compared as raw strings, so "1,2" and "1, 2" differ here
            // although ToInts reads them alike.
            return trigger.ID == other.ID && trigger.HasEnabled == other.HasEnabled && trigger.StartDate == other.StartDate
                && trigger.StartTime == other.StartTime && trigger.EndDate == other.EndDate && trigger.RecurrencyTypeEnu == other.RecurrencyTypeEnu
                && trigger.RecurrencyInterval == other.RecurrencyInterval && trigger.WeeklyWeekDays == other.WeeklyWeekDays
                && trigger.MonthlyStyleEnu == other.MonthlyStyleEnu && trigger.MonthlyMonths == other.MonthlyMonths
                && trigger.MonthlyDates == other.MonthlyDates && trigger.MonthlyOnWeekOfMonths == other.MonthlyOnWeekOfMonths
                && trigger.MonthlyOnDayOfWeeks == other.MonthlyOnDayOfWeeks && trigger.RepeatMinutes == other.RepeatMinutes
                && trigger.RepeatEndTime == other.RepeatEndTime && trigger.LytecEntityTypes == other.LytecEntityTypes;
        }

        private static IList<int> ToInts(string text)
        {
            // Example: "1; 2,x,,-3" gives [1, 2, -3]: empty entries and text that fails to parse
            // are dropped, negatives are kept, and null gives an empty list.
            return (text ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => int.TryParse(x.Trim(), out var i) ? (int?)i : null).Where(x => x.HasValue).Select(x => x.Value).ToList();
        }
    }
}
