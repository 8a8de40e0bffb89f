/*
 * Adapts CCDA triggers to the generic calendar-job provider interface. It lists enabled triggers
 * as ISchedulerTrigger, clones and compares them as CCDASchedulerTrigger, and schedules them
 * through CalendarJobHelper on the shared CCDA scheduler.
 */
using System.Collections.Generic;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities.Jobs;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Interfaces;
using MelriRel.BussinessManager.Tools;
using System.Linq;
using MelriRel.DataAccess.SchedulerJob;
using WinApp.GeneralModules.DataAccess;

namespace MelriRel.DataExchange.CCDADataExchanger.Jobs
{
    public class CCDACalendarJobManagerProvider : ICCDACalendarJobSchedulerProvider
    {
        public IList<ISchedulerTrigger> GetEnabledSchedulerTriggers(IDataContextWrapper dc)
        {
            return CCDASchedulerTriggerMgr.GetEnabledSchedulerTriggers(dc).OfType<ISchedulerTrigger>().ToList();
        }

        public ISchedulerTrigger Clone(ISchedulerTrigger schedulerTrigger, IDataContextWrapper dc)
        {
            // Gives null when the trigger is not a CCDASchedulerTrigger; the context must be an
            // IGMDataContextWrapper, or the cast throws.
            return (schedulerTrigger as CCDASchedulerTrigger)?.Clone((IGMDataContextWrapper)dc);
        }

        public bool ScheduleCalendarJob(ISchedulerTrigger schedulerTrigger, ServicePracticeInfo practiceInfo, IBelneTorLogger logger)
        {
            // Unlike CCDACalendarJob, this does not call Start on the scheduler, and it always
            // reports true.
            SchedulerData schedulerData = new SchedulerData(practiceInfo, CCDASchedulerFactory.Instance.GetScheduler(), logger);
            CalendarJobHelper.ScheduleCCDA(schedulerTrigger, schedulerData);
            return true;
        }

        public bool ArePropertiesEqual(ISchedulerTrigger schedulerTrigger, ISchedulerTrigger oldSchedulerTrigger)
        {
            // Both triggers must be CCDASchedulerTrigger, or the casts throw; the old trigger runs
            // the comparison.
            return ((CCDASchedulerTrigger)oldSchedulerTrigger).ArePropertiesEqual((CCDASchedulerTrigger)schedulerTrigger);
        }
    }
}
