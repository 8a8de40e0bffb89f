// The Quartz (3.x) scheduling shared by the C-CDA export and the Lytec sync: a calendar job fires once per recurrence day and schedules a repeating job within that day.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MelriRel.DataAccess.Interfaces;
using MelriRel.DataAccess.SchedulerJob;
using Quartz;
using WinApp.UICommon;

namespace MelriRel.DataAccess.BizEntities.Jobs
{
    /// <summary>
    /// Holds the practice, the Quartz scheduler and the logger together. It cannot be changed after
    /// construction, so CalendarJobScheduler.Reschedule replaces the whole instance.
    /// </summary>
    public class SchedulerData
    {
        public SchedulerData(ServicePracticeInfo practiceInfo, IScheduler scheduler, IBelneTorLogger logger)
        {
            PracticeInfo = practiceInfo;
            Scheduler = scheduler;
            Logger = logger;
        }

        public ServicePracticeInfo PracticeInfo { get; }
        public IScheduler Scheduler { get; }
        public IBelneTorLogger Logger { get; }
    }

    public interface ISchedulerFactory
    {
        IScheduler GetScheduler();
        void Start();
        void Shutdown();
    }

    /// <summary>
    /// The two empty sub-interfaces only tell the Lytec and C-CDA factories apart by type.
    /// </summary>
    public interface ILytecSchedulerFactory : ISchedulerFactory { }

    public interface ICCDASchedulerFactory : ISchedulerFactory { }

    public abstract class BaseSchedulerFactory : ISchedulerFactory
    {
        public abstract IScheduler GetScheduler();

        /// <summary>
        /// Checking IsStarted makes a repeated Start harmless, and Wait blocks until Quartz has
        /// started.
        /// </summary>
        public void Start()
        {
            var scheduler = GetScheduler();
            if (!scheduler.IsStarted) scheduler.Start().Wait();
        }

        public void Shutdown()
        {
            var scheduler = GetScheduler();
            // Passing false makes Quartz shut down without waiting for running jobs to complete.
            if (!scheduler.IsShutdown) scheduler.Shutdown(false).Wait();
        }
    }

    /// <summary>
    /// The use-specific part that CalendarJobScheduler.Schedule calls on each pass: read the
    /// enabled triggers, keep a snapshot of each, schedule one, and compare a trigger with its
    /// snapshot. A false from ScheduleCalendarJob keeps the trigger out of the snapshot, so it is
    /// tried again on the next pass.
    /// </summary>
    public interface ICalendarJobSchedulerProvider
    {
        IList<ISchedulerTrigger> GetEnabledSchedulerTriggers(IDataContextWrapper dc);
        ISchedulerTrigger Clone(ISchedulerTrigger schedulerTrigger, IDataContextWrapper dc);
        bool ScheduleCalendarJob(ISchedulerTrigger schedulerTrigger, ServicePracticeInfo practiceInfo, IBelneTorLogger logger);
        bool ArePropertiesEqual(ISchedulerTrigger schedulerTrigger, ISchedulerTrigger oldSchedulerTrigger);
    }

    public interface ILytecCalendarJobSchedulerProvider : ICalendarJobSchedulerProvider { }

    public interface ICCDACalendarJobSchedulerProvider : ICalendarJobSchedulerProvider { }

    // Fires on each recurrence day; schedules the day's repeating job when the day qualifies.
    [DisallowConcurrentExecution]
    public abstract class BaseCalendarJob : IJob
    {
        protected abstract IBelneTorLogger GetLogger();

        /// <summary>
        /// A null result, for a missing or disabled trigger, skips the day.
        /// </summary>
        protected internal abstract ISchedulerTrigger GetEnabledSchedulerTrigger(ServicePracticeInfo practiceInfo, int triggerID);

        protected internal abstract void ScheduleRepeatingWithinDateJob(ServicePracticeInfo practiceInfo, ISchedulerTrigger trigger);

