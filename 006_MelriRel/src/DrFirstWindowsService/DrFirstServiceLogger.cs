// The DrFirst service's log: log4net repository "DrFirst", written to DrFirstServiceLogs/log.log beside the program.
using System;
using MelriRel.DataAccess.SchedulerJob;
using MelriRel.DataExchange;
using MelriRel.DataExchange.CCDADataExchanger.Jobs;

namespace MelriRel.DrFirstWindowsService
{
    public class DrFirstServiceLogger : IBelneTorLogger
    {
        /// <summary>
        /// One lock for all instances, so concurrent writes reach the shared log one at a time.
        /// </summary>
        private static readonly object s_lock = new object();
        private static readonly log4net.ILog s_log;

        static DrFirstServiceLogger()
        {
            // The static constructor runs once before first use, configuring the "DrFirst"
            // repository before the "drfirst" logger is taken from it.
            Log4NetHelper.LoadConfigure("DrFirst", typeof(CCDAScheduledLogger), "CCDAScheduledExportingLog4Net.config", "DrFirstServiceLogs", "log.log", "RollingFileAppender");
            s_log = log4net.LogManager.GetLogger("DrFirst", "drfirst");
        }

        public void Debug(string msg, string practiceDatabaseName = null)
        {
            if (msg == null) return;
            // Each entry is a space, the practice database name (nothing when null), two spaces,
            // then the message.
            lock (s_lock) s_log.Debug($" {practiceDatabaseName}  {msg}");
        }

        public void Debug(Exception ex, string practiceDatabaseName = null)
        {
            if (ex == null) return;
            // Message first, then stack trace; Debug(string) drops the stack trace when it is
            // null.
            Debug(ex.Message, practiceDatabaseName);
            Debug(ex.StackTrace, practiceDatabaseName);
        }
    }
}
