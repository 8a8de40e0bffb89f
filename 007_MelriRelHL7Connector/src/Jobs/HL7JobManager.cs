/*
 * Keeps one practice database's Quartz export and import jobs in line with its HL7 interval
 * setting. The constructor schedules at once and starts a 100-second timer that calls ScheduleJob
 * again. Each run reads the interval; if the database can't be reached or has no setting, both
 * jobs are deleted, and if the interval differs from the last one scheduled, both are rebuilt. The
 * static lock is shared by every manager, so scheduling and deleting for all practices is
 * serialized. RescheduleJob swaps the connection string and forces a rebuild.
 */
using System;
using System.Timers;
using Quartz;
using Quartz.Impl;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.PatientNotes;
using MelriRel.DataAccess.SchedulerJob;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.HL7Connector.Logs;
using WinApp;
using WinApp.DataHelpers;
using WinApp.UICommon;
using WinApp.DataAccess.Connection;

namespace MelriRel.HL7Connector.Jobs
{
    public class HL7JobManager
    {
        /// <summary>
        /// C# locks are reentrant, so the nested locks in UpdateConnectionString, ScheduleJob and
        /// DeleteJobs, taken on the same thread, don't deadlock.
        /// </summary>
        private static readonly object s_lockObj = new object();


        private string _practiceConnectionString;
        private readonly ITimer _tmr;
        /// <summary>
        /// Last interval actually scheduled; null means the next ScheduleJob must rebuild the jobs.
        /// </summary>
        private HL7Interval _preHL7Interval;


        internal int PracticeID { get; }

        internal Guid PracticeListID { get; }

        
        public HL7JobManager(PlainPracticeDBInfo practiceDBInfo)
        {
            PracticeID = practiceDBInfo.ID;
            PracticeListID = practiceDBInfo.PracticeListID;
            _practiceConnectionString = practiceDBInfo.UDLWithSecurityInfo;
            
            _tmr = L.Get<ITimerFactory>().CreateTimer();
            _tmr.Elapsed += tmr_Elapsed;
            // 100 * 1000 ms = 100 seconds between checks.
            _tmr.Interval = 100*1000;
            _tmr.Enabled = true;


            // Jobs are scheduled here so they exist before the first timer tick.
            ScheduleJob();
        }

        public void RescheduleJob(string connectionString)
        {
            lock (s_lockObj)
            {
                StopTimer();
                UpdateConnectionString(connectionString);
                // The job data carries the connection string, so clearing the remembered interval
                // forces a rebuild with the new string even if the interval is unchanged.
                _preHL7Interval = null;
                StartTimer();
                ScheduleJob();
            }
        }

        private void tmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            ScheduleJob();
        }

        private void ScheduleJob()
        {
            lock (s_lockObj)
            {
                HL7Interval hl7Interval;

                if (!TryGetHL7Interval(out hl7Interval))
                {
                    // Clearing the remembered interval afterwards means the jobs are rebuilt once
                    // the setting returns.
                    DeleteJobs(PracticeListID, PracticeID);
                    new HL7ConnectorLogger(_practiceConnectionString).LogWithPlaceHolder("The interval setting was not defined in database[{0}], all job of it will be deleted.");
                    _preHL7Interval = null;
                    return;
                }

                // On a tick with an unchanged interval nothing happens; a changed send or receive
                // interval replaces both jobs.
                if (_preHL7Interval == null || !hl7Interval.AreIntervalEquals(_preHL7Interval))
                {
                    ScheduleHL7Job(PracticeListID, PracticeID, hl7Interval, _practiceConnectionString);
                    _preHL7Interval = hl7Interval;
                }
            }
        }

        private static void ScheduleHL7Job(Guid practiceListID, int practiceID, HL7Interval hl7Interval, string practiceConnectionString)
        {
            // Old jobs are removed first so triggers with previous intervals stop firing; a
            // direction whose interval is zero or less is then left unscheduled.
            DeleteJobs(practiceListID, practiceID);
            ScheduleHL7ExportJob(practiceListID, practiceID, hl7Interval, practiceConnectionString);
            ScheduleHL7ImportJob(practiceListID, practiceID, hl7Interval, practiceConnectionString);
        }

        private static void ScheduleHL7ExportJob(Guid practiceListID, int practiceID, HL7Interval hl7Interval, string practiceConnectionString)
        {
            // A zero or negative send interval disables export for this practice.
            if (hl7Interval.SendIntervalSecond <= 0)
                return;

            // Cast to AbstractTrigger so ScheduleJobCore can set the trigger's JobKey and Name.
            var trigger = SimpleScheduleBuilder.RepeatSecondlyForever(hl7Interval.SendIntervalSecond).Build() as Quartz.Impl.Triggers.AbstractTrigger;

            ScheduleJobCore<HL7ExportJob>(hl7Interval.ToExportJobData(practiceListID, practiceID, practiceConnectionString), trigger);
        }

