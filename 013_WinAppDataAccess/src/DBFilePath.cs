/*
 * Chooses data (.mdf) and log (_log.ldf) file paths in a folder under a database name, so that
 * neither path names a file that already exists. Index 0 gives the plain name and a higher index n
 * is appended as a number. The constructor looks for the first index where both files are free and
 * leaves the two matching paths in DataFilePath and LogFilePath.
 */
using System.IO;

namespace WinApp.DataAccess
{
    internal class DBFilePath
    {
        private readonly string _folder;
        private readonly string _dbName;

        public DBFilePath(string folder, string dbName)
        {
            _folder = folder;
            _dbName = dbName;

            // The loop finds the first index where both the data file and the log file are free,
            // restarting both searches from the larger index until they agree. Example: db.mdf,
            // db1.mdf and db_log.ldf exist, so i=2 and j=1. Then i stays 2, and j is recomputed
            // from the new i and becomes 2 if db2_log.ldf is absent, and the loop ends.
            for (int i = GetDataFileIndex(0), j = GetLogFileIndex(0); i != j; i = GetDataFileIndex(i > j ? i : j), j = GetLogFileIndex(i > j ? i : j))
            {
            }
        }


        /// <summary>
        /// Each probe overwrites LogFilePath, so on return the property holds the path for the
        /// returned index, which is the first free log index at or above j.
        /// </summary>
        private int GetLogFileIndex(int j)
        {
            while (true)
            {
                LogFilePath = GetLogFilePath(j);
                if (File.Exists(LogFilePath))
                {
                    j++;
                }
                else
                {
                    break;
                }
            }

            return j;
        }


        /// <summary>
        /// Works like GetLogFileIndex and leaves DataFilePath set to the first free data path at or
        /// above i.
        /// </summary>
        private int GetDataFileIndex(int i)
        {
            while (true)
            {
                DataFilePath = GetDataFilePath(i);
                if (File.Exists(DataFilePath))
                {
                    i++;
                }
                else
                {
                    break;
                }
            }

            return i;
        }

        public string DataFilePath { get; private set; }

        public string LogFilePath { get; private set; }

        /// <summary>
        /// For dbName "db", index 0 gives folder\db.mdf and index 2 gives folder\db2.mdf. The log
        /// names follow the same pattern, for example db2_log.ldf.
        /// </summary>
        private string GetDataFilePath(int i)
        {
            if (i == 0)
            {
                return Path.Combine(_folder, _dbName) + ".mdf";
            }

            return Path.Combine(_folder, _dbName) + i + ".mdf";
        }

        private string GetLogFilePath(int i)
        {
            if (i == 0)
            {
                return Path.Combine(_folder, _dbName) + "_log.ldf";
            }

            return Path.Combine(_folder, _dbName) + i + "_log.ldf";
        }
    }
}
