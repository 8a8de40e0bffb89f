/*
 * Quartz trigger listener that logs every fire, misfire and completion through the shared base
 * helper. VetoJobExecution always returns false, so no job execution is vetoed.
 */
using System.Reflection;
using Quartz;

namespace MelriRel.DataExchange.LytecSynchronizers {
  public partial class LytecTriggerListener : LytecListenerBase,  ITriggerListener {
    public void TriggerFired(ITrigger trigger, IJobExecutionContext context) {
      Debug(MethodBase.GetCurrentMethod(), trigger, context);
    }
    public bool VetoJobExecution(ITrigger trigger, IJobExecutionContext context) {
      return false;
    }
    public void TriggerMisfired(ITrigger trigger) {
      Debug(MethodBase.GetCurrentMethod(), trigger);
    }
    public void TriggerComplete(ITrigger trigger, IJobExecutionContext context, SchedulerInstruction triggerInstructionCode) {
      Debug(MethodBase.GetCurrentMethod(), trigger, context);
    }

    /// <summary>
    /// Quartz identifies registered listeners by this name.
    /// </summary>
    public string Name => nameof(LytecTriggerListener);
  }


}
