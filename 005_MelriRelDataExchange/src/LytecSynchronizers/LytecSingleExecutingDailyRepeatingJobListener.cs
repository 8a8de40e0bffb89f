/*
 * Quartz job listener for Lytec daily repeating jobs that adds logging around the base listener.
 * It names LytecDailyRepeatingJob as the repeating job type. After each run it logs the job key
 * and any exception, including the inner one, and then defers to the base.
 */
using System.Reflection;
using Quartz;
using MelriRel.DataAccess.BizEntities.Jobs;
using MelriRel.DataAccess.SchedulerJob;
using MelriRel.DataExchange.LytecSynchronizers.Jobs;
using WinApp.UICommon;

namespace MelriRel.DataExchange.LytecSynchronizers {
  public class LytecSingleExecutingDailyRepeatingJobListener : BaseSingleExecutingDailyRepeatingJobListener {
    protected override System.Type RepeatingWithinDateJobType => typeof(LytecDailyRepeatingJob);
    public override void JobToBeExecuted(IJobExecutionContext context) {
      base.JobToBeExecuted(context);
    }
    public override void JobWasExecuted(IJobExecutionContext context, JobExecutionException jobException) {
      // Logging runs before the base call, so the entry is written even if the base logic throws.
      Debug(MethodBase.GetCurrentMethod(), context, true);
      if (jobException != null) {
        GetLogger().Debug(jobException.Message, null);
        GetLogger().Debug(jobException.StackTrace, null);
        if (jobException.InnerException != null) {
          GetLogger()
            .Debug(jobException.InnerException.Message,
                   null);
          GetLogger()
            .Debug(jobException.InnerException
                               .StackTrace, null);
        }
      }

      base.JobWasExecuted(context, jobException);
    }

    private void Debug(MethodBase method, IJobExecutionContext context, bool appendNewLine) {
      // appendNewLine adds a CRLF after the entry, which separates job runs in the log.
      GetLogger().Debug(method?.Name + ": " + context?.JobDetail?.Key + (appendNewLine ? "\r\n" : ""), null);
    }

    private IBelneTorLogger GetLogger() => L.Get<ILytecLogger>();
  }
}
