namespace WinApp.DataAccess.Connection
{
    using System.Configuration;
    using System.Linq;
    using System.Data.SqlClient;
    using UICommon;
    using System.Web.Configuration;

    /// <summary>
    /// ConfigHelper
    /// </summary>
    public static class ConfigHelper
    {
        /// <summary>
        /// When true, the getter never loads from the config file and returns only a value that was
        /// assigned.
        /// </summary>
        public static bool AllMultiConnection = false;

        private static string _connString;

        /// <summary>
        /// The first connection string entry of the configuration file itself, or else the first
        /// inherited one (from machine.config when the file has no &lt;clear/&gt;).
        /// </summary>
        public static ConnectionStringSettings GetFirstConnectionString(Configuration config)
        {
            var entries = config.ConnectionStrings.ConnectionStrings;
            return entries.Cast<ConnectionStringSettings>().FirstOrDefault(c => c.ElementInformation.IsPresent) ?? entries[0];
        }

        public static string ConnString
        {
            get
            {
                // The value is cached after the first load; a null result is looked up again on
                // the next read.
                if (!AllMultiConnection && _connString == null)
                {
                    Configuration cfa = null;
                    try
                    {
                        cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    }
                    catch
                    {
                        cfa = WebConfigurationManager.OpenWebConfiguration("~");
                    }
                    // Only the first connection string entry of the file itself is used, or else the
                    // first inherited one. With no entries, the getter returns null.
                    if (cfa.ConnectionStrings.ConnectionStrings.Count > 0)
                    {
                        var settings = GetFirstConnectionString(cfa);
                        // The connect timeout is forced to 5 seconds, overriding any value in the
                        // file.
                        _connString = new SqlConnectionStringBuilder { ConnectionString = settings.ConnectionString, ConnectTimeout = 5 }.ConnectionString;
                    }
                }
                return _connString;
            }
            // An assigned value is also normalised and gets a 5-second timeout.
            set { _connString = new SqlConnectionStringBuilder { ConnectionString = value, ConnectTimeout = 5 }.ConnectionString; }
        }


        /// <summary>
        /// GetAppSetting
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetAppSetting(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// SaveAppSetting
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SaveAppSetting(string key, string value)
        {
            if (string.IsNullOrEmpty(key))
                return;
            var con = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Remove before Add, because Add on an existing key would append to its value rather
            // than replace it.
            if (con.AppSettings.Settings.AllKeys.Any(k => k == key))
                con.AppSettings.Settings.Remove(key);
            con.AppSettings.Settings.Add(key, value);

            // RefreshSection makes the next AppSettings read pick up the saved value instead of
            // the cached one.
            con.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
