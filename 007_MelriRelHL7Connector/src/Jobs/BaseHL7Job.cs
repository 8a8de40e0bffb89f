/*
 * Quartz job base that reads its HL7IntervalJobData from the job data map under a key chosen by
 * the concrete job type. It quietly skips the firing when that data is missing or the practice
 * database no longer returns an HL7 interval setting; otherwise it hands the practice IDs and
 * connection string to ExecuteCore. GetCurrentExecutingCount lets subclasses see how many jobs of
 * their own type are running for the same practice, so they can skip overlapping runs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Quartz;
using Quartz.Impl;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.BussinessManager.HL7;
using WinApp.DataHelpers;
using WinApp.UICommon;

namespace MelriRel.HL7Connector.Jobs
{
    public abstract class BaseHL7Job : IJob
    {
        /// <summary>
        /// The count returned by GetCurrentExecutingCount includes the calling job, so 1 means no
        /// other instance is running for that practice.
        /// </summary>
        protected const int MinCurrentlyExecutingJobCountIncludeSelf = 1;


        protected abstract void ExecuteCore(Guid practiceListID, int practiceID, string practiceConnectionString);

        protected abstract string JobDataMapKey { get; }

        public static string GetDataMapKey(Type jobType)
        {
            // HL7JobManager.CreateJobDetail stores the data under this same key, so both sides
            // must agree; any other type gets an empty key.
            if (jobType == typeof(HL7ImportJob))
                return "ImportJobDataMapKey";

            if (jobType == typeof(HL7ExportJob))
                return "ExportJobDataMapKey";

            return string.Empty;
        }

        public async Task Execute(IJobExecutionContext context)
        {
            var jobData = context.JobDetail.JobDataMap[JobDataMapKey] as HL7IntervalJobData;
            // IgnoreJob opens a data context on the practice database and treats a missing
            // interval setting as a reason to skip.
            if (jobData == null || IgnoreJob(jobData.PracticeConnectionString))
                return;

            ExecuteCore(jobData.PracticeListID, jobData.PracticeID, jobData.PracticeConnectionString);
        }

        private bool IgnoreJob(string practiceConnectionString)
        {
            return HL7IntervalMgr.GetSingle(L.Get<IDataContextWrapperFactory>().Create(practiceConnectionString, false)) == null;
        }

        protected int GetCurrentExecutingCount(Guid practiceListID, int practiceID, object lockObject)
        {
            var scheduler = StdSchedulerFactory.GetDefaultScheduler().Result;
            lock (lockObject)
            {
                // Only jobs of the same concrete type are counted, matched on practice ID and
                // practice list ID; the caller's lock keeps concurrent jobs sharing that lock from
                // counting at the same time.
                return scheduler
                    .GetCurrentlyExecutingJobs().Result
                    .Where(x => x.JobDetail != null && x.JobDetail.JobType == GetType())
                    .Select(x => x.JobDetail.JobDataMap[JobDataMapKey] as HL7IntervalJobData)
                    .ToList()
                    .Count(x => x.PracticeID == practiceID && x.PracticeListID == practiceListID);
            }
        }
    }
}
