/*
 * Shared logging helpers for the Lytec Quartz listeners, all writing to the Lytec logger resolved
 * from L. One overload logs a trigger event with the calling method's name, the job key, the next
 * fire time and the practice database. The other logs a SchedulerException with its message and
 * stack trace, plus those of its inner exception.
 */
using System.Reflection;
using Quartz;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.SchedulerJob;
using WinApp.DataHelpers;
using WinApp.UICommon;

namespace MelriRel.DataExchange.LytecSynchronizers {
  public class LytecListenerBase {
    protected void Debug(MethodBase method, ITrigger trigger, IJobExecutionContext context = null) {
      // Holds the trigger's next fire time converted to local time. It is null when there is no
      // trigger or no further firing.
      var previousFireTime = trigger?.GetNextFireTimeUtc()?.ToLocalTime();
      var practiceDBName = context?.JobDetail?.GetPracticeDatabaseName();
      // The job detail is checked first. The trigger's job data map is the fallback, which covers
      // calls that pass no context, such as TriggerMisfired.
      if (practiceDBName.IsBlank()) {
        practiceDBName = trigger?.JobDataMap?.GetJobPracticeData()
                                ?.PracticeDatabaseName;
      }

      if (previousFireTime != null) {
        GetLogger()
          .Debug(
                 method?.Name + ": " + trigger?.JobKey + " nextFireTime: " +
                 previousFireTime.Value.ToString("yyyy-MM-dd HH:mm:ss"), practiceDBName);
      } else {
        GetLogger().Debug(method?.Name + ": " + trigger?.JobKey + " nextFireTime:", practiceDBName);
      }
    }
    protected void Debug(SchedulerException cause) {
      GetLogger().Debug(cause?.Message, null);
      GetLogger().Debug(cause?.StackTrace, null);
      if (cause?.InnerException != null) {
        GetLogger().Debug(cause?.InnerException?.Message, null);
        GetLogger().Debug(cause?.InnerException?.StackTrace, null);
      }
    }

    protected IBelneTorLogger GetLogger() => L.Get<ILytecLogger>();
  }
}