        /// <summary>
        /// By default every day the calendar job fires on qualifies; overrides can reject days by
        /// date.
        /// </summary>
        protected virtual bool CanScheduleRepeat(ISchedulerTrigger schedulerTrigger, DateTime dateTime) => true;

        /// <summary>
        /// Quartz 3 expects a Task, but the work runs synchronously and an already completed task
        /// is returned. Exceptions are logged and not rethrown, so Quartz never sees the run fail.
        /// </summary>
        public Task Execute(IJobExecutionContext context)
        {
            var data = context.MergedJobDataMap.GetJobPracticeData();
            // No practice data in the merged map, whether from the job or the trigger, means there
            // is nothing to do.
            if (data == null) return Task.CompletedTask;
            try
            {
                var practiceInfo = data.ToPracticeInfo();
                var trigger = GetEnabledSchedulerTrigger(practiceInfo, data.TriggerID);
                if (trigger != null && CanScheduleRepeat(trigger, DateTime.Now))
                {
                    ScheduleRepeatingWithinDateJob(practiceInfo, trigger);
                }
            }
            catch (Exception ex)
            {
                GetLogger()?.Debug(ex, data.PracticeDatabaseName);
            }
            return Task.CompletedTask;
        }
    }

    // Runs the exchange itself; scheduled by a calendar job for one day.
    [DisallowConcurrentExecution]
    public abstract class BaseDailyRepeatingJob : IJob
    {
        /// <summary>
        /// The trigger is read again on each run, so an edit made after the day's job was scheduled
        /// applies from the next repetition on.
        /// </summary>
        protected abstract ISchedulerTrigger GetSchedulerTrigger(IDataContextWrapper dc, int id);

        protected abstract void ExecuteCore(string practiceListDatabaseName, string practiceConnectionString, ISchedulerTrigger trigger);

        protected abstract IBelneTorLogger GetLogger();

        public Task Execute(IJobExecutionContext context)
        {
            var data = context.MergedJobDataMap.GetJobPracticeData();
            if (data == null) return Task.CompletedTask;
            try
            {
                // Each run opens its own data context from the connection string stored in the map
                // when the job was scheduled.
                var dc = L.Get<IDataContextWrapperFactory>().Create(data.PracticeConnectionString, true);
                var trigger = GetSchedulerTrigger(dc, data.TriggerID);
                if (trigger == null)
                {
                    // The run ends quietly, but the repeating job stays scheduled for the rest of
                    // the day and checks again at each firing.
                    GetLogger()?.Debug($"Trigger {data.TriggerID} is missing or disabled.", data.PracticeDatabaseName);
                    return Task.CompletedTask;
                }
                ExecuteCore(data.PracticeListDatabaseName, data.PracticeConnectionString, trigger);
            }
            catch (Exception ex)
            {
                GetLogger()?.Debug(ex, data.PracticeDatabaseName);
            }
            return Task.CompletedTask;
        }
    }

    // Lets only one run of the repeating job per practice go at a time: a run that starts while another of the same practice is going is skipped.
    public abstract class BaseSingleExecutingDailyRepeatingJobListener : IJobListener
    {
        /// <summary>
        /// Static, so it is shared by every listener instance of every subclass. Each key joins the
        /// practice database name and the job type, for example "Db1|Ns.SyncJob", so different job
        /// types of the same practice do not block each other.
        /// </summary>
        private static readonly HashSet<string> s_running = new HashSet<string>();
        /// <summary>
        /// Marks a run that found its key already taken, so that JobWasExecuted does not remove the
        /// entry owned by the run still going.
        /// </summary>
        private const string SkippedKey = "__SkippedAsAlreadyRunning";

        protected abstract Type RepeatingWithinDateJobType { get; }

        public virtual string Name => GetType().Name;

        public virtual void JobToBeExecuted(IJobExecutionContext context)
        {
            if (context.JobDetail.JobType != RepeatingWithinDateJobType) return;
            // If the job has no practice data, the name part is null and the key becomes "|" plus
            // the type name, so all such jobs share one entry.
            var key = context.JobDetail.GetPracticeDatabaseName() + "|" + RepeatingWithinDateJobType.FullName;
            lock (s_running)
            {
                // HashSet.Add returns false when the key is already present.
                if (!s_running.Add(key)) context.Put(SkippedKey, true);
            }
        }

