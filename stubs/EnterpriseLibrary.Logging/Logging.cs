// Stands in for Enterprise Library Logging (and Logging.Database): the loggingConfiguration section's trace listeners,
// and Logger.Write, which appends to the configured rolling flat files.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Database.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
    public enum RollFileExistsBehavior { Overwrite, Increment }
    public enum RollInterval { None, Minute, Hour, Day, Week, Month, Year, Midnight }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    public class TraceListenerData : NamedConfigurationElement
    {
        public TraceListenerData() { }
        internal TraceListenerData(XElement e) { Element = e; }
        public string Formatter { get { return Get("formatter"); } set { Set("formatter", value); } }
        protected void SetTypes(string listenerType, string dataType)
        {
            Set("type", listenerType);
            Set("listenerDataType", dataType);
        }

        // The element seen as the data class its listenerDataType names.
        internal static TraceListenerData From(XElement e)
        {
            var dataType = (string)e.Attribute("listenerDataType") ?? string.Empty;
            if (dataType.Contains("RollingFlatFileTraceListenerData")) return new RollingFlatFileTraceListenerData(e);
            if (dataType.Contains("EmailTraceListenerData")) return new EmailTraceListenerData(e);
            if (dataType.Contains("FormattedDatabaseTraceListenerData")) return new FormattedDatabaseTraceListenerData(e);
            return new TraceListenerData(e);
        }
    }

    public class CustomTraceListenerData : TraceListenerData { }

    public class RollingFlatFileTraceListenerData : TraceListenerData
    {
        public RollingFlatFileTraceListenerData()
        {
            SetTypes("Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners.RollingFlatFileTraceListener, Microsoft.Practices.EnterpriseLibrary.Logging",
                "Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.RollingFlatFileTraceListenerData, Microsoft.Practices.EnterpriseLibrary.Logging");
        }
        internal RollingFlatFileTraceListenerData(XElement e) { Element = e; }
        public string FileName { get { return Get("fileName"); } set { Set("fileName", value); } }
        public RollFileExistsBehavior RollFileExistsBehavior { get { return GetEnum("rollFileExistsBehavior", RollFileExistsBehavior.Overwrite); } set { Set("rollFileExistsBehavior", value); } }
        public RollInterval RollInterval { get { return GetEnum("rollInterval", RollInterval.None); } set { Set("rollInterval", value); } }
        public int RollSizeKB { get { return GetInt("rollSizeKB", 0); } set { Set("rollSizeKB", value); } }
        public string TimeStampPattern { get { return Get("timeStampPattern"); } set { Set("timeStampPattern", value); } }
    }

    public class EmailTraceListenerData : TraceListenerData
    {
        public EmailTraceListenerData()
        {
            SetTypes("Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners.EmailTraceListener, Microsoft.Practices.EnterpriseLibrary.Logging",
                "Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.EmailTraceListenerData, Microsoft.Practices.EnterpriseLibrary.Logging");
        }
        internal EmailTraceListenerData(XElement e) { Element = e; }
        public string SmtpServer { get { return Get("smtpServer"); } set { Set("smtpServer", value); } }
        public int SmtpPort { get { return GetInt("smtpPort", 25); } set { Set("smtpPort", value); } }
        public bool Authenticate { get { return GetBool("authenticate"); } set { Set("authenticate", value); } }
        public string SmtpUsername { get { return Get("userName"); } set { Set("userName", value); } }
        public string SmtpPassword { get { return Get("password"); } set { Set("password", value); } }
        public string FromAddress { get { return Get("fromAddress"); } set { Set("fromAddress", value); } }
        public string ToAddress { get { return Get("toAddress"); } set { Set("toAddress", value); } }
    }

    public class LoggingSettings : XmlConfigurationSection
    {
        public const string SectionName = "loggingConfiguration";
        protected override string SectionElementName => SectionName;

        public NameTypeConfigurationElementCollection<TraceListenerData, CustomTraceListenerData> TraceListeners
        {
            get
            {
                var child = Xml.Element("listeners");
                if (child == null) { child = new XElement("listeners"); Xml.Add(child); }
                return new NameTypeConfigurationElementCollection<TraceListenerData, CustomTraceListenerData>(child, TraceListenerData.From);
            }
        }

        // The logging settings of the selected configuration source.
        public static LoggingSettings GetLoggingSettings()
        {
            return ConfigurationSourceSection.OpenSelectedConfiguration().GetSection(SectionName) as LoggingSettings;
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Database.Configuration
{
    public class FormattedDatabaseTraceListenerData : TraceListenerData
    {
        public FormattedDatabaseTraceListenerData()
        {
            SetTypes("Microsoft.Practices.EnterpriseLibrary.Logging.Database.FormattedDatabaseTraceListener, Microsoft.Practices.EnterpriseLibrary.Logging.Database",
                "Microsoft.Practices.EnterpriseLibrary.Logging.Database.Configuration.FormattedDatabaseTraceListenerData, Microsoft.Practices.EnterpriseLibrary.Logging.Database");
        }
        internal FormattedDatabaseTraceListenerData(XElement e) { Element = e; }
        public string DatabaseInstanceName { get { return Get("databaseInstanceName"); } set { Set("databaseInstanceName", value); } }
        public string WriteLogStoredProcName { get { return Get("writeLogStoredProcName"); } set { Set("writeLogStoredProcName", value); } }
        public string AddCategoryStoredProcName { get { return Get("addCategoryStoredProcName"); } set { Set("addCategoryStoredProcName", value); } }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public static class Logger
    {
        private static readonly object Sync = new object();

        // Appends the message to every rolling flat file listener of the logging settings.
        public static void Write(object message, string category)
        {
            var settings = LoggingSettings.GetLoggingSettings();
            if (settings == null) return;
            foreach (var listener in settings.TraceListeners.OfType<RollingFlatFileTraceListenerData>())
            {
                if (string.IsNullOrEmpty(listener.FileName)) continue;
                var line = string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}{3}", DateTime.Now, category, message, Environment.NewLine);
                lock (Sync)
                {
                    var dir = Path.GetDirectoryName(Path.GetFullPath(listener.FileName));
                    if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                    File.AppendAllText(listener.FileName, line);
                }
            }
        }
    }
}
