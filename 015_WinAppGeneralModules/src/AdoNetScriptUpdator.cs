/*
 * Supplies the per-file step of the batch script updater: it reads a whole script file as text and
 * passes it, with the connection already opened by the caller, to DBHelper.ExecuteScriptWithGo.
 */
using System.Data.SqlClient;
using System.IO;

using WinApp.DataAccess;

namespace WinApp.GeneralModules
{
    /// <summary>
    /// Executes Sql scripts in ADO.Net way.
    /// </summary>
    public class AdoNetScriptUpdator : BatchScriptUpdator 
    {
        protected override void ExecuteFile(SqlConnection conn, string filePath)
        {
            var CmdString = string.Empty;
            using (var sr = File.OpenRead(filePath))
            { 
                 CmdString = new StreamReader(sr).ReadToEnd();
            };
            var dbHelper = new DBHelper();
            dbHelper.ExecuteScriptWithGo(conn, CmdString);
        }
    }
}
