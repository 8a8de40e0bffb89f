/*
 * Drives DBHelper against SQL Server through the master database. It builds a small source
 * database with one row, backs it up to a temp folder and restores it under a new name. It then
 * checks that the copy exists, uses the SIMPLE recovery model and still holds the row, and finally
 * expects a file that is not a backup to be refused. Each step opens its own SqlConnection from
 * the Master string.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using WinApp.DataAccess;
using WinApp.DataAccess.Connection;
using WinApp.Exceptions;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace WinApp.Tests
{
    // Runs on the SQL Server stand-in (stubs/SqlServer), which .ci/run starts.
    public class DatabaseTests
    {
        /// <summary>
        /// Rebuilt on each read from Server, which comes from the statically imported
        /// StandInDatabase. Connecting to master lets the statements create, drop and back up other
        /// databases.
        /// </summary>
        static string Master => DbConnectionExt.BuildConnectionString(Server, "master", "sa", "stand-in");

        [Fact]
        public void DBHelper_RestoresABackupUnderANewNameAndRefusesABadFile()
        {
            var folder = Path.Combine(Path.GetTempPath(), "melrirel-restore-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var backup = Path.Combine(folder, "source.bak");
            // Leftovers from an earlier run are dropped first, so neither CREATE DATABASE nor the
            // restore meets an existing name.
            DBHelper.ExecuteNonQuery(Master, "IF DB_ID('RestoreSource') IS NOT NULL DROP DATABASE RestoreSource");
            DBHelper.ExecuteNonQuery(Master, "IF DB_ID('RestoreCopy') IS NOT NULL DROP DATABASE RestoreCopy");
            DBHelper.ExecuteNonQuery(Master, "CREATE DATABASE RestoreSource");
            DBHelper.ExecuteNonQuery(Master, "USE RestoreSource CREATE TABLE dbo.Note (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Text nvarchar(50) NULL) INSERT INTO dbo.Note (Text) VALUES (N'kept')");
            // The backup path is spliced into a T-SQL string literal, so the temp folder path must
            // not contain a single quote.
            DBHelper.ExecuteNonQuery(Master, "BACKUP DATABASE RestoreSource TO DISK = N'" + backup + "'");

            DBHelper.RestoreDatabase(new SqlConnection(Master), "RestoreCopy", backup, folder, true);

            using (var conn = new SqlConnection(Master))
            {
                conn.Open();
                Assert.True(DBHelper.ExistDatabase(conn, "RestoreCopy"));
                Assert.Equal("SIMPLE", DBHelper.GetRecoveryModel(conn, "RestoreCopy"));
                Assert.Equal("kept", DBHelper.ExecuteScalar(conn, "USE RestoreCopy SELECT Text FROM dbo.Note WHERE ID = 1"));
            }
            File.WriteAllText(Path.Combine(folder, "bad.bak"), "not a backup");
            // Assert.Throws needs exactly SimpleException, not a subclass and not the underlying
            // SqlException.
            Assert.Throws<SimpleException>(() => DBHelper.RestoreDatabase(new SqlConnection(Master), "RestoreBad", Path.Combine(folder, "bad.bak"), folder, true));
        }
    }
}