        public virtual void JobWasExecuted(IJobExecutionContext context, JobExecutionException jobException)
        {
            // Only the run that added the entry removes it, so the entry lasts until the first run
            // finishes.
            if (context.JobDetail.JobType != RepeatingWithinDateJobType || context.Get(SkippedKey) != null) return;
            lock (s_running)
            {
                s_running.Remove(context.JobDetail.GetPracticeDatabaseName() + "|" + RepeatingWithinDateJobType.FullName);
            }
        }

        public virtual void JobExecutionVetoed(IJobExecutionContext context) { }

        /// <summary>
        /// These explicit implementations adapt the Quartz 3 async listener calls to the
        /// synchronous virtual methods and return a completed task.
        /// </summary>
        Task IJobListener.JobToBeExecuted(IJobExecutionContext context, CancellationToken cancellationToken)
        {
            JobToBeExecuted(context);
            return Task.CompletedTask;
        }

        Task IJobListener.JobWasExecuted(IJobExecutionContext context, JobExecutionException jobException, CancellationToken cancellationToken)
        {
            JobWasExecuted(context, jobException);
            return Task.CompletedTask;
        }

        Task IJobListener.JobExecutionVetoed(IJobExecutionContext context, CancellationToken cancellationToken)
        {
            JobExecutionVetoed(context);
            return Task.CompletedTask;
        }
    }
}

namespace MelriRel.DataAccess.Extensions
{
    using MelriRel.DataAccess.BizEntities.Jobs;
    using MelriRel.DataAccess.Enums;
    using WinApp.DataAccess.Connection;

    public static class SchedulerJobExtensions
    {
        /// <summary>
        /// Name and group are built from the values. For example, a job type named MyJob with use
        /// type U and trigger 7 gives the name MyJob_U_7, and the group
        /// "{PracticeListID}_{PracticeID}" is the same one DeleteJobs clears.
        /// </summary>
        public static JobKey GetJobKey(this ServicePracticeInfo practiceInfo, Type jobType, ScheduleUseType scheduleType, int triggerID)
        {
            return new JobKey($"{jobType.Name}_{scheduleType}_{triggerID}", $"{practiceInfo.PracticeListID}_{practiceInfo.PracticeID}");
        }

        /// <summary>
        /// The whole JobPracticeData object goes under one key, and GetJobPracticeData reads it
        /// back from there.
        /// </summary>
        public static JobDataMap ToJobDataMap(this ISchedulerTrigger schedulerTrigger, ServicePracticeInfo practiceInfo)
        {
            return new JobDataMap
            {
                [JobDataMapExtensions.JobPracticeDataKey] = new JobPracticeData
                {
                    PracticeListID = practiceInfo.PracticeListID,
                    PracticeListDatabaseName = practiceInfo.PracticeListDatabaseName,
                    PracticeID = practiceInfo.PracticeID,
                    PracticeConnectionString = practiceInfo.PracticeConnectionString,
                    PracticeDatabaseName = practiceInfo.PracticeDatabaseName,
                    TriggerID = schedulerTrigger.ID
                }
            };
        }

        /// <summary>
        /// Blocks on the delete, logs only when a job existed and was removed, and logs and
        /// swallows errors so the caller's scheduling goes on.
        /// </summary>
        public static void DeleteJob(this IScheduler scheduler, IBelneTorLogger logger, JobKey jobKey, string practiceDatabaseName)
        {
            try
            {
                if (scheduler.DeleteJob(jobKey).Result)
                {
                    logger?.Debug($"Deleted job {jobKey}", practiceDatabaseName);
                }
            }
            catch (Exception ex)
            {
                logger?.Debug(ex, practiceDatabaseName);
            }
        }

