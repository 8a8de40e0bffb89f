/*
 * Connects CCDA exchange to the shared calendar-job base. It supplies the CCDA logger, loads one
 * CCDA trigger by ID from the practice's own database, and turns an enabled trigger into a daily
 * repeating CCDARepeatingWithinDateJob.
 */
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities.Jobs;
using MelriRel.DataAccess.Extensions;
using MelriRel.DataAccess.Interfaces;
using MelriRel.BussinessManager.Tools;
using MelriRel.DataAccess.SchedulerJob;
using WinApp.UICommon;

namespace MelriRel.DataExchange.CCDADataExchanger.Jobs
{
    public class CCDACalendarJob : BaseCalendarJob
    {
        protected override IBelneTorLogger GetLogger()
        {
            return L.Get<ICCDAScheduledLogger>();
        }

        protected internal override ISchedulerTrigger GetEnabledSchedulerTrigger(ServicePracticeInfo practiceInfo, int triggerID)
        {
            return CCDASchedulerTriggerMgr.GetSingle(L.Get<IDataContextWrapperFactory>().Create(practiceInfo.PracticeConnectionString, true), triggerID);
        }

        protected internal override void ScheduleRepeatingWithinDateJob(ServicePracticeInfo practiceInfo, ISchedulerTrigger trigger)
        {
            // A null or disabled trigger schedules nothing.
            if (trigger == null || !trigger.EnableIsTrue())
                return;

            // The shared CCDA scheduler is started first, then handed to SchedulerData together
            // with the practice and logger.
            CCDASchedulerFactory.Instance.Start();
            SchedulerData schedulerData = new SchedulerData(practiceInfo, CCDASchedulerFactory.Instance.GetScheduler(), GetLogger());
            trigger.ScheduleDailyRepeatingJob<CCDARepeatingWithinDateJob>(schedulerData);
        }
    }
}
