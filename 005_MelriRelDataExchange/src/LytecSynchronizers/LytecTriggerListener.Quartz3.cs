// Quartz 3's asynchronous ITriggerListener members, handed to the listener's own methods.
using System.Threading;
using System.Threading.Tasks;
using Quartz;

namespace MelriRel.DataExchange.LytecSynchronizers {
  public partial class LytecTriggerListener {
    /// <summary>
    /// Explicit ITriggerListener members adapt Quartz 3's Task-based calls to the class's
    /// synchronous methods; the cancellation token is ignored and each returns a finished task.
    /// </summary>
    Task ITriggerListener.TriggerFired(ITrigger trigger, IJobExecutionContext context, CancellationToken cancellationToken) {
      TriggerFired(trigger, context);
      return Task.CompletedTask;
    }

    /// <summary>
    /// The veto is decided synchronously and wrapped in a task; true stops Quartz from running the
    /// job.
    /// </summary>
    Task<bool> ITriggerListener.VetoJobExecution(ITrigger trigger, IJobExecutionContext context, CancellationToken cancellationToken) =>
      Task.FromResult(VetoJobExecution(trigger, context));

    Task ITriggerListener.TriggerMisfired(ITrigger trigger, CancellationToken cancellationToken) {
      TriggerMisfired(trigger);
      return Task.CompletedTask;
    }

    /// <summary>
    /// The instruction code is passed through unchanged.
    /// </summary>
    Task ITriggerListener.TriggerComplete(ITrigger trigger, IJobExecutionContext context, SchedulerInstruction triggerInstructionCode, CancellationToken cancellationToken) {
      TriggerComplete(trigger, context, triggerInstructionCode);
      return Task.CompletedTask;
    }
  }
}
