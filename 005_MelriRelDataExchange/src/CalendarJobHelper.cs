/*
 * Schedules recurring calendar jobs on a Quartz scheduler from a stored scheduler trigger
 * definition. ScheduleCCDA and ScheduleLytec each pick a job class, build a Quartz trigger with
 * GetJobTrigger, and pass both to ScheduleCore. ScheduleCore starts the scheduler if it is not
 * running and builds a job detail whose key comes from the practice, job class, use type and
 * trigger ID. It then calls DeleteJob for that key, stores the job, and schedules the trigger
 * against it. The trigger's data map reaches the job by being copied onto the job detail.
 */
using DevExpress.XtraScheduler;
using Quartz;
using Quartz.Spi;
using MelriRel.DataAccess.BizEntities.Jobs;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Extensions;
using MelriRel.DataAccess.Interfaces;

namespace MelriRel.DataExchange
{
    public static class CalendarJobHelper
    {
        /// <summary>
        /// The CCDA job class is the same for every recurrence type. When schedulerTrigger is null,
        /// the null-conditional call skips the whole invocation, including building the trigger.
        /// </summary>
        public static void ScheduleCCDA(this ISchedulerTrigger schedulerTrigger, SchedulerData schedulerData)
        {
            schedulerTrigger?.ScheduleCore<CCDADataExchanger.Jobs.CCDACalendarJob>(schedulerData, ScheduleUseType.CCDA, GetJobTrigger(schedulerTrigger));
        }

        /// <summary>
        /// Daily and Weekly each get their own job class. Every other recurrence type, monthly
        /// included, falls through to the monthly job.
        /// </summary>
        public static void ScheduleLytec(this ISchedulerTrigger schedulerTrigger, SchedulerData schedulerData)
        {
            if (schedulerTrigger.RecurrencyTypeEnu == RecurrenceType.Daily)
            {
                schedulerTrigger?.ScheduleCore<LytecSynchronizers.Jobs.LytecCalendarJob>(schedulerData, ScheduleUseType.Lytec, GetJobTrigger(schedulerTrigger));
            }
            else if (schedulerTrigger.RecurrencyTypeEnu == RecurrenceType.Weekly)
            {
                schedulerTrigger?.ScheduleCore<LytecSynchronizers.Jobs.LytecWeeklyCalendarJob>(schedulerData, ScheduleUseType.Lytec, GetJobTrigger(schedulerTrigger));
            }
            else
            {
                schedulerTrigger?.ScheduleCore<LytecSynchronizers.Jobs.LytecMonthlyCalendarJob>(schedulerData, ScheduleUseType.Lytec, GetJobTrigger(schedulerTrigger));
            }
        }

        /// <summary>
        /// Daily triggers repeat every DailyInterval() days and Weekly triggers every
        /// WeekInterval() weeks. Any other recurrence type gets a one-day calendar interval.
        /// </summary>
        private static IOperableTrigger GetJobTrigger(ISchedulerTrigger schedulerTrigger)
        {
            var triggerDefaultBuilder = TriggerBuilder.Create();
            if (schedulerTrigger.RecurrencyTypeEnu == RecurrenceType.Daily)
            {
                triggerDefaultBuilder = triggerDefaultBuilder.WithCalendarIntervalSchedule(x => x.WithIntervalInDays(schedulerTrigger.DailyInterval()));
            }
            else if (schedulerTrigger.RecurrencyTypeEnu == RecurrenceType.Weekly)
            {
                triggerDefaultBuilder = triggerDefaultBuilder.WithCalendarIntervalSchedule(x => x.WithIntervalInWeeks(schedulerTrigger.WeekInterval()));
            }
            else
            {
                triggerDefaultBuilder = triggerDefaultBuilder.WithCalendarIntervalSchedule(x => x.WithIntervalInDays(1));
            }

            // The start date is taken at midnight and StartTime is added to it. The result is
            // local time until ToUniversalTime converts it. For example, StartTime 08:30 gives
            // 08:30 local on the start day, which is then shifted by the machine's UTC offset.
            // ExpiredTime receives the local value.
            var utcStartTime = schedulerTrigger.StartDate.Date.Add(schedulerTrigger.StartTime);
            var jobTrigger = triggerDefaultBuilder.StartAt(utcStartTime.ToUniversalTime()).EndAt(schedulerTrigger.ExpiredTime(utcStartTime).ToUniversalTime()).Build();
            // Build returns an ITrigger. ScheduleCore needs the operable form so it can set JobKey
            // before scheduling.
            return jobTrigger as IOperableTrigger;
        }

        private static void ScheduleCore<TCalendarJob>(this ISchedulerTrigger schedulerTrigger, SchedulerData schedulerData, ScheduleUseType scheduleType, IOperableTrigger jobTrigger) where TCalendarJob : BaseCalendarJob, new()
        {
            // The scheduler must be running before jobs are added. Start() is waited on
            // synchronously.
            if (!schedulerData.Scheduler.IsStarted)
            {
                schedulerData.Scheduler.Start().Wait();
            }
            var jobDetail = GetJobDetail<TCalendarJob>(schedulerTrigger, schedulerData.PracticeInfo, scheduleType);
            // Clearing the key first lets the same trigger ID be scheduled again under a single
            // key.
            schedulerData.Scheduler?.DeleteJob(schedulerData.Logger, jobDetail.Key, schedulerData.PracticeInfo.PracticeDatabaseName);
            // ScheduleJob(trigger) schedules against a job that is already stored, so the trigger
            // has to name that job's key.
            jobTrigger.JobKey = jobDetail.Key;
            // Replace is true and storeNonDurableWhileAwaitingScheduling is true. This lets a job
            // that has no trigger yet be stored without being rejected as non-durable.
            schedulerData.Scheduler.AddJob(jobDetail, true, true).Wait();
            schedulerData.Scheduler.ScheduleJob(jobTrigger).Wait();
            schedulerData.Logger?.Debug($"Schedule trigger to {typeof(TCalendarJob).Name}, trigger.StartTimeUtc.ToLocalTime: {jobTrigger.StartTimeUtc.ToLocalTime():yyyy-MM-dd HH:mm:ss}", schedulerData.PracticeInfo.PracticeDatabaseName);
        }

        private static IJobDetail GetJobDetail<TCalendarJob>(ISchedulerTrigger schedulerTrigger, MelriRel.DataAccess.SchedulerJob.ServicePracticeInfo practiceInfo, ScheduleUseType scheduleType) where TCalendarJob : BaseCalendarJob, new()
        {
            // The job identity is built from the practice, the job class, the use type and the
            // trigger's ID.
            var jobDetailBuilder = JobBuilder.Create<TCalendarJob>().WithIdentity(practiceInfo.GetJobKey(typeof(TCalendarJob), scheduleType, schedulerTrigger.ID));
            var jobDataMap = schedulerTrigger.ToJobDataMap(practiceInfo);
            var jobDetail = jobDetailBuilder.Build();
            // The data map is copied onto the job detail after Build, not passed to the builder.
            jobDetail.JobDataMap.PutAll(jobDataMap);
            return jobDetail;
        }
    }
}
