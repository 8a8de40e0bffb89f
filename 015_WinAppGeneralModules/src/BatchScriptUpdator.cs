/*
 * Applies database upgrade scripts from a folder, running only those whose file-name version is
 * greater than the latest version recorded in the database, in ascending version order.
 * ApplyDBUpdate reads the recorded version, collects and sorts the matching files, and refuses to
 * run while online users are listed. It then opens a fresh connection per file, hands the file to
 * the subclass's ExecuteFile and records that file's version once it has run. A failure stops the
 * loop at that file and reports its name in the result, so later files are not run and versions
 * already recorded stay recorded. The public ExecuteFile overload runs one file on its own
 * connection without recording any version.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinApp.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;
using WinApp.UpdateUtil;

namespace WinApp.GeneralModules
{
    /// <summary>
    /// Executes Sql scripts.
    /// </summary>
    public abstract class BatchScriptUpdator : IBatchScriptUpdator
    {
        protected abstract void ExecuteFile(SqlConnection conn, string filePath);

        public ScriptResult ApplyDBUpdate(Form frm, ScriptCallback callback,ScriptData scriptData)
        {
            var foundFiles = GetGreaterSQLScriptFiles(new VersionHistoryDAO().GetLatestVersion(scriptData.ConnectionString), scriptData.ScriptDir);
            // Having no newer script counts as success, and this is checked before the
            // online-users check, so logged-in users only block the update when there is something
            // to run.
            if(foundFiles.Count == 0) return new ScriptResult(true,string.Empty);
            if (scriptData?.OnlineUsers?.Count > 0)
            {
                var msg = string.Format("You can not update {0} while users are logged in. The following users will need to log out before running updates: {1}", Application.ProductName, string.Join(",", scriptData?.OnlineUsers.ToArray()));
                Messager.ShowWarning(frm, msg, "Update Failed");
                return new ScriptResult(false,string.Empty);
            }
            if (frm != null)
            {
                frm.Cursor = Cursors.WaitCursor;
            }
            string CurrentFileName = string.Empty;
            try
            {
                foreach (var file in foundFiles)
                {
                    if (File.Exists(file))
                    {
                        if (callback != null && callback.Executing != null)
                            callback.Executing(string.Format("Executing sql script: {0}", Path.GetFileName(file)));

                        CurrentFileName = file;//cache current file to log error message 
                        using (var connection = new SqlConnection(scriptData.ConnectionString))
                        {
                            connection.Open();
                            ExecuteFile(connection, file);
                            // The version is added only after the file executed without throwing,
                            // so the next lookup starts after the last file that completed.
                            VersionHistoryDAO.Add(scriptData.ConnectionString, GetVersionFromFileName(file));
                        }
                    }
                }
            }
            catch(FileNotFoundException)
            {
                // A missing file propagates to the caller instead of becoming a failed
                // ScriptResult; the finally block still runs first.
                throw;
            }
            catch (Exception ex)
            {
                ExceptionHelper.HandleCatched(ex); 
                // Reports the name of the file being processed when the error happened, or an
                // empty name if no existing file had been reached yet.
                return new ScriptResult(false,Path.GetFileName(CurrentFileName));
            }
            finally
            {
                // The Executed callback and the cursor reset run on success, on a failed result
                // and on a rethrow alike.
                if (callback != null && callback.Executed != null)
                    callback.Executed();
                if (frm != null)
                {
                    frm.Cursor = Cursors.Default;
                }
            }
            return new ScriptResult(true,string.Empty);
        
        }


        public  void ExecuteFile(string connectionString, string filePath)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                ExecuteFile(connection, filePath);
            }
        }

        protected static List<string> GetGreaterSQLScriptFiles(string ver, string scriptDir)
        {
            string sqlPath = App.GetFileOrDirFullPath(scriptDir);
            if (!Directory.Exists(sqlPath))
            {
                try
                {
                    // A failure to create the folder is swallowed; Directory.GetFiles below then
                    // throws if the folder still does not exist.
                    Directory.CreateDirectory(sqlPath);
                }
                catch { }
            }
            string[] files = Directory.GetFiles(sqlPath);
            var grtSQLFiles = new List<string>();
            foreach (string file in files)
            {
                // Case-insensitive match on the double extension, so other files in the folder are
                // ignored.
                if (file.EndsWith(".sql.txt", true, CultureInfo.CurrentCulture))
                {
                    var verInFile = GetVersionFromFileName(file);

                    if (VersionComparer.IsRightVersionGreater(ver, verInFile))
                    {
                        grtSQLFiles.Add(file);
                    }
                }
            }

            // A file name that System.Version cannot parse throws here and fails the whole lookup.
            grtSQLFiles = grtSQLFiles.OrderBy(x => new Version(GetVersionFromFileName(x))).ToList();
            return grtSQLFiles;
        }


        private static string GetVersionFromFileName(string filePath)
        {
            // Strips two extensions: 1.3.0.0.sql.txt becomes 1.3.0.0.sql, then 1.3.0.0.
            return Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(filePath));

        }

    }
}
