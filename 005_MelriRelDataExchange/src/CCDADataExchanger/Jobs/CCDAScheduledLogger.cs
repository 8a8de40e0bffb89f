/*
 * Writes CCDA export log lines through a dedicated log4net repository and prefixes each line with
 * the practice database name. The nested helper's static constructor loads the repository config
 * and obtains the logger the first time the helper is used. LogPath calls the empty Nop method
 * first so that setup has run before it searches for the rolling file appender. Every write goes
 * through one lock.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

using log4net.Appender;

using MelriRel.DataAccess.SchedulerJob;
using MelriRel.DataControls;

namespace MelriRel.DataExchange.CCDADataExchanger.Jobs
{
    public class CCDAScheduledLogger : ICCDAScheduledLogger
    {
        public CCDAScheduledLogger()
        {
        }

        public string LogPath
        {
            get
            {
                CCDAExportingLog4NetHelper.Nop();
                // Returns the file of the first rolling file appender in the CCDA repository, or
                // null when that repository has none.
                return log4net.LogManager.GetAllRepositories()
                    .Where(x => x.Name == CCDAExportingLog4NetHelper.Repository)
                    .SelectMany(x => x.GetAppenders())
                    .OfType<RollingFileAppender>()
                    .ToList()
                    .FirstOrDefault()
                    ?.File;
            }
        }

        public void Debug(string msg, string practiceDatabaseName = null)
        {
            // Null messages are dropped without logging anything.
            if (msg != null)
            {
                CCDAExportingLog4NetHelper.Debug(FormatLineNew(msg, practiceDatabaseName));
            }
        }

        public void Debug(Exception ex, string practiceDatabaseName = null)
        {
            if (ex != null)
            {
                CCDAExportingLog4NetHelper.Debug(FormatLineNew(ex.Message, practiceDatabaseName));
                // The message and the stack trace go out as two separate lines, and each gets the
                // database prefix.
                CCDAExportingLog4NetHelper.Debug(FormatLineNew(ex.StackTrace, practiceDatabaseName));
            }
        }

        private string FormatLineNew(string text, string practiceDatabaseName)
        {
            var newText = new StringBuilder();

            // Example: database "db1" and text "done" give " db1  done"; a null name leaves only
            // the leading space before the text.
            newText.Append($" {practiceDatabaseName}");
            newText.Append($"  {text}");
            return newText.ToString();
        }

        internal static class CCDAExportingLog4NetHelper
        {
            public const string Repository = "CCDA";
            public static readonly log4net.ILog _logger = null;
            private const string LogFileName = "log.log";
            private const string CCDAExportingLogs = "CCDAExportingLogs";
            private static readonly object _lockFile = new object();

            static CCDAExportingLog4NetHelper()
            {
                Log4NetHelper.LoadConfigure(Repository, typeof(CCDAExportingLog4NetHelper), "CCDAScheduledExportingLog4Net.config", subFolderName: CCDAExportingLogs, fileName: LogFileName, appenderName: "RollingFileAppender");

                _logger = log4net.LogManager.GetLogger(Repository, "ccda");
            }

            /// <summary>
            /// Calling this does nothing except trigger the static constructor, which configures
            /// the repository.
            /// </summary>
            public static void Nop()
            {
            }

            public static void Debug(string message)
            {
                // Serialises writes so jobs running in parallel don't interleave their calls to
                // the logger.
                lock (_lockFile)
                {
                    // The null-conditional skips the write when no logger was obtained.
                    _logger?.Debug(message);
                }
            }
        }
    }
}
