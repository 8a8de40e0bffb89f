/*
 * Schedules the calendar job for one practice whose data lives in an external Lytec database.
 * GetEnabledSchedulerTrigger checks connectivity first and only then opens a data context to read
 * the enabled trigger by ID. ScheduleRepeatingWithinDateJob bundles the practice info, a Quartz
 * scheduler from the Lytec factory and the logger into SchedulerData, and registers a daily
 * repeating LytecDailyRepeatingJob with it.
 */
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities.Jobs;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Extensions;
using MelriRel.DataAccess.SchedulerJob;
using MelriRel.DataAccess.Interfaces;
using Quartz;
using MelriRel.BussinessManager.Common;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.UICommon;

namespace MelriRel.DataExchange.LytecSynchronizers.Jobs
{
    public class LytecCalendarJob : BaseCalendarJob
    {
        protected override IBelneTorLogger GetLogger()
        {
            return L.Get<ILytecLogger>();
        }

        protected internal override ISchedulerTrigger GetEnabledSchedulerTrigger(ServicePracticeInfo practiceInfo, int triggerID)
        {
            // On a failed connectivity check null is returned and no data context is created, so
            // callers get no trigger rather than an exception.
            if (!CalendarJobScheduler.CanConnectToLytec(practiceInfo.PracticeConnectionString, GetLogger()))
            {
                GetLogger().Debug("Can't connection to Lytec:",practiceInfo.PracticeDatabaseName);
                return null;
            }

            var dc = L.Get<IDataContextWrapperFactory>().Create(practiceInfo.PracticeConnectionString, true);
            return SchedulerTriggerMgr.GetEnabledTrigger(dc, triggerID);
        }

        protected internal sealed override void ScheduleRepeatingWithinDateJob(ServicePracticeInfo practiceInfo, ISchedulerTrigger scheduler)
        {
            // SchedulerData carries the practice, scheduler and logger together, so the trigger
            // can build the job from one object.
            var quartzScheduler = L.Get<ILytecSchedulerFactory>().GetScheduler();
            var quartzCalJobData = new SchedulerData(practiceInfo, quartzScheduler, GetLogger());

            scheduler.ScheduleDailyRepeatingJob<LytecDailyRepeatingJob>(quartzCalJobData);
        }
    }
}
