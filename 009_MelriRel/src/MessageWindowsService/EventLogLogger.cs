// The message service's log for the practice timer: warnings in the service's event log.
using System;
using System.Diagnostics;
using MelriRel.DataAccess.SchedulerJob;

namespace MelriRel.MessageWindowsService
{
    public class EventLogLogger : IBelneTorLogger
    {
        private readonly EventLog _eventLog;

        public EventLogLogger(EventLog eventLog)
        {
            _eventLog = eventLog;
        }

        public void Debug(string msg, string practiceDatabaseName = null)
        {
            _eventLog.WriteEntry(msg, EventLogEntryType.Warning);
        }

        public void Debug(Exception ex, string practiceDatabaseName = null)
        {
            _eventLog.WriteEntry(ex.ToString(), EventLogEntryType.Warning);
        }
    }
}
