// One practice's calendar jobs of one use (C-CDA export or Lytec sync): a timer reads the practice's enabled triggers and schedules them again when they change.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using MelriRel.BussinessManager.LytecSyncs;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Interfaces;
using MelriRel.DataAccess.SchedulerJob;
using Quartz;
using Quartz.Impl.Matchers;
using WinApp.UICommon;

namespace MelriRel.DataAccess.BizEntities.Jobs
{
    public class CalendarJobScheduler
    {
        private readonly object _lock = new object();
        private readonly ICalendarJobSchedulerProvider _provider;
        private Dictionary<int, ISchedulerTrigger> _scheduled = new Dictionary<int, ISchedulerTrigger>();
        private Timer _timer;

        public CalendarJobScheduler(SchedulerData data, ScheduleUseType useType, ICalendarJobSchedulerProvider provider)
        {
            Data = data;
            UseType = useType;
            _provider = provider;
        }

        public SchedulerData Data { get; private set; }

        public ScheduleUseType UseType { get; }

        /// <summary>
        /// Read only when CreateTimerThenSchedule builds the timer, so a change made after that
        /// leaves the running timer at its old interval; 60000 ms means one check a minute.
        /// </summary>
        public double IntervalMilliseconds { get; set; } = 60000;

        /// <summary>
        /// TryConnectLytec returns a pair: Item1 says whether the connection worked and Item2 is
        /// the text logged when it did not. An exception is logged too and reported as false, so
        /// callers only ever get a bool.
        /// </summary>
        public static bool CanConnectToLytec(string practiceConnectionString, IBelneTorLogger logger)
        {
            try
            {
                var result = LytecDatabaseSettingMgr.TryConnectLytec(L.Get<IDataContextWrapperFactory>().Create(practiceConnectionString, true));
                if (!result.Item1) logger?.Debug(result.Item2, null);
                return result.Item1;
            }
            catch (Exception ex)
            {
                logger?.Debug(ex, null);
                return false;
            }
        }

        /// <summary>
        /// The timer is built once, so repeated calls add no second timer, but each call still runs
        /// one Schedule right away. With AutoReset set, Elapsed fires on a pool thread every
        /// interval, and those passes wait on _lock like any other caller.
        /// </summary>
        public void CreateTimerThenSchedule()
        {
            lock (_lock)
            {
                if (_timer == null)
                {
                    _timer = new Timer(IntervalMilliseconds) { AutoReset = true };
                    _timer.Elapsed += (s, e) => Schedule();
                    _timer.Start();
                }
            }
            Schedule();
        }

        /// <summary>
        /// PracticeInfo gets the new connection string and Data is rebuilt around it. DeleteJobs
        /// then empties _scheduled, so the following Schedule finds every enabled trigger new and
        /// schedules it against the new database.
        /// </summary>
        public void Reschedule(string practiceConnectionString)
        {
            lock (_lock)
            {
                var info = Data.PracticeInfo.Copy();
                info.PracticeConnectionString = practiceConnectionString;
                Data = new SchedulerData(info, Data.Scheduler, Data.Logger);
                DeleteJobs();
            }
            Schedule();
        }

        // Schedules every enabled trigger that is new, changed or not scheduled yet, and removes the jobs of triggers no longer enabled.
        public void Schedule()
        {
            lock (_lock)
            {
                try
                {
                    var dc = L.Get<IDataContextWrapperFactory>().Create(Data.PracticeInfo.PracticeConnectionString, true);
                    var triggers = _provider.GetEnabledSchedulerTriggers(dc);
                    // With no enabled triggers left, every job in the practice's group is deleted,
                    // and DeleteJobs also resets _scheduled.
                    if (triggers.Count == 0 && _scheduled.Count > 0) DeleteJobs();
                    var current = new Dictionary<int, ISchedulerTrigger>();
                    foreach (var trigger in triggers)
                    {
                        // current is built fresh on each pass, so a trigger missing from this read
                        // drops out of _scheduled. For example, with {1, 2} scheduled and only an
                        // unchanged 2 read back, current ends as {2} and trigger 2 is not
                        // scheduled again.
                        current[trigger.ID] = _provider.Clone(trigger, dc);
                        // Only a new ID, or one whose stored snapshot ArePropertiesEqual reports
                        // as different, is scheduled; an unchanged trigger keeps the jobs it
                        // already has.
                        if (!_scheduled.TryGetValue(trigger.ID, out var old) || !_provider.ArePropertiesEqual(trigger, old))
                        {
                            // A trigger not scheduled now (e.g. Lytec not answering) is not kept, so the next read tries it again.
                            if (!_provider.ScheduleCalendarJob(trigger, Data.PracticeInfo, Data.Logger)) current.Remove(trigger.ID);
                        }
                    }
                    // Replaced only after the whole loop succeeds; an exception partway through
                    // leaves the previous map, so the next pass compares against it again.
                    _scheduled = current;
                }
                catch (Exception ex)
                {
                    // The error is logged and swallowed, so the timer keeps running and the next
                    // tick tries again.
                    Data.Logger?.Debug(ex, Data.PracticeInfo.PracticeDatabaseName);
                }
            }
        }

