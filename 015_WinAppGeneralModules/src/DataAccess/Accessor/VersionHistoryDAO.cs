/*
 * Stores and reads the database version in a VersionHistory table. The table is created on demand
 * before every read and write, so a database that lacks it still works. The current version is the
 * VersionNo of the row with the highest ID. Each overload without a connection string passes
 * ConfigHelper.ConnString to the overload that takes one.
 */
using System;
using System.Linq;
using WinApp.DataAccess.Connection;
using System.Data.SqlClient;
using System.Text;
using WinApp.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    public class VersionHistoryDAO : IVersionHistoryDAO
    {
        public string GetLatestVersion(string connectionString)
        {
            // Sends the create-if-missing script and the SELECT as one batch, joined by ";". The
            // CREATE returns no rows, so the reader's first result is the SELECT.
            StringBuilder sqlSB = new StringBuilder(GetSql_CreateVersionHistoryIfNotExists());
            sqlSB.Append(";");
            sqlSB.Append("SELECT TOP 1 VersionNO FROM VersionHistory ORDER BY ID DESC");
            using (SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(connectionString))
            {
                sqlConnection.Open();
                using (SqlDataReader sqlReader = DBHelper.ExecuteReader(sqlConnection, sqlSB.ToString()))
                {
                    if (sqlReader.Read())
                    {
                        return sqlReader["VersionNO"]?.ToString();
                    }
                }
            }
            return "0.0.0.0";
        }
        public string GetLatestVersion()
        {
            return GetLatestVersion(ConfigHelper.ConnString);
        }

        public static void Add(string connectionString, string dbVer)
        {
            GMDataContext dc = new GMDataContext(connectionString);
            // Creates the table first so that the insert below succeeds on a database that does
            // not have it yet.
            string sql = GetSql_CreateVersionHistoryIfNotExists();
            dc.ExecuteCommand(sql);

            VersionHistory vh = new VersionHistory();
            vh.VersionNo = dbVer;
            // UpdatedDate uses the local time of the machine running this code.
            vh.UpdatedDate = System.DateTime.Now;
            dc.VersionHistories.InsertOnSubmit(vh);
            dc.SubmitChanges();
        }
        public static void Add(string dbVer)
        {
            Add(ConfigHelper.ConnString, dbVer);
        }

        private static string GetSql_CreateVersionHistoryIfNotExists()
        {
            // VersionNo is varchar(20), so version strings longer than 20 characters do not fit.
            // ID is an identity column, which gives later inserts higher IDs.
            return @"IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[VersionHistory]') AND type in (N'U'))
                CREATE TABLE [dbo].[VersionHistory](
	                [ID] [int] IDENTITY(1,1) NOT NULL,
	                [VersionNo] [varchar](20) NOT NULL,
	                [UpdatedDate] [datetime] NOT NULL,
                 CONSTRAINT [PK_VersionHistory] PRIMARY KEY CLUSTERED 
                (
	                [ID] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                ) ON [PRIMARY]
                ";
        }
    }
}
