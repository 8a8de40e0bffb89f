/*
 * Quartz job that runs the CCDA patient export for one practice's scheduler trigger. The base
 * daily repeating job supplies the practice connection string and trigger to ExecuteCore, and the
 * overrides give it the CCDA trigger lookup and the CCDA logger.
 */
using Quartz;

using MelriRel.BussinessManager.Tools;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities.Jobs;
using MelriRel.DataAccess.Interfaces;
using MelriRel.DataAccess.SchedulerJob;

using WinApp.UICommon;

namespace MelriRel.DataExchange.CCDADataExchanger.Jobs
{
    /// <summary>
    /// Quartz will not run two instances of this job definition at the same time.
    /// </summary>
    [DisallowConcurrentExecution]
    public class CCDARepeatingWithinDateJob : BaseDailyRepeatingJob
    {
        protected override void ExecuteCore(string practiceListDatabaseName, string practiceConnectionString, ISchedulerTrigger trigger)
        {
            var dc = L.Get<IDataContextWrapperFactory>().Create(practiceConnectionString);

            // Loads the CCDA-specific trigger view by the generic trigger's ID, because the export
            // needs that view.
            var ccdaST = CCDASchedulerTriggerMgr.GetvCCDASchedulerTrigger(dc, trigger.ID);

            CCDAExporter.ExportPatients(ccdaST, practiceConnectionString);
        }

            protected override ISchedulerTrigger GetSchedulerTrigger(IDataContextWrapper dc, int id)
            {
            return CCDASchedulerTriggerMgr.GetSingle(dc, id);
                }

        protected override IBelneTorLogger GetLogger()
        {
            return L.Get<ICCDAScheduledLogger>();
        }
    }
}
