/*
 * Static helpers over the default Quartz scheduler: shutting it down without waiting for running
 * jobs, and deleting every stored job.
 */
using Quartz;
using Quartz.Impl;
using Quartz.Impl.Matchers;


namespace MelriRel.HL7Connector.Jobs
{
    public static class JobHelper
    {
        public static void Shutdown()
        {
            var scheduler = StdSchedulerFactory.GetDefaultScheduler().Result;
            // Nothing to do if the scheduler is already shut down or was never started.
            if (scheduler.IsShutdown || !scheduler.IsStarted)
                return;

            scheduler.Shutdown(waitForJobsToComplete: false).Wait();
        }

        public static void DeleteAllJobs()
        {
            var scheduler = StdSchedulerFactory.GetDefaultScheduler().Result;
            // Each matching job key is deleted in turn, waiting for each deletion before the next.
            foreach (var jobKey in scheduler.GetJobKeys(GroupMatcher<JobKey>.GroupContains("")).Result)
            {
                scheduler.DeleteJob(jobKey).Wait();
            }
        }
    }
}