        // Schedules the repeating job for today: from the trigger's start time, every RepeatMinutes until RepeatEndTime (once when no repeat is set).
        public static void ScheduleDailyRepeatingJob<TJob>(this ISchedulerTrigger trigger, SchedulerData schedulerData) where TJob : IJob
        {
            var practiceInfo = schedulerData.PracticeInfo;
            // The name here is the job type and trigger ID without the use type. Scheduling the
            // same trigger again therefore replaces the job it made before.
            var jobDetail = JobBuilder.Create<TJob>().WithIdentity($"{typeof(TJob).Name}_{trigger.ID}", $"{practiceInfo.PracticeListID}_{practiceInfo.PracticeID}").Build();
            jobDetail.JobDataMap.PutAll(trigger.ToJobDataMap(practiceInfo));

            var today = DateTime.Today;
            var start = today.Add(trigger.StartTime);
            // For example, with StartTime 08:00 and a call at 10:15, the job starts at 10:15; a
            // start already in the past is moved to now.
            if (start < DateTime.Now) start = DateTime.Now;
            // Local times are converted to UTC for Quartz's StartAt and EndAt.
            var builder = TriggerBuilder.Create().ForJob(jobDetail.Key).StartAt(start.ToUniversalTime());
            // With RepeatMinutes null, zero or negative, the trigger fires once at start.
            if (trigger.RepeatMinutes.GetValueOrDefault() > 0)
            {
                var end = today.Add(trigger.RepeatEndTime ?? new TimeSpan(23, 59, 59));
                // When the end is not after the start, nothing is scheduled today and any earlier
                // job of this key is left as it is. For example, RepeatEndTime 09:00 with a start
                // of 10:15 schedules nothing.
                if (end <= start) return;
                // RepeatForever is bounded by EndAt. For example, every 30 minutes from 10:15 with
                // an end of 12:00 fires at 10:15, 10:45, 11:15 and 11:45.
                builder = builder.WithSimpleSchedule(x => x.WithIntervalInMinutes(trigger.RepeatMinutes.Value).RepeatForever()).EndAt(end.ToUniversalTime());
            }
            var scheduler = schedulerData.Scheduler;
            // Any job with this key is removed first, because Quartz's ScheduleJob rejects a job
            // key that already exists.
            scheduler.DeleteJob(schedulerData.Logger, jobDetail.Key, practiceInfo.PracticeDatabaseName);
            scheduler.ScheduleJob(jobDetail, builder.Build()).Wait();
            schedulerData.Logger?.Debug($"Schedule {typeof(TJob).Name} at {start:yyyy-MM-dd HH:mm:ss}", practiceInfo.PracticeDatabaseName);
        }
    }
}

namespace MelriRel.DataAccess.SchedulerJob
{
    using Quartz;

    // The practice and trigger a scheduled job works for, kept in its job data map.
    [Serializable]
    public class JobPracticeData
    {
        public Guid PracticeListID { get; set; }
        public string PracticeListDatabaseName { get; set; }
        public int PracticeID { get; set; }
        public string PracticeConnectionString { get; set; }
        public string PracticeDatabaseName { get; set; }
        public int TriggerID { get; set; }

        /// <summary>
        /// Only four of the stored values are passed on; PracticeDatabaseName and TriggerID are
        /// not.
        /// </summary>
        public ServicePracticeInfo ToPracticeInfo() => new ServicePracticeInfo(PracticeListID, PracticeListDatabaseName, PracticeID, PracticeConnectionString);
    }

    public static class JobDataMapExtensions
    {
        public const string JobPracticeDataKey = "JobPracticeData";

        public static JobPracticeData GetJobPracticeData(this JobDataMap jobDataMap)
        {
            // Returns null for a null map, a missing key, or a value of another type.
            return jobDataMap != null && jobDataMap.TryGetValue(JobPracticeDataKey, out var value) ? value as JobPracticeData : null;
        }

        /// <summary>
        /// Null when the detail is null or no practice data is stored in its map.
        /// </summary>
        public static string GetPracticeDatabaseName(this IJobDetail jobDetail) => jobDetail?.JobDataMap.GetJobPracticeData()?.PracticeDatabaseName;
    }
}
