/*
 * Writes service-level connector messages to the HL7Connector log through HL7Log4NetHelper. The
 * static Log and LogFileWatcher methods need no instance. The instance methods add a database
 * name, taken either from a connection string at construction or passed in on each call. The
 * public format strings carry a {0} placeholder that LogWithPlaceHolder fills with that name.
 */
using System;
using System.ComponentModel;
using System.IO;
using MelriRel.DataAccess.SchedulerJob;
using WinApp.DataAccess;
using WinApp.DataHelpers;

namespace MelriRel.HL7Connector.Logs {
    public class HL7ConnectorLogger : IHL7ConnectorLogger, IBelneTorLogger {
        public const string DeleteJobsOfIntervalSettingDoesNotExist = "The interval setting was not defined in database[{0}], all job of it will be deleted.";
        public const string NewPracticeAdded = "A new database[{0}] was added.";
        public const string DeleteJobsOfBrokenPractice = "Deleting all jobs of the database[{0}], since failing to connect to it.";
        public const string RescheduleJobsOfConnectionStringUpdatedPractice = "The database[{0}]'connectionString was updated, all jobs of the database will be rescheduled.";
        /// <summary>
        /// Stays empty when the parameterless constructor is used, so LogWithPlaceHolder then fills
        /// {0} with an empty string.
        /// </summary>
        private readonly string _databaseName = string.Empty;

        public HL7ConnectorLogger() {
        }

        public HL7ConnectorLogger(string practiceConnectionString) {
            _databaseName = DBHelper.GetDatabaseName(practiceConnectionString);
        }

        /// <summary>
        /// Logs the last segment of the watched path followed by text, and a blank path logs
        /// nothing. Any exception thrown while building the line is logged as its stack trace
        /// instead of propagating.
        /// </summary>
        public static void LogFileWatcher(FileSystemWatcher fileWatcher, string text) {
            try {
                if (fileWatcher != null && !StringHelper.IsBlank(fileWatcher.Path)) {
                    Log(Path.GetFileName(fileWatcher.Path) + text);
                }
            } catch (Exception ex) {
                Log(ex.StackTrace);
            }
        }

        public static void Log(string text) {
            LogCore(text);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private static void LogCore(string text) {
            if (text == null) {
                return;
            }
            HL7Log4NetHelper.DebugHL7Connector(text);
        }

        public void LogWithPlaceHolder(string message) {
            LogCore(String.Format(message, _databaseName));
        }

        /// <summary>
        /// Example: text "x" and name "db1" give " database : db1  x".
        /// </summary>
        private string FormatLineNew(string text, string practiceDatabaseName) {
            var sb = new System.Text.StringBuilder();
            sb.Append(" database : " + practiceDatabaseName);
            sb.Append("  " + text);
            return sb.ToString();
        }

        public void Debug(string msg, string practiceDatabaseName) {
            if (msg == null) {
                return;
            }
            LogCore(FormatLineNew(msg, practiceDatabaseName));
        }

        /// <summary>
        /// Writes two entries, the message and then the stack trace, each prefixed with the
        /// database name.
        /// </summary>
        public void Debug(Exception ex, string practiceDatabaseName) {
            if (ex == null) {
                return;
            }
            LogCore(FormatLineNew(ex.Message, practiceDatabaseName));
            LogCore(FormatLineNew(ex.StackTrace, practiceDatabaseName));
        }
    }
}
