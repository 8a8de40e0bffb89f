/*
 * Schedules calendar jobs for the single enabled Lytec trigger of a practice.
 * GetEnabledSchedulerTriggers reads that trigger into a list, and ScheduleCalendarJob checks
 * connectivity, builds SchedulerData from the shared LytecSchedulerFactory instance and passes it
 * with the trigger to CalendarJobHelper. Comparison delegates to the trigger itself, and Clone
 * makes no copy.
 */
using MelriRel.BussinessManager.Common;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities.Jobs;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.SchedulerJob;
using MelriRel.DataAccess.Interfaces;
using System.Collections.Generic;
using MelriRel.DataAccess.Extensions;
using WinApp.UICommon;

namespace MelriRel.DataExchange.LytecSynchronizers.Jobs
{
    public class LytecPatientApptCalendarJobSchedulerProvider : ILytecCalendarJobSchedulerProvider
    {
        public bool ArePropertiesEqual(ISchedulerTrigger schedulerTrigger, ISchedulerTrigger oldSchedulerTrigger)
        {
            return schedulerTrigger.ArePropertiesEqual(oldSchedulerTrigger);
        }

        /// <summary>
        /// The same instance is returned and the data context is not used, so changes to the result
        /// also change the argument.
        /// </summary>
        public ISchedulerTrigger Clone(ISchedulerTrigger schedulerTrigger, IDataContextWrapper dc)
        {
            return schedulerTrigger;
        }

        /// <summary>
        /// The result has zero or one element and is never null, so callers can iterate it without
        /// a null check.
        /// </summary>
        public virtual IList<ISchedulerTrigger> GetEnabledSchedulerTriggers(IDataContextWrapper dc)
        {
            var trigger = SchedulerTriggerMgr.GetEnabledLytecTrigger(dc, ScheduleUseType.Lytec);
            if (trigger == null)
            {
                return new List<ISchedulerTrigger>();
            }

            return new List<ISchedulerTrigger>
            {
                trigger
            };
        }

        public bool ScheduleCalendarJob(ISchedulerTrigger schedulerTrigger, ServicePracticeInfo practiceInfo, IBelneTorLogger logger)
        {
            // When the external database cannot be reached, nothing is scheduled: a debug line is
            // logged and false tells the caller to try again on its next read.
            if (!CalendarJobScheduler.CanConnectToLytec(practiceInfo.PracticeConnectionString, logger))
            {
                logger?.Debug($"CanConnectToLytec  failed:{practiceInfo.PracticeDatabaseName}");
                return false;
            }

            // A null trigger still gets past the connectivity check and yields true while
            // scheduling nothing.
            var quartzCalJobData = new SchedulerData(practiceInfo, LytecSchedulerFactory.Instance.GetScheduler(), logger);

            if (schedulerTrigger != null)
            {
                CalendarJobHelper.ScheduleLytec(schedulerTrigger, quartzCalJobData);
            }
            return true;
        }
    }
}
