/*
 * Keeps one timer per practice, keyed by practice-list ID and practice ID, creates timers on
 * demand, and stops and removes those whose practices are gone. The locked methods share one
 * static lock across every collection instance.
 */
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using MelriRel.DataAccess.SchedulerJob;

namespace MelriRel.BussinessManager.WindowService
{
    public class ServiceConnectionStringTimerCollection : List<ServiceConnectionStringTimer>
    {
        static readonly object s_lock = new object();
        public void StopAll()
        {
            foreach (var timer in this)
            {
                timer.Stop();
            }
        }
        public void RemoveAndStop(IList<ServicePracticeInfo> practices)
        {
            lock (s_lock)
            {
                // Walks backward so that removing an item does not shift the indexes still to be
                // visited.
                for (int i = this.Count - 1; i >= 0; i--)
                {
                    if (practices.Any(x => x.PracticeListID == this[i].PracticeListID && x.PracticeID == this[i].PracticeID))
                    {
                        var timer = this[i];
                        this.Remove(timer);
                        timer.Stop();
                    }
                }
            }
        }
        public void RemoveAndStopDeleted(IReadOnlyList<ServicePracticeInfo> currentPractices)
        {
            lock (s_lock)
            {
                // Builds lookup objects from the timers' keys only, without their connection
                // strings, to compare against the current practices.
                IList<ServicePracticeInfo> deleted = ServicePracticeInfo.GetDeleted(this.Select(x => new ServicePracticeInfo(x.PracticeListID, x.PracticeListDatabaseName, x.PracticeID, "")).ToList(), currentPractices);

                this.RemoveAndStop(deleted);
            }
        }
        /// <summary>
        /// Reuses the timer for a known practice and refreshes its connection string, which clears
        /// IsNew. Otherwise it creates a timer with Interval in milliseconds, so 30 seconds gives
        /// 30000. The timer is returned without being started.
        /// </summary>
        public  ServiceConnectionStringTimer GetTimer(ServicePracticeInfo practiceInfo, int intervalSeconds)
        {
            lock (s_lock)
            {
                var timer = this.FirstOrDefault(x => x.PracticeListID == practiceInfo.PracticeListID && x.PracticeID == practiceInfo.PracticeID);

                if (timer != null)
                {
                    timer.PracticeConnectionString = practiceInfo.PracticeConnectionString;
                }
                else
                {
                    timer = new ServiceConnectionStringTimer(practiceInfo);
                    timer.Interval = intervalSeconds * 1000;
                    this.Add(timer);
                }

                return timer;
            }
        }
    }
}
