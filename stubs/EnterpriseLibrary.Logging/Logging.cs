// Stands in for Enterprise Library Logging (and Logging.Database): the loggingConfiguration section's trace listeners,
// and Logger.Write, which writes an entry to the listeners its category's source names: a rolling flat file, a mail by
// SMTP, or a row through the WriteLog and AddCategory procedures (Logging.sql makes them).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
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
        // Writes one entry (its time, category and text) to the listener's target; config holds the connection strings.
        internal virtual void Write(System.Configuration.Configuration config, DateTime time, string category, string text) { }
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

        private static readonly object Sync = new object();

        internal override void Write(System.Configuration.Configuration config, DateTime time, string category, string text)
        {
            if (string.IsNullOrEmpty(FileName)) return;
            lock (Sync)
            {
                var dir = Path.GetDirectoryName(Path.GetFullPath(FileName));
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                // Always appends one fixed-format line to the same file, ignoring the roll size,
                // interval, file-exists behavior, timestamp pattern and formatter, whereas
                // Enterprise Library's rolling listener rolls the file over by them.
                File.AppendAllText(FileName, string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}{3}", time, category, text, Environment.NewLine));
            }
        }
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

        internal override void Write(System.Configuration.Configuration config, DateTime time, string category, string text)
        {
            using (var smtp = new SmtpClient(SmtpServer, SmtpPort))
            {
                if (Authenticate) smtp.Credentials = new NetworkCredential(SmtpUsername, SmtpPassword);
                // The subject is the bracketed category and the time, and the body is the plain
                // text; the listener's formatter and Enterprise Library's subject-line starter and
                // ender are not used.
                smtp.Send(FromAddress, ToAddress, "[" + category + "] " + time.ToString("yyyy-MM-dd HH:mm:ss"), text);
            }
        }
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

        // The listeners that the category's source (categorySources) names.
        internal IEnumerable<TraceListenerData> ListenersOf(string category)
        {
            // A category that no source names finds no listener, so its entry is dropped;
            // Enterprise Library routes such entries to its unprocessed-category special source
            // when one is configured.
            return Xml.Elements("categorySources").Elements("add").Where(c => (string)c.Attribute("name") == category).Elements("listeners").Elements("add")
                .Select(l => TraceListeners.Get((string)l.Attribute("name"))).Where(l => l != null).ToList();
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

        // WriteLog keeps the entry and gives its LogId; AddCategory files it under its category.
        internal override void Write(System.Configuration.Configuration config, DateTime time, string category, string text)
        {
            using (var conn = new SqlConnection(config.ConnectionStrings.ConnectionStrings[DatabaseInstanceName].ConnectionString))
            {
                conn.Open();
                // Only @Timestamp and @Message go to WriteLog, where Enterprise Library's listener
                // also passes event id, priority, severity, title, machine and process details and
                // the formatted message.
                var write = new SqlCommand(WriteLogStoredProcName, conn) { CommandType = CommandType.StoredProcedure };
                write.Parameters.AddWithValue("@Timestamp", time);
                write.Parameters.AddWithValue("@Message", text);
                var logId = write.Parameters.Add("@LogId", SqlDbType.Int);
                logId.Direction = ParameterDirection.Output;
                write.ExecuteNonQuery();
                var add = new SqlCommand(AddCategoryStoredProcName, conn) { CommandType = CommandType.StoredProcedure };
                add.Parameters.AddWithValue("@CategoryName", category);
                add.Parameters.AddWithValue("@LogId", logId.Value);
                add.ExecuteNonQuery();
            }
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public static class Logger
    {
        // Writes the message to each listener of its category; a listener that fails is traced and the others still
        // get the entry, so logging never throws at its caller.
        public static void Write(object message, string category)
        {
            var config = ConfigurationSourceSection.OpenSelectedConfiguration();
            var settings = config.GetSection(LoggingSettings.SectionName) as LoggingSettings;
            if (settings == null) return;
            var time = DateTime.Now;
            foreach (var listener in settings.ListenersOf(category))
            {
                // A failing listener is reported through System.Diagnostics.Trace, not through the
                // errors special source that Enterprise Library uses.
                try { listener.Write(config, time, category, Convert.ToString(message)); }
                catch (Exception e) { System.Diagnostics.Trace.TraceError("Logging to " + listener.Name + " failed: " + e.Message); }
            }
        }
    }
}
