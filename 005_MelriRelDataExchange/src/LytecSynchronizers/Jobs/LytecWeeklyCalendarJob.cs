using System;
using MelriRel.BussinessManager.Common;
using MelriRel.BussinessManager.Guides;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.BizEntities.Jobs;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Extensions;
using MelriRel.DataAccess.Interfaces;
using MelriRel.DataAccess.LytecEntities;
using MelriRel.DataAccess.SchedulerJob;
using MelriRel.DataExchange.LytecSynchronizers;
using MelriRel.DataExchange.LytecSynchronizers.Queries;
using WinApp.DataHelpers;
using WinApp.UICommon;

namespace MelriRel.DataExchange.LytecSynchronizers.Jobs
{
    /// <summary>
    /// Decides whether a weekly Lytec calendar job may run on a date. The trigger's WeeklyWeekDays
    /// value is read as DevExpress WeekDays flags, and the date's day of the week must be one of
    /// the set flags.
    /// </summary>
    public class LytecWeeklyCalendarJob : LytecCalendarJob
    {
        protected override bool CanScheduleRepeat(ISchedulerTrigger schedulerTrigger, DateTime dateTime)
        {
            // A trigger with no stored weekdays never runs.
            if (!schedulerTrigger.WeeklyWeekDays.HasValue) { return false; }

            var weekDays = (DevExpress.XtraScheduler.WeekDays)schedulerTrigger.WeeklyWeekDays.Value;
            // Each line pairs one WeekDays flag with the matching DayOfWeek. A date has only one
            // DayOfWeek, so at most one line can be true.
            return IsDayOfWeek(dateTime, weekDays, DevExpress.XtraScheduler.WeekDays.Monday, DayOfWeek.Monday) ||
                   IsDayOfWeek(dateTime, weekDays, DevExpress.XtraScheduler.WeekDays.Tuesday, DayOfWeek.Tuesday) ||
                   IsDayOfWeek(dateTime, weekDays, DevExpress.XtraScheduler.WeekDays.Wednesday, DayOfWeek.Wednesday) ||
                   IsDayOfWeek(dateTime, weekDays, DevExpress.XtraScheduler.WeekDays.Thursday, DayOfWeek.Thursday) ||
                   IsDayOfWeek(dateTime, weekDays, DevExpress.XtraScheduler.WeekDays.Friday, DayOfWeek.Friday) ||
                   IsDayOfWeek(dateTime, weekDays, DevExpress.XtraScheduler.WeekDays.Saturday, DayOfWeek.Saturday) ||
                   IsDayOfWeek(dateTime, weekDays, DevExpress.XtraScheduler.WeekDays.Sunday, DayOfWeek.Sunday);
        }

        private static bool IsDayOfWeek(DateTime dateTime, DevExpress.XtraScheduler.WeekDays weekDays,
                                        DevExpress.XtraScheduler.WeekDays today, DayOfWeek todayDayOfWeek)
        {
            // Both the flag and the day must match. For example, with Monday and Friday set, a
            // Friday date passes the Friday test, while the Monday test fails on DayOfWeek.
            return (weekDays & today) == today && dateTime.DayOfWeek == todayDayOfWeek;
        }
    }
}
