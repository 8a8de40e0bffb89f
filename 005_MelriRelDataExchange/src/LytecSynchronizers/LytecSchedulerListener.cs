// Logs the Lytec scheduler's events (jobs scheduled, triggers finished, errors, start and shutdown) to the sync log.
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Quartz;

namespace MelriRel.DataExchange.LytecSynchronizers {
  /// <summary>
  /// Quartz scheduler listener writing scheduler events to the Lytec log; pause, resume, standby,
  /// starting, shutting-down and data-cleared events are accepted and ignored.
  /// </summary>
  public class LytecSchedulerListener : LytecListenerBase, ISchedulerListener {
    /// <summary>
    /// Shared body of the one-line handlers below: writes the text with no practice name and
    /// returns an already finished task, because the logging itself is synchronous.
    /// </summary>
    private Task Log(string text) {
      GetLogger().Debug(text, null);
      return Task.CompletedTask;
    }

    public Task JobScheduled(ITrigger trigger, CancellationToken cancellationToken = default) {
      // Hands the current method and the trigger to the inherited Debug overload, which builds the
      // text.
      Debug(MethodBase.GetCurrentMethod(), trigger);
      return Task.CompletedTask;
    }

    public Task TriggerFinalized(ITrigger trigger, CancellationToken cancellationToken = default) {
      // Same pattern as JobScheduled, raised when Quartz will fire the trigger no more.
      Debug(MethodBase.GetCurrentMethod(), trigger);
      return Task.CompletedTask;
    }

    public Task SchedulerError(string msg, SchedulerException cause, CancellationToken cancellationToken = default) {
      // The scheduler's message is logged first, then the cause goes to the inherited Debug.
      GetLogger().Debug(msg, null);
      Debug(cause);
      return Task.CompletedTask;
    }

    /// <summary>
    /// Keys are appended through ToString; a null key or job detail logs just the label, because ?.
    /// yields null and string concatenation treats null as empty.
    /// </summary>
    public Task JobUnscheduled(TriggerKey triggerKey, CancellationToken cancellationToken = default) => Log("JobUnscheduled: " + triggerKey);
    public Task JobAdded(IJobDetail jobDetail, CancellationToken cancellationToken = default) => Log("JobAdded: " + jobDetail?.Key);
    public Task JobDeleted(JobKey jobKey, CancellationToken cancellationToken = default) => Log("JobDeleted: " + jobKey);
    public Task JobInterrupted(JobKey jobKey, CancellationToken cancellationToken = default) => Log("JobInterrupted: " + jobKey);
    public Task SchedulerStarted(CancellationToken cancellationToken = default) => Log("SchedulerStarted");
    public Task SchedulerShutdown(CancellationToken cancellationToken = default) => Log("SchedulerShutdown");
    /// <summary>
    /// Quartz calls every ISchedulerListener member; these finish at once without logging.
    /// </summary>
    public Task TriggerPaused(TriggerKey triggerKey, CancellationToken cancellationToken = default) => Task.CompletedTask;
    public Task TriggersPaused(string triggerGroup, CancellationToken cancellationToken = default) => Task.CompletedTask;
    public Task TriggerResumed(TriggerKey triggerKey, CancellationToken cancellationToken = default) => Task.CompletedTask;
    public Task TriggersResumed(string triggerGroup, CancellationToken cancellationToken = default) => Task.CompletedTask;
    public Task JobPaused(JobKey jobKey, CancellationToken cancellationToken = default) => Task.CompletedTask;
    public Task JobsPaused(string jobGroup, CancellationToken cancellationToken = default) => Task.CompletedTask;
    public Task JobResumed(JobKey jobKey, CancellationToken cancellationToken = default) => Task.CompletedTask;
    public Task JobsResumed(string jobGroup, CancellationToken cancellationToken = default) => Task.CompletedTask;
    public Task SchedulerInStandbyMode(CancellationToken cancellationToken = default) => Task.CompletedTask;
    public Task SchedulerStarting(CancellationToken cancellationToken = default) => Task.CompletedTask;
    public Task SchedulerShuttingdown(CancellationToken cancellationToken = default) => Task.CompletedTask;
    public Task SchedulingDataCleared(CancellationToken cancellationToken = default) => Task.CompletedTask;
  }
}
