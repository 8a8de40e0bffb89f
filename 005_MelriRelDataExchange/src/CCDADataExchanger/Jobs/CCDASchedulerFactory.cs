/*
 * Singleton factory that returns the Quartz scheduler named after this class and makes sure the
 * CCDA single-execution job listener is registered on it.
 */
using System.Collections.Specialized;
using System.Linq;

using Quartz;
using Quartz.Impl;

using MelriRel.DataAccess.BizEntities.Jobs;

namespace MelriRel.DataExchange.CCDADataExchanger.Jobs
{
    public class CCDASchedulerFactory : BaseSchedulerFactory, ICCDASchedulerFactory
    {
        static CCDASchedulerFactory()
        {
            Instance = new CCDASchedulerFactory();
        }

        private CCDASchedulerFactory()
        {
        }

        public static CCDASchedulerFactory Instance { get; }

        public override IScheduler GetScheduler()
        {
            var properties = new NameValueCollection
            {
                ["quartz.scheduler.instanceName"] = nameof(CCDASchedulerFactory)
            };
            var schedulerFactory = new StdSchedulerFactory(properties);
            // StdSchedulerFactory reuses a live scheduler with the same instance name, so repeated
            // calls share one scheduler; Result blocks until the async call finishes.
            var scheduler = schedulerFactory.GetScheduler().Result;

            var jobListener = new SingleExecutingDailyRepeatingJobListener();
            // Checks by listener type so repeated calls don't add a second copy to the shared
            // scheduler.
            if (scheduler.ListenerManager.GetJobListeners().Count(x => x.GetType() == jobListener.GetType()) == 0)
            {
                scheduler.ListenerManager.AddJobListener(jobListener);
            }

            return scheduler;
        }
    }
}
