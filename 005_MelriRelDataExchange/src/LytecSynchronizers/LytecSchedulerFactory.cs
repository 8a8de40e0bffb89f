/*
 * Provides the single Quartz scheduler factory for Lytec jobs, created once in the static
 * constructor and exposed through Instance. GetScheduler builds a standard Quartz scheduler named
 * after this class with a 300-thread pool. It then attaches the Lytec job, scheduler and trigger
 * listeners.
 */
using System.Linq;
using System.Collections.Specialized;
using Quartz;
using Quartz.Impl;
using MelriRel.DataAccess.BizEntities.Jobs;

namespace MelriRel.DataExchange.LytecSynchronizers {
  public class LytecSchedulerFactory : BaseSchedulerFactory,ILytecSchedulerFactory {
    static LytecSchedulerFactory() {
      Instance = new LytecSchedulerFactory();
    }

    private LytecSchedulerFactory() {
    }

    public static LytecSchedulerFactory Instance { get; }

    public override IScheduler GetScheduler() {
      var schedFact = new StdSchedulerFactory(
        new NameValueCollection {
          ["quartz.scheduler.instanceName"] = this.GetType().Name,
          ["quartz.threadPool.threadCount"] = "300"
        }
      );
      // Blocks on the asynchronous call. Quartz can return the same scheduler for a repeated
      // instance name, so each listener type is added only when absent, which keeps it from being
      // registered twice.
      var scheduler = schedFact.GetScheduler().Result;
      var listenManager = scheduler.ListenerManager;
      if(!listenManager.GetJobListeners().Any(x=> x.GetType() == typeof(LytecSingleExecutingDailyRepeatingJobListener)))
        listenManager.AddJobListener(new LytecSingleExecutingDailyRepeatingJobListener());

      if(!listenManager.GetSchedulerListeners().Any(x=> x.GetType()==typeof(LytecSchedulerListener)))
        listenManager.AddSchedulerListener(new LytecSchedulerListener());

      if(!listenManager.GetTriggerListeners().Any(x=> x.GetType() == typeof(LytecTriggerListener)))
        listenManager.AddTriggerListener(new LytecTriggerListener());
      
      return scheduler;
    }
  }
}
