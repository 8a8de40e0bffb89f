/*
 * Makes sure the shared database exists and is usable. CreateShareDatabaseIfNotExist first checks
 * for the database and its UpdateSetting and License tables; if they are missing, it creates the
 * database through a master connection, with files in the directory of the practice list database,
 * then runs the numbered SQL scripts embedded in this assembly against it. Every connection string
 * is derived from the practice list connection with only the catalog changed. Both paths end with
 * a test connection whose result is returned.
 */
namespace WinApp.DataAccess.ShareEntities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.IO;
    using DataHelpers;
    using Connection;
using UICommon;
using WinApp.DataAccess;

    public static class ShareDatabaseInitializer
    {
        /// <summary>
        /// CanConnectToSharedDatabase
        /// </summary>
        /// <returns></returns>
        static bool CanConnectToSharedDatabase()
        {
            // Tests the shared database with select 1 and returns false instead of throwing on
            // failure.
            string connString = ShareDbContext.GetConnectionString();
            IDbConnectionExtFactory dbConnectionExtFactory = L.Get<IDbConnectionExtFactory>();
            IDbConnectionExt dbConnectionExt = dbConnectionExtFactory.CreateDbConnectionExt(connString);
            return dbConnectionExt.TestConnection(false);
        }

        /// <summary>
        /// CreateShareDatabaseIfNotExist
        /// </summary>
        /// <returns></returns>
        public static bool CreateShareDatabaseIfNotExist()
        {
            //check 
            if (ExistDatabaseAndTables(PracticeDBHelper.GetPracticeListConnectionString()))
            {
                return CanConnectToSharedDatabase();
            }

            IDBHelper dbHelper = L.Get<IDBHelper>();
            // The statement is guarded by IF NOT EXISTS, so a database that exists but lacks the
            // tables is not recreated; only the scripts run against it.
            dbHelper.ExecuteNonQuery(GetMasterConnectionString(), GetCreateShareDatabaseSql());
            //Execute Scripts
            ScriptExecutor.ExecuteScripts();
            // The result reflects only whether the shared database accepts a connection; script
            // errors were already passed to ExceptionHelper.HandleCatched.
            return CanConnectToSharedDatabase();
        }

        /// <summary>
        /// Same server and credentials as the practice list connection with the catalog switched to
        /// master, so CREATE DATABASE can run before the shared database exists.
        /// </summary>
        static string GetMasterConnectionString()
        {
            IDbConnectionExtFactory dbConnectionExtFactory = L.Get<IDbConnectionExtFactory>();
            IDbConnectionExt dbConnectionExt = dbConnectionExtFactory.CreateDbConnectionExt(PracticeDBHelper.GetPracticeListConnectionString());
            dbConnectionExt.DatabaseName = "master";
            return dbConnectionExt.DbConnectionString;
        }

        static string GetDatabaseFileDirectory()
        {
            IDbConnectionExtFactory dbConnectionExtFactory = L.Get<IDbConnectionExtFactory>();
            IDbConnectionExt dbConnectionExt = dbConnectionExtFactory.CreateDbConnectionExt(PracticeDBHelper.GetPracticeListConnectionString());
            // Looks up a physical file of the practice list database; quotes in its name are
            // doubled, so a'b becomes a''b and the literal stays intact.
            string getPathSql = "SELECT TOP 1 physical_name FROM sys.master_files WHERE  Db_name(database_id) = '" + (dbConnectionExt.DatabaseName ?? string.Empty).Replace("'", "''") + "' ";
            IDBHelper dbHelper = L.Get<IDBHelper>();
            string dataSqlPath = dbHelper.ExecuteScalar(GetMasterConnectionString(), getPathSql)?.ToString();
            if (string.IsNullOrWhiteSpace(dataSqlPath))
            {
                return string.Empty;
            }
            return Path.GetDirectoryName(dataSqlPath);
        }

        static string GetCreateShareDatabaseSql()
        {
            TimeSpan dayTs = DateTime.Now - new DateTime(2019, 11, 1);
            // Whole hours since a fixed reference time followed by the minutes part: 100 hours and
            // 5 minutes give 1005, so databases created at different times get different file
            // names.
            string dateString = ((int)dayTs.TotalHours).ToString() + dayTs.Minutes.ToString();
            string databaseFileDirectory = GetDatabaseFileDirectory().Replace("'", "''");
            return @"IF NOT EXISTS (SELECT 1 FROM   sysdatabases WHERE  NAME = 'BelneTorShare') 
                        CREATE DATABASE BelneTorShare ON  PRIMARY 
                         (Name='BelneTorShare',  FILENAME = N'" + databaseFileDirectory + "\\ShareBelneTor_" + dateString + @".mdf'   )
                        LOG ON 
                        (Name='BelneTorShare_log',  FILENAME = N'" + databaseFileDirectory + "\\ShareBelneTor_" + dateString + @".ldf')";
        }


        static bool ExistDatabaseAndTables(string practiceListConnectionString)
        {
            IDBHelper dbHelper = L.Get<IDBHelper>();
            // The extra SELECT 1 keeps SUM from returning NULL: both tables present give 1 + 1 + 1
            // = 3, and only License gives 2.
            const string getTablesSql = @"SELECT SUM(cnt)
                        FROM   (SELECT 1 AS cnt
                                FROM   sys.tables
                                WHERE  [name] = 'UpdateSetting'
                                UNION ALL
                                SELECT 1
                                FROM   sys.tables
                                WHERE  [name] = 'License' UNION ALL SELECT 1 /**handle DBNull**/) AS temp ";
            // The && runs the table query only after the database is found, because its connection
            // string names that database.
            return dbHelper.ExistDatabase(practiceListConnectionString, ShareDbContext.BelneTorShare) &&
                (int)dbHelper.ExecuteScalar(ShareDbContext.GetConnectionString(),
                    getTablesSql) == 3;
        }

        /// <summary>
        /// for Execute Scripts
        /// </summary>
        static class ScriptExecutor
        {
            public static void ExecuteScripts()
            {
                Dictionary<int, string> scripts = GetSQLScripts();
                // The try spans the whole loop, so the first failing script stops the ones after
                // it.
                try
                {
                    foreach (string sqlString in scripts.Select(x => x.Value))
                    {
                        IDBHelper dbHelper = L.Get<IDBHelper>();
                        dbHelper.ExecuteScriptWithGo(ShareDbContext.GetConnectionString(), sqlString);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHelper.HandleCatched(ex);
                }
            }

            static Dictionary<int, string> GetSQLScripts()
            {
                var sqlscipts = new Dictionary<int, string>();
                var da = typeof(ShareDatabaseInitializer).Assembly;
                foreach (var res in da.GetManifestResourceNames())
                {
                    Regex scriptRegex = new Regex(@"ShareDatabase\.\d+\.sql");
                    if (scriptRegex.IsMatch(res))
                    {
                        using (Stream stream = da.GetManifestResourceStream(res))
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                // Two resources with the same number make Add throw
                                // ArgumentException.
                                sqlscipts.Add(GetVersion(res), reader.ReadToEnd());
                            }
                        }
                    }
                }
                // Rebuilt by inserting entries in ascending version order, which ExecuteScripts
                // relies on to run scripts from lowest to highest number.
                sqlscipts = sqlscipts.OrderBy(key => key.Key).ToDictionary(keyItem => keyItem.Key, valueItem => valueItem.Value);
                return sqlscipts;
            }

            static int GetVersion(string fileName)
            {
                // Takes the second-to-last dot-separated segment: X.ShareDatabase.12.sql reversed
                // is sql, 12, ShareDatabase, X, so the version is 12.
                string version = fileName.Split('.').Reverse().ToList()[1];
                return NumericHelper.GetInt(version);
            }
        }
    }
}
