/*
 * Process-wide registry of HL7JobManager objects, reached through Instance, holding at most one
 * manager per practice list ID and practice ID pair when added through CreateJobManager. Lookup,
 * creation and removal all run under one static lock. Removal stops each manager's timer before
 * dropping it from the list. Only RemoveAllJobManagers also deletes jobs from the Quartz
 * scheduler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.SchedulerJob;

namespace MelriRel.HL7Connector.Jobs
{
    public class HL7JobManagerCollection : List<HL7JobManager>
    {
        private static readonly object s_lock = new object();

        public static HL7JobManagerCollection Instance { get; } = new HL7JobManagerCollection();

        /// <summary>
        /// Private, so Instance is the only collection.
        /// </summary>
        private HL7JobManagerCollection()
        {
        }

        public HL7JobManager GetJobManager(ServicePracticeInfo practice)
        {
            return GetJobManager(practice.PracticeListID, practice.PracticeID);
        }

        public HL7JobManager GetJobManager(Guid practiceListID, int practiceID)
        {
            lock (s_lock)
            {
                return this.FirstOrDefault(x => x.PracticeListID == practiceListID && x.PracticeID == practiceID);
            }
            
        }

        public HL7JobManager CreateJobManager(ServicePracticeInfo practiceInfo, IBelneTorLogger logger)
        {
            lock (s_lock)
            {
                // The lock is reentrant, so this nested lookup is fine; returning an existing
                // manager means a practice's scheduling constructor runs once.
                var exist = GetJobManager(practiceInfo.PracticeListID, practiceInfo.PracticeID);
                if (exist != null)
                    return exist;

                var newOne = new HL7JobManager(PlainPracticeDBInfo.CreateInstance(practiceInfo));
                Add(newOne);
                // The logger is optional; with null nothing is logged.
                if (logger != null)
                    logger.Debug($"this.Count={Count} in {nameof(CreateJobManager)}", practiceInfo.PracticeDatabaseName);
                return newOne;
            }
        }

        public void RemoveJobManagers(Guid practiceListID)
        {
            lock (s_lock)
            {
                // Copied with ToList because StopThenRemove removes items from this list while
                // looping.
                var existList = this.Where(x => x.PracticeListID == practiceListID).ToList();
                StopThenRemove(existList);
            }
        }

        public void RemoveAllJobManagers()
        {
            lock (s_lock)
            {
                // Deletes every job in the default scheduler, including any not created by these
                // managers.
                JobHelper.DeleteAllJobs();
                StopThenRemove(this.ToList());
            }
        }

        public void RemoveJobManagers(Guid practiceListID, int practiceID)
        {
            lock (s_lock)
            {
                var existList = this.Where(x => x.PracticeListID == practiceListID && x.PracticeID == practiceID).ToList();
                StopThenRemove(existList);
            }
        }

        /// <summary>
        /// Each timer is stopped before removal so a manager dropped from the list no longer
        /// reschedules on its own.
        /// </summary>
        private void StopThenRemove(List<HL7JobManager> managers)
        {
            foreach (var manager in managers)
            {
                manager.StopTimer();
                Remove(manager);
            }
        }
    }
}
