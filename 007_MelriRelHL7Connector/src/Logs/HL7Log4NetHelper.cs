/*
 * Routes HL7 log entries through log4net into rolling files named after the log type, database and
 * connection. The static constructor creates one log4net repository per LoggerType from the
 * HL7Log4Net.config resource embedded in this assembly, so all three exist before any write. Each
 * write looks up a logger named by LoggerConfig and points that repository's appender named
 * fileAppender at the file path derived from the same config. Import and export writes each hold
 * their own lock across this re-pointing and the write itself.
 */
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Repository;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using WinApp;
using WinApp.DataHelpers;

namespace MelriRel.HL7Connector.Logs {
    public static class HL7Log4NetHelper {
        /// <summary>
        /// Separate locks let import and export entries be written at the same time. Two writes of
        /// the same kind are serialized, so neither re-points the appender between the other's
        /// setup and write.
        /// </summary>
        static readonly object _importlock;
        static readonly object _exportlock;

        static HL7Log4NetHelper() {
            _importlock = new object();
            _exportlock = new object();
            LoadConfiguration(LoggerType.Import);
            LoadConfiguration(LoggerType.Export);
            LoadConfiguration(LoggerType.HL7Connector);
        }

        public static void DebugImport(string message, string practiceDatabaseName, string hl7ConnectionName) {
            lock (_importlock) {
                ILog log = GetModifiedLogger(new LoggerConfig(LoggerType.Import, practiceDatabaseName, hl7ConnectionName));
                if (log == null) {
                    return;
                }
                log.Debug(message);
            }
        }
        public static void DebugExport(string message, string practiceDatabaseName, string hl7ConnectionName) {
            lock (_exportlock) {
                var log = GetModifiedLogger(new LoggerConfig(LoggerType.Export, practiceDatabaseName, hl7ConnectionName));
                if (log == null) {
                    return;
                }
                log.Debug(message);
            }
        }

        public static void DebugHL7Connector(string message) {
            var log = GetModifiedLogger(new LoggerConfig(LoggerType.HL7Connector, string.Empty, string.Empty));
            log?.Debug(message);
        }

        private static ILog GetModifiedLogger(LoggerConfig loggerConfig) {
            // The repository is chosen by the type name and the logger by LoggerName. For example,
            // Import with "db1" and "ADT" gives "Importdb1ADT".
            ILog log = LogManager.GetLogger(loggerConfig.Type.ToString(), loggerConfig.LoggerName);
            RollingFileAppender rollingFileAppender = ((ILoggerWrapper)log).Logger.Repository.GetAppenders().OfType<RollingFileAppender>().FirstOrDefault(x => x.Name == "fileAppender");
            // The appender belongs to the repository rather than to one logger, so each call
            // resets its file to the current database and connection.
            rollingFileAppender.File = loggerConfig.GetLogFilePath();
            rollingFileAppender.AppendToFile = true;
            // Files roll over at 10MB and keep up to 10 older backups. ActivateOptions applies
            // these settings and the new path.
            rollingFileAppender.MaximumFileSize = "10MB";
            rollingFileAppender.MaxSizeRollBackups = 10;
            rollingFileAppender.ActivateOptions();
            return log;
        }

        private static void LoadConfiguration(LoggerType type) {
            Assembly _assembly = typeof(HL7Log4NetHelper).Assembly;
            // The resource is found by name suffix, so the first manifest resource ending in
            // HL7Log4Net.config is used.
            string resName = _assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("HL7Log4Net.config"));
            using (var userConfigStream = _assembly.GetManifestResourceStream(resName)) {
                // The repository is named by the enum value, which GetModifiedLogger later passes
                // to LogManager.GetLogger.
                ILoggerRepository repository = LogManager.CreateRepository(type.ToString());
                log4net.Config.XmlConfigurator.Configure(repository, userConfigStream);
            }
        }
    }

    /// <summary>
    /// Describes one log destination; the same three values produce both the logger name and the
    /// file path.
    /// </summary>
    public class LoggerConfig {
        const string ImportingLogFileNamePrefix = "ImportingHL7";
        const string ExportLogFileNamePrefix = "ExportingHL7";
        const string HL7ConnectorLogFileNamePrefix = "HL7Connector";

        public LoggerType Type { get; set; }
        public string PracticeDatabaseName { get; set; }
        public string HL7ConnectionName { get; set; }

        public LoggerConfig(LoggerType type, string practiceDatabaseName, string hl7ConnectionName) {
            Type = type;
            PracticeDatabaseName = practiceDatabaseName;
            HL7ConnectionName = hl7ConnectionName;
        }
        public string LoggerName {
            get {
                return Type.ToString() + PracticeDatabaseName + HL7ConnectionName;
            }
        }
        /// <summary>
        /// Strips invalid file name characters, then appends only the non-blank parts to the
        /// prefix. Database db1 with connection ADT gives ImportingHL7_db1_ADT.log, database only
        /// gives ImportingHL7_db1.log, and both blank give ImportingHL7.log.
        /// </summary>
        public string GetLogFilePath() {
            string practiceDatabaseName =  IOHelper.RemoveInvalidFileNameChars(PracticeDatabaseName);
            string hl7ConnectionName = IOHelper.RemoveInvalidFileNameChars(HL7ConnectionName);
            var dir = ProgramDataHelper.CreateDirectoryUnderELRATIA(HL7JobLogger.HL7Logs);
            if (StringHelper.IsBlank(practiceDatabaseName) && StringHelper.IsBlank(hl7ConnectionName)) {
                return Path.Combine(dir, GetFileNamePrefix() + ".log");
            } else if (StringHelper.IsBlank(practiceDatabaseName)) {
                if (StringHelper.IsBlank(hl7ConnectionName)) {
                    return Path.Combine(dir, GetFileNamePrefix() + ".log");
                }
                var logFileName = GetFileNamePrefix() + "_" + hl7ConnectionName + ".log";
                return Path.Combine(dir, logFileName);

            } else {
                if (StringHelper.IsBlank(hl7ConnectionName)) {
                    var logFileName = GetFileNamePrefix() + "_" + practiceDatabaseName + ".log";
                    return Path.Combine(dir, logFileName);
                } else {
                    var logFileName = GetFileNamePrefix() + "_" + practiceDatabaseName + "_" + hl7ConnectionName + ".log";
                    return Path.Combine(dir, logFileName);
                }
            }
        }

        /// <summary>
        /// Any type other than Import or Export, including HL7Connector, uses the HL7Connector
        /// prefix.
        /// </summary>
        private string GetFileNamePrefix() {
            switch (Type) {
                case LoggerType.Import:
                    return ImportingLogFileNamePrefix;
                case LoggerType.Export:
                    return ExportLogFileNamePrefix;
                default:
                    return HL7ConnectorLogFileNamePrefix;
            }
        }
    }

}