        private static void ScheduleHL7ImportJob(Guid practiceListID, int practiceID, HL7Interval hl7Interval, string practiceConnectionString)
        {
            if (hl7Interval.ReceiveIntervalSecond <= 0)
                return;

            var trigger = SimpleScheduleBuilder.RepeatSecondlyForever(hl7Interval.ReceiveIntervalSecond).Build() as Quartz.Impl.Triggers.AbstractTrigger;

            ScheduleJobCore<HL7ImportJob>(hl7Interval.ToImportJobData(practiceListID, practiceID, practiceConnectionString), trigger);
        }
        
        private static void ScheduleJobCore<T>(HL7IntervalJobData jobData, Quartz.Impl.Triggers.AbstractTrigger trigger) where T : Quartz.IJob
        {
            var sc = StdSchedulerFactory.GetDefaultScheduler().Result;
            // The shared default scheduler is started the first time anything is scheduled.
            if (!sc.IsStarted)
                sc.Start().Wait();

            var job = CreateJobDetail<T>(jobData);
            
            // Replaces any existing job with the same key and lets the non-durable job be stored
            // before its trigger exists.
            sc.AddJob(job, true, true).Wait();

            // A trigger ending at or before its start leaves the job stored but untriggered.
            if (trigger.EndTimeUtc.HasValue && trigger.EndTimeUtc <= trigger.StartTimeUtc)
                return;

			trigger.JobKey = job.Key;
            trigger.Name = job.Key.Name;

            // Scheduled only if the trigger would ever fire, computed without a calendar.
            if (trigger.ComputeFirstFireTimeUtc(null).HasValue)
            {
                HL7ConnectorLogger.Log(typeof (T).Name + " was scheduled, jobData is: " + jobData);

                sc.ScheduleJob(trigger).Wait();
            }
        }

        private static IJobDetail CreateJobDetail<T>(HL7IntervalJobData jobData) where T : IJob
        {
            // GetJobKey is also used by DeleteJobs, so a later rebuild finds and removes this job.
            var job = JobBuilder.Create<T>().WithIdentity(GetJobKey(jobData.PracticeListID, jobData.PracticeID, typeof(T))).Build();

            // BaseHL7Job.Execute reads the data back through JobDataMapKey, which resolves to this
            // same key.
            var jobDataMap = new JobDataMap
                {
                    {BaseHL7Job.GetDataMapKey(typeof(T)), jobData}
                };

            job.JobDataMap.PutAll(jobDataMap);



            return job;
        }

        private void UpdateConnectionString(string connectionString)
        {
            lock (s_lockObj)
            {
                _practiceConnectionString = connectionString;
            }
        }

        private static void DeleteJobs(Guid practiceListID, int practiceID)
        {
            lock (s_lockObj)
            {
                var scheduler = StdSchedulerFactory.GetDefaultScheduler().Result;

                scheduler.DeleteJob(GetJobKey(practiceListID, practiceID, typeof(HL7ImportJob))).Wait();
                scheduler.DeleteJob(GetJobKey(practiceListID, practiceID, typeof(HL7ExportJob))).Wait();
            }
        }


        


        private bool TryGetHL7Interval(out HL7Interval hl7Interval)
        {
            hl7Interval = null;

            var ext = L.Get<IDbConnectionExtFactory>().CreateDbConnectionExt(_practiceConnectionString);
            // On failure the caller deletes the practice's jobs, which is what this log entry
            // announces.
            if (!ext.TestConnection(false, 15))
            {
                new HL7ConnectorLogger(_practiceConnectionString).LogWithPlaceHolder("Deleting all jobs of the database[{0}], since failing to connect to it.");
                return false;
            }

            var setting = L.Get<IDataContextWrapperFactory>().Create(_practiceConnectionString, false);
            hl7Interval = HL7IntervalMgr.GetSingle(setting);

            return hl7Interval != null;
        }

        private static JobKey GetJobKey(Guid practiceListID, int practiceID, Type jobType)
        {
            // For practice ID 7 an import job's name is "HL7ImportJob+PracticeListID_", then the
            // GUID, then "_PracticeID_7", in group "HL7ImportJob".
            return new JobKey(jobType.Name + "+PracticeListID_" + practiceListID + "_PracticeID_" + practiceID, jobType.Name);
        }

        #region timer

        /// <summary>
        /// Stops only the periodic checks; jobs already in the scheduler keep firing until deleted.
        /// </summary>
        public void StopTimer()
        {
            if(_tmr != null)
                _tmr.Stop();
        }

        private void StartTimer()
        {
            if (_tmr != null)
				_tmr.Start();
        }

        #endregion
    }
}
