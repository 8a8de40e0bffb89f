using System;
using System.Linq;
using MelriRel.BussinessManager.Common;
using MelriRel.BussinessManager.Guides;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Extensions;
using MelriRel.DataAccess.Interfaces;
using MelriRel.DataAccess.LytecEntities;
using MelriRel.DataAccess.BizEntities.Jobs;
using MelriRel.DataExchange.LytecSynchronizers.Queries;
using MelriRel.DataAccess.SchedulerJob;
using WinApp.DataHelpers;
using WinApp.UICommon;

namespace MelriRel.DataExchange.LytecSynchronizers.Jobs
{
    /// <summary>
    /// Decides whether a monthly Lytec calendar job may run on a given date. A trigger with no
    /// selected months never runs. With the Day style, the date's month must be selected and the
    /// day must be a listed day number, a date IsMonthlyLastDate accepts, or any day when
    /// MonthlyDates is blank. With the OnWeekday style, a date matches when it is the Nth listed
    /// weekday of its month for any listed N. Any other style returns false.
    /// </summary>
    public class LytecMonthlyCalendarJob : LytecCalendarJob
    {
        protected override bool CanScheduleRepeat(ISchedulerTrigger schedulerTrigger, DateTime dateTime)
        {
            var monthlyMonthsCollection = schedulerTrigger.GetMonthlyMonthCollection();
            if (monthlyMonthsCollection.Count == 0)
            {
                return false;
            }

            if (schedulerTrigger.MonthlyStyleEnu == DataAccess.Enums.MonthlyStyles.Day)
            {
                var dateExists = StringHelper.IsBlank(schedulerTrigger.MonthlyDates) ||
                                 schedulerTrigger.IsMonthlyLastDate(dateTime);
                dateExists = dateExists || schedulerTrigger.GetMonthlyDateCollection().Contains(dateTime.Day);
                // The non-short-circuit & gives the same result as && here, since both sides are
                // plain booleans.
                return monthlyMonthsCollection.Contains(dateTime.Month) & dateExists;
            }

            if (schedulerTrigger.MonthlyStyleEnu == DataAccess.Enums.MonthlyStyles.OnWeekday)
            {
                var monthlyWeeks = schedulerTrigger.GetMonthlyOnWeekOfMonthCollection();
                var monthlyDayOfWeeks = schedulerTrigger.GetMonthlyOnDayOfWeekCollection();

                foreach (var week in monthlyWeeks)
                {
                    foreach (var dayOfWeek in monthlyDayOfWeeks)
                    {
                        // The stored weekday number is cast to DayOfWeek, where 0 is Sunday and 6
                        // is Saturday.
                        if (NthDayOfMonth(dateTime, (DayOfWeek)dayOfWeek, week))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Week n covers days 7(n-1)+1 to 7n. For example, the 15th gives (15-1)/7 = 2, so it
        /// matches n = 3 when it falls on dow, while days 29 to 31 give 4 and match only n = 5.
        /// </summary>
        private bool NthDayOfMonth(DateTime date, DayOfWeek dow, int n)
        {
            var d = date.Day;
            return date.DayOfWeek == dow && (d - 1) / 7 == (n - 1);
        }
    }

}
