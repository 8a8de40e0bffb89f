// The Lytec sync's log: log4net repository "Lytec", written to LytecSyncLogs/log.log beside the program.
using System;
using MelriRel.DataAccess.SchedulerJob;
using MelriRel.DataExchange.CCDADataExchanger.Jobs;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    /// <summary>
    /// Lytec marker over IBelneTorLogger; it adds no members of its own.
    /// </summary>
    public interface ILytecLogger : IBelneTorLogger { }

    public class LytecLogger : ILytecLogger
    {
        /// <summary>
        /// Serializes writes from concurrent threads to the one shared log.
        /// </summary>
        private static readonly object s_lock = new object();
        private static readonly log4net.ILog s_log;

        static LytecLogger()
        {
            // Runs once, before first use: the "Lytec" repository must be configured before
            // GetLogger takes the "lytec" logger from it.
            Log4NetHelper.LoadConfigure("Lytec", typeof(CCDAScheduledLogger), "CCDAScheduledExportingLog4Net.config", "LytecSyncLogs", "log.log", "RollingFileAppender");
            s_log = log4net.LogManager.GetLogger("Lytec", "lytec");
        }

        public void Debug(string msg, string practiceDatabaseName = null)
        {
            if (msg == null) return;
            // Logged as a space, the practice database name (blank when null), two spaces, then
            // the message.
            lock (s_lock) s_log.Debug($" {practiceDatabaseName}  {msg}");
        }

        public void Debug(Exception ex, string practiceDatabaseName = null)
        {
            if (ex == null) return;
            // Writes two entries, message then stack trace; a null stack trace is dropped by the
            // null check in Debug(string).
            Debug(ex.Message, practiceDatabaseName);
            Debug(ex.StackTrace, practiceDatabaseName);
        }
    }
}
