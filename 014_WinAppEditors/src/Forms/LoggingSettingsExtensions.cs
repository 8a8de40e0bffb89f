/*
 * Looks up three trace listener entries of a LoggingSettings by the fixed names in
 * LoggingSettingHelper and casts each one to the configuration type the logging dialog expects.
 */
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Database.Configuration;

namespace WinApp.Editors.Forms
{
    // The trace listeners that the logging setting dialog edits, found by their names.
    public static class LoggingSettingsExtensions
    {
        public static RollingFlatFileTraceListenerData GetFlatFileTraceListenerData(this LoggingSettings settings)
        {
            // The null-conditional operator makes a null settings return null instead of throwing,
            // and the as cast returns null when the named entry is of another listener type.
            return settings?.TraceListeners.Get(LoggingSettingHelper.FlatFile_TraceListener) as RollingFlatFileTraceListenerData;
        }

        public static EmailTraceListenerData GetEmailTraceListenerData(this LoggingSettings settings)
        {
            return settings?.TraceListeners.Get(LoggingSettingHelper.Email_TraceListener) as EmailTraceListenerData;
        }

        public static FormattedDatabaseTraceListenerData GetDatabaseTraceListenerData(this LoggingSettings settings)
        {
            return settings?.TraceListeners.Get(LoggingSettingHelper.Database_TraceListener) as FormattedDatabaseTraceListenerData;
        }
    }
}
