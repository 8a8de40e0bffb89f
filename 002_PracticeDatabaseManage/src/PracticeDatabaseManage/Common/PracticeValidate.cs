/*
 * Checks whether a database is already registered and reads a practice's name. CheckIfDBRegistered
 * loads the registered database entries through the main practice connection and parses each
 * entry's connection string. It compares server and database names after trimming and ignoring
 * case, and returns true at the first match. GetPracticeNameFromDB returns null on any failure.
 */
using System;
using MelriRel.BussinessManager.Configuration;
using MelriRel.DataAccess;
using WinApp.DataAccess.Connection;

namespace PracticeDatabaseManage.Common
{
    public static class PracticeValidate
    {
        public static bool CheckIfDBRegistered(string serverName, string dbName)
        {
            var infos = PracticeDBInfoMgr.GetPracticeDBInfos(Program.PracticeConnectString, false);
            foreach (var item in infos)
            {
                DbConnectionExt dbConn = new DbConnectionExt(item.UDLWithSecurityInfo);
                // For example, a server stored as "SRV01 " matches an input of "srv01".
                if (string.Compare(dbConn.ServerName.Trim(),serverName.Trim(), StringComparison.OrdinalIgnoreCase) == 0 &&
                    string.Compare(dbConn.DatabaseName.Trim(), dbName.Trim(), StringComparison.OrdinalIgnoreCase) == 0)                
                {
                    return true;
                }
            }
            return false;
        }

        public static string GetPracticeNameFromDB(string practiceConnectionString)
        {
            try
            {
                return PracticeMgr.GetName((IDataContextWrapper)new DataContextWrapper(false, practiceConnectionString));               
            }
            catch 
            {
                // Any exception is caught, so callers must treat null as "name unavailable".
                return null;
            }
        }        
    }
}
