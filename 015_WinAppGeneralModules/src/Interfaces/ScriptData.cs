/*
 * Inputs for a script run, fixed at construction: connection string, script directory and an
 * optional online-user list that stays null when omitted.
 */
using System.Collections.Generic;

namespace WinApp.GeneralModules.Interfaces
{
    public class ScriptData
    {
        public string ConnectionString { get; private set; }
        public string ScriptDir { get; private set; }
        public List<string> OnlineUsers { get; private set; }

        public ScriptData(string connectionString, string scriptDir, List<string> onlineUsers = null)
        {
            ConnectionString = connectionString;
            ScriptDir = scriptDir;
            OnlineUsers = onlineUsers;
        }
    }
}
