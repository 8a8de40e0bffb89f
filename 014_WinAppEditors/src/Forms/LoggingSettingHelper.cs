/*
 * Edits the Enterprise Library logging and exception-handling configuration, which is kept in a
 * separate Log.config file. Callers open that file with GetLogConfig, change it through the Set
 * methods and write it back with Save, which also refreshes the cached sections. Each Set method
 * creates its named trace listener with defaults the first time, then overwrites only that
 * listener's target settings. SetLoggingCategory and GetLogCategory send logging exception
 * handlers to one of the File, Email or Database categories. AddLogConfigSection points an
 * executable's configuration at Log.config through a file configuration source.
 */
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using static Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ConfigurationSourceSection;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Database.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;
using WinApp.DataHelpers;

namespace WinApp.Editors.Forms {
    public static class LoggingSettingHelper {
        /// <summary>
        /// Used both as the source element's name and as SelectedSource in AddLogConfigSection; the
        /// two must match for the selected source to resolve.
        /// </summary>
        private const string FileConfigurationSource = "File Configuration Source";
        public const string FlatFile_TraceListener = "FlatFile TraceListener";
        public const string Text_Formatter = "Text Formatter";
        public const string Email_TraceListener = "Email TraceListener";
        public const string Database_TraceListener = "Database Trace Listener";
        /// <summary>
        /// Serves as the new database listener's DatabaseInstanceName and as the key of the
        /// connection string that SetDatabaseSetting adds.
        /// </summary>
        public const string LoggingConnectionString = "LoggingConnectionString";

        public const string DB_PROVIDER_NAME = "System.Data.SqlClient";

        public const string FileCategory = "File";
        public const string EmailCategory = "Email";
        public const string DatabaseCategory = "Database";

        /// <summary>
        /// Builds a new array on each read, so a caller that changes the returned array does not
        /// affect later reads.
        /// </summary>
        public static string[] Categories { 
            get {
                return new string[] { FileCategory, EmailCategory, DatabaseCategory };
            } 
        }
        public const string LogConfigFileName = "Log.config";
        
        public static void Save(Configuration config) {
            // Modified mode writes only the settings that changed.
            config.Save(ConfigurationSaveMode.Modified);
            // Refreshing makes the next ConfigurationManager read of these sections reload them
            // instead of returning cached values.
            ConfigurationManager.RefreshSection("ConnectionStrings");
            ConfigurationManager.RefreshSection("loggingConfiguration");
            ConfigurationManager.RefreshSection("appSettings");
        }