        public void Stop()
        {
            lock (_lock)
            {
                // After Stop the timer is null, so a later CreateTimerThenSchedule starts a new
                // one.
                _timer?.Stop();
                _timer?.Dispose();
                _timer = null;
                DeleteJobs();
            }
        }

        /// <summary>
        /// Callers hold _lock. The group name has the same form as the one GetJobKey and
        /// ScheduleDailyRepeatingJob use, so this removes every job of that group from
        /// Data.Scheduler, blocking until Quartz finishes.
        /// </summary>
        private void DeleteJobs()
        {
            var group = $"{Data.PracticeInfo.PracticeListID}_{Data.PracticeInfo.PracticeID}";
            var keys = Data.Scheduler.GetJobKeys(GroupMatcher<JobKey>.GroupEquals(group)).Result;
            Data.Scheduler.DeleteJobs(keys.ToList()).Wait();
            _scheduled = new Dictionary<int, ISchedulerTrigger>();
        }
    }

    /// <summary>
    /// Keeps at most one scheduler for each practice list ID, practice ID and use type; creating
    /// one for a key that is already present stops and replaces the old one.
    /// </summary>
    public class CalendarJobSchedulerCollection
    {
        private readonly List<CalendarJobScheduler> _schedulers = new List<CalendarJobScheduler>();

        public static CalendarJobSchedulerCollection Instance { get; } = new CalendarJobSchedulerCollection();

        public CalendarJobScheduler CreateCalendarJobScheduler(SchedulerData data, ScheduleUseType useType, ICalendarJobSchedulerProvider provider)
        {
            // A null data, PracticeInfo or provider returns null and leaves the list unchanged.
            if (data?.PracticeInfo == null || provider == null) return null;
            lock (_schedulers)
            {
                // The older scheduler for the same key is stopped first, so its jobs are deleted.
                // The new scheduler does nothing until the caller calls CreateTimerThenSchedule.
                RemoveWhere(x => Same(x, data.PracticeInfo, useType));
                var scheduler = new CalendarJobScheduler(data, useType, provider);
                _schedulers.Add(scheduler);
                return scheduler;
            }
        }

        public CalendarJobScheduler GetCalendarJobScheduler(ServicePracticeInfo practiceInfo, ScheduleUseType useType)
        {
            lock (_schedulers)
            {
                return _schedulers.FirstOrDefault(x => Same(x, practiceInfo, useType));
            }
        }

        public void RemoveCalendarJobSchedulers(ServicePracticeInfo practiceInfo, ScheduleUseType useType)
        {
            RemoveWhere(x => Same(x, practiceInfo, useType));
        }

        /// <summary>
        /// Removes the schedulers of every practice in the list that have this use type.
        /// </summary>
        public void RemoveCalendarJobSchedulers(Guid practiceListID, ScheduleUseType useType)
        {
            RemoveWhere(x => x.UseType == useType && x.Data.PracticeInfo.PracticeListID == practiceListID);
        }

        private static bool Same(CalendarJobScheduler x, ServicePracticeInfo info, ScheduleUseType useType)
        {
            return x.UseType == useType && x.Data.PracticeInfo.PracticeListID == info.PracticeListID && x.Data.PracticeInfo.PracticeID == info.PracticeID;
        }

        /// <summary>
        /// The matches are copied with ToList before any are removed, so the list is not changed
        /// while it is being enumerated. lock is re-entrant, so callers that already hold
        /// _schedulers can call this.
        /// </summary>
        private void RemoveWhere(Func<CalendarJobScheduler, bool> match)
        {
            lock (_schedulers)
            {
                foreach (var scheduler in _schedulers.Where(match).ToList())
                {
                    scheduler.Stop();
                    _schedulers.Remove(scheduler);
                }
            }
        }
    }
}
