/*
 * Reads the logical data and log file names stored in a SQL Server backup file by running RESTORE
 * FILELISTONLY. A restore needs these names to MOVE each file to a new physical path. A null
 * result means the file list could not be read.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace WinApp.DataAccess
{
    internal class DBBackupLogicName
    {
        private DBBackupLogicName()
        {
        }

        public static DBBackupLogicName CreateInstance(SqlConnection connection, string backupFilePath)
        {
            DataSet ds = new DataSet();
            // RESTORE FILELISTONLY returns one row per file in the backup. Single quotes in the
            // path are doubled so the path stays inside the N'...' literal.
            SqlCommand cmd = new SqlCommand(string.Format("RESTORE FILELISTONLY FROM  DISK=N'{0}'", DBHelper.ReplaceSingleMarks(backupFilePath)), connection);
            SqlDataAdapter da = new SqlDataAdapter();
            da.SelectCommand = cmd;
            try
            {
                da.Fill(ds);
                if (ds.Tables.Count == 0)
                {
                    return null;
                }

                var restoreFileInfo = new DBBackupLogicName();

                // When a backup holds several files of the same Type, the last row read sets the
                // name. Rows whose Type is neither D nor L are ignored.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (row["Type"].ToString() == "D")
                    {
                        restoreFileInfo.DataLogicName = row["LogicalName"].ToString();
                    }
                    else if (row["Type"].ToString() == "L")
                    {
                        restoreFileInfo.LogLogicName = row["LogicalName"].ToString();
                    }
                }

                return restoreFileInfo;
            }
            catch (SqlException)
            {
                // A SqlException, for example from a missing or unreadable file, becomes null
                // instead of being thrown. IsValidBackupFile relies on this.
                return null;
            }
        }

        public string DataLogicName { get; private set; }

        public string LogLogicName { get; private set; }
    }
}