        /// <summary>
        /// Sets LogCategory on every logging handler under every policy and exception type, and
        /// leaves other handler kinds alone. If there is no exceptionHandling section, nothing
        /// changes. Edits stay in memory until Save.
        /// </summary>
        public static void SetLoggingCategory(Configuration config, string category) {
            ExceptionHandlingSettings exHandlingConfig = config.GetSection("exceptionHandling") as ExceptionHandlingSettings;
            if(exHandlingConfig != null) {
                foreach(ExceptionPolicyData policy in exHandlingConfig.ExceptionPolicies) {
                    foreach(ExceptionTypeData exceptionType in policy.ExceptionTypes) {
                        foreach(ExceptionHandlerData exceptionHandlerData in exceptionType.ExceptionHandlers) {
                            LoggingExceptionHandlerData loggingExceptionHandlerData = exceptionHandlerData as LoggingExceptionHandlerData;
                            if(loggingExceptionHandlerData != null) {
                                loggingExceptionHandlerData.LogCategory = category;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An existing listener is reused as is. Only a newly created one gets the defaults:
        /// incremented file names on collision, and a roll each week or at 2048 KB with a
        /// date-stamped name. The file name is rewritten on every call.
        /// </summary>
        public static void SetFlatFileSetting(LoggingSettings loggingSettings, string logFileNameOrPath, string flatFileSubDir) {
            RollingFlatFileTraceListenerData rollingFlatTraceListner = loggingSettings.GetFlatFileTraceListenerData();
            if(rollingFlatTraceListner == null) {
                rollingFlatTraceListner = new RollingFlatFileTraceListenerData();
                rollingFlatTraceListner.Name = LoggingSettingHelper.FlatFile_TraceListener;
                rollingFlatTraceListner.Formatter = LoggingSettingHelper.Text_Formatter;
                rollingFlatTraceListner.RollFileExistsBehavior = RollFileExistsBehavior.Increment;
                rollingFlatTraceListner.RollInterval = RollInterval.Week;
                rollingFlatTraceListner.RollSizeKB = 2048;
                rollingFlatTraceListner.TimeStampPattern = "MM-dd-yyyy";
                loggingSettings.TraceListeners.Add(rollingFlatTraceListner);
            }
            // For example, "C:\old\app.log" with sub-directory "Logs" gives app.log inside the
            // directory that CreateDirectoryUnderELRATIA("Logs") returns.
            var filePath = GetFlatFilePath(logFileNameOrPath, flatFileSubDir);
            rollingFlatTraceListner.FileName = filePath;
        }

        public static string GetFlatFilePath(string logFileNameOrPath, string flatFileSubDir) {
           // Path.GetFileName drops any directory in the input, so the log always lands in the
           // directory returned by the helper, whatever path was passed.
           return Path.Combine(ProgramDataHelper.CreateDirectoryUnderELRATIA(flatFileSubDir), Path.GetFileName(logFileNameOrPath));
        }

        public static void SetEmailSetting(LoggingSettings loggingSettings, string stmpServer, string smtpPort, bool isAuthenticated,
                                    string smtpUserName, string smtpPassword, string fromEmail, string toEmail) {
            EmailTraceListenerData emailTraceListenerData = loggingSettings.GetEmailTraceListenerData();
            if(emailTraceListenerData == null) {
                emailTraceListenerData = new EmailTraceListenerData();
                emailTraceListenerData.Name = LoggingSettingHelper.Email_TraceListener;
                emailTraceListenerData.Formatter = LoggingSettingHelper.Text_Formatter;
                loggingSettings.TraceListeners.Add(emailTraceListenerData);
            }
            emailTraceListenerData.SmtpServer = stmpServer;
            // An empty port means 25. Text that does not parse, or parses to zero or less (for
            // example "abc" or "0"), leaves the listener's current port unchanged. The initial 25
            // is overwritten by TryParse either way.
            if(string.IsNullOrEmpty(smtpPort)) {
                emailTraceListenerData.SmtpPort = 25;
            } else {
                int port = 25;
                if(int.TryParse(smtpPort, out port) && port > 0) {
                    emailTraceListenerData.SmtpPort = port;
                }
            }
            emailTraceListenerData.Authenticate = isAuthenticated;
            // Credentials are written only while authentication is on. Turning it off keeps any
            // earlier username and password in the file.
            if(isAuthenticated) {
                emailTraceListenerData.SmtpUsername = smtpUserName;
                emailTraceListenerData.SmtpPassword = smtpPassword;
            }
            emailTraceListenerData.FromAddress = fromEmail;
            emailTraceListenerData.ToAddress = toEmail;
        }

        public static void SetDatabaseSetting(Configuration config, LoggingSettings loggingSettings, string connString) {
            FormattedDatabaseTraceListenerData databaseTraceListenerData = loggingSettings.GetDatabaseTraceListenerData();
            // A newly created listener is wired to the WriteLog and AddCategory stored procedures
            // and to the LoggingConnectionString database entry.
            if(databaseTraceListenerData == null) {
                databaseTraceListenerData = new FormattedDatabaseTraceListenerData();
                databaseTraceListenerData.Name = LoggingSettingHelper.Database_TraceListener;
                databaseTraceListenerData.Formatter = LoggingSettingHelper.Text_Formatter;
                databaseTraceListenerData.WriteLogStoredProcName = "WriteLog";
                databaseTraceListenerData.AddCategoryStoredProcName = "AddCategory";
                databaseTraceListenerData.DatabaseInstanceName = LoggingSettingHelper.LoggingConnectionString;
                loggingSettings.TraceListeners.Add(databaseTraceListenerData);
            }

            // The connection string is found by the listener's instance name. If it exists, its
            // text is replaced. If not, a new SqlClient entry is added. An empty instance name
            // leaves connection strings untouched.
            if(!string.IsNullOrEmpty(databaseTraceListenerData.DatabaseInstanceName)) {
                ConnectionStringSettings connSting = config.ConnectionStrings.ConnectionStrings[databaseTraceListenerData.DatabaseInstanceName];
                if(connSting == null) {
                    connSting = new ConnectionStringSettings(LoggingSettingHelper.LoggingConnectionString, connString, LoggingSettingHelper.DB_PROVIDER_NAME);
                    config.ConnectionStrings.ConnectionStrings.Add(connSting);
                } else {
                    connSting.ConnectionString = connString;
                }
            }
        }
        /// <summary>
        /// Reads Log.config by bare file name and looks only at the first policy, its first
        /// exception type and that type's first handler. If that handler is a logging handler, its
        /// category is returned. Any missing level or other handler kind gives File. This matches
        /// SetLoggingCategory, which gives all handlers one value.
        /// </summary>
        public static string GetLogCategory() {
            Configuration config = GetLogConfig();
            ExceptionHandlingSettings settings = config.GetSection("exceptionHandling") as ExceptionHandlingSettings;
            if(settings?.ExceptionPolicies != null && settings.ExceptionPolicies.Count > 0) {
                NamedElementCollection<ExceptionTypeData> types = settings.ExceptionPolicies.Get(0).ExceptionTypes;
                if(types != null && types.Count > 0) {
                    NameTypeConfigurationElementCollection<ExceptionHandlerData, CustomHandlerData> handlers = types.Get(0).ExceptionHandlers;
                    if(handlers != null && handlers.Count > 0) {
                        LoggingExceptionHandlerData data = handlers.Get(0) as LoggingExceptionHandlerData;
                        if(data != null) {
                            return data.LogCategory;
                        }
                    }
                }
            }
            return LoggingSettingHelper.FileCategory;
        }

        /// <summary>
        /// A blank or whitespace dir uses the bare name Log.config. Otherwise the name is joined to
        /// dir, so "C:\App" gives "C:\App\Log.config". ConfigurationUserLevel.None opens that file
        /// without user-level overlays.
        /// </summary>
        public static Configuration GetLogConfig(string dir = "") {
            // Set up the external configuration file to map to.
            ExeConfigurationFileMap configFileMap = new ExeConfigurationFileMap();
            // Retrieve the configuration file.For this example
            // we will use the default local config file.
            if(string.IsNullOrWhiteSpace(dir)) {
                configFileMap.ExeConfigFilename = LogConfigFileName;
            } else {
                configFileMap.ExeConfigFilename = Path.Combine(dir, LogConfigFileName);
            }
            return ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
        }

        public static void AddLogConfigSection(string exePath) {
            Configuration config = ConfigurationManager.OpenExeConfiguration(exePath);
            // If a configuration source section is already found, nothing is written, so repeated
            // calls do not add a second section.
            ConfigurationSourceSection existingSection = ConfigurationSourceSection.GetConfigurationSourceSection();
            if(existingSection != null) {
                return;
            }
            ConfigurationSourceSection configSourceSection = new ConfigurationSourceSection();
            configSourceSection.SelectedSource = FileConfigurationSource;
            // The single source maps to Log.config and is also the selected one, so the logging
            // blocks read their settings from that file.
            configSourceSection.Sources.Add(new FileConfigurationSourceElement(FileConfigurationSource, LogConfigFileName));
            // SectionName comes from the static using of ConfigurationSourceSection.
            config.Sections.Add(SectionName, configSourceSection);
            config.Save(ConfigurationSaveMode.Modified);

            // Without the refresh, a later read in this process could still see the section as
            // absent.
            ConfigurationManager.RefreshSection(SectionName);
        }

    }
}
