/*
 * Static helpers that manage the link rows between Lytec records and local entities.
 * InsertLytecEntity and ManageLytecEntity write link rows from prepared SQL: the first runs on a
 * practice connection string, the second on a data context. GetLytecEntityIDs and GetLytecEntities
 * read links by Lytec key and entity type. GetPracticeDDL returns the schema script, and
 * IsValidLytecDatabase checks a Lytec database for its core table.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

using WinApp.UICommon;
using WinApp.DataAccess;
using WinApp.DataHelpers;
using MelriRel.DataAccess;
using WinApp.Objects;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.LytecEntities;
using MelriRel.DataAccess.Mappers;

namespace MelriRel.BussinessManager.LytecSyncs
{
    public static class LytecEntityMgr
    {
        /// <summary>
        /// The SQL comes from the duplicate entities held in result; when it is blank nothing runs.
        /// It executes through IDBHelper rather than a data context, so it is not part of any
        /// pending SubmitChanges.
        /// </summary>
        public static void InsertLytecEntity<TInside>(RemoveInvalidDataRowResult<TInside> result, string practiceConnectionString, LytecEntityType type) where TInside : class, IIDEntity
        {
            var sqlString = result.GetInsertLytecEntitySqlForDuplicateEntities(type);
            if (!sqlString.Sql.IsBlank())
            {
                L.Get<IDBHelper>().ExecuteNonQuery(practiceConnectionString, sqlString.Sql, sqlString.Parameters.ToArray());
            }
        }

        /// <summary>
        /// Each part of the script checks the schema first: EntityID is converted to NVARCHAR(500)
        /// only when the column matches the type check, and each table is created only if it is
        /// absent, so the script can run again on a database that is already set up.
        /// </summary>
        public static string GetPracticeDDL()
        {
            return $@"declare @isEntityIDInt integer;
                set @isEntityIDInt=0;
                SELECT @isEntityIDInt=ISNULL(1,0) FROM syscolumns WHERE id=OBJECT_ID('Lytec_Entity') AND name='EntityID' AND xtype=56
                IF @isEntityIDInt=1
                 BEGIN
	                ALTER TABLE Lytec_Entity ALTER COLUMN EntityID NVARCHAR(500) NOT NULL;
                 END;" +

                 @"IF NOT EXISTS(SELECT 1 FROM sysobjects where id=OBJECT_ID('Lytec_OmittedInserted'))
                BEGIN
                CREATE TABLE [Lytec_OmittedInserted](
	                [ID] [int] IDENTITY(1,1) NOT NULL,
	                [LytecEntityID] [nvarchar](500) NOT NULL,
	                [ModifiedDate] [datetime] NOT NULL,
                    [SessionID] [uniqueidentifier] NOT NULL,
                 CONSTRAINT [PK_Lytec_OmittedInserted] PRIMARY KEY CLUSTERED 
                (
	                [ID] ASC
                )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                ) ON [PRIMARY]
                END;" +

                @"IF NOT EXISTS(SELECT 1 FROM sysobjects where id=OBJECT_ID('Lytec_LytecTableFilter'))
                BEGIN
                CREATE TABLE [Lytec_LytecTableFilter](
	                [ID] [int] IDENTITY(1,1) NOT NULL,
	                [TimeStamp] [timestamp] NOT NULL,
	                [EntityTypeID] [int] NOT NULL,
	                [FilterDate] [datetime] NULL,
	                [CreatedDate] [datetime] NOT NULL,
	                [CreatedBy] [varchar](50) NOT NULL,
	                [ModifiedDate] [datetime] NOT NULL,
	                [ModifiedBy] [varchar](50) NOT NULL,
                 CONSTRAINT [PK_Lytec_LytecTableFilter] PRIMARY KEY CLUSTERED 
                (
	                [ID] ASC
                )
                ) ON [PRIMARY]

                END
                ;";
        }

        /// <summary>
        /// Contains on the array becomes an IN filter in the query; an empty array yields an empty
        /// list. Only the local EntityID values are returned.
        /// </summary>
        public static IList<string> GetLytecEntityIDs(IDataContextWrapper dc, string[] lytectPKIDs, LytecEntityType entityType)
        {
            return dc.LytecEntities.Where(lytectEntity => lytectPKIDs.Contains(lytectEntity.LytecEntityID) && lytectEntity.EntityTypeID == entityType.ID)
                .Select(lytectEntity => lytectEntity.EntityID).ToList();
        }

        /// <summary>
        /// Same filter as GetLytecEntityIDs, but returns the whole link rows.
        /// </summary>
        public static IReadOnlyList<LytecEntity> GetLytecEntities(IDataContextWrapper dc, string[] lytectPKIDs, LytecEntityType entityType)
        {
            return dc.LytecEntities.Where(lytectEntity => lytectPKIDs.Contains(lytectEntity.LytecEntityID) && lytectEntity.EntityTypeID == entityType.ID).ToList();
        }

        /// <summary>
        /// Builds the insert SQL for the wrapped entities and appends writingToDrFirstSql after a
        /// semicolon. Both statements run in one command that shares the insert's parameters, so
        /// the extra SQL can use those parameter names: for example, "INSERT ..." and "UPDATE ..."
        /// become "INSERT ...;UPDATE ...".
        /// </summary>
        public static void ManageLytecEntity<TInside>(IDataContextWrapper dc, IList<InsideEntityWrapper<TInside>> insideLytecEntities,
            string writingToDrFirstSql, LytecEntityType type) where TInside : class, IIDEntity
        {
            var sqlString = SqlString.GetInsertSql(insideLytecEntities, type);
            var strBuilder = new StringBuilder();
            strBuilder.Append(sqlString.Sql);

            if (!writingToDrFirstSql.IsBlank())
            {
                strBuilder.Append(";");
                strBuilder.Append(writingToDrFirstSql);
            }


            // When both parts are blank, neither the command nor SubmitChanges runs; otherwise
            // SubmitChanges follows to flush changes pending on dc.
            if (!strBuilder.ToString().IsBlank())
            {
                dc.ExecuteNonQuery(strBuilder.ToString(), sqlString.Parameters.ToArray());
                dc.SubmitChanges();
            }
        }

        /// <summary>
        /// This function is using to verify whether lytec database is valid.
        /// </summary>
        /// <param name="lytecConnectionString"></param>
        public static bool IsValidLytecDatabase(string lytecConnectionString)
        {
            //Table PATIENT is treated as the core table of Lytec.
            var sql = "select name from sys.all_objects where type='U' and name='" + LytecEntityType.Patient.LytecTableNameWithoutBracket + "'";
            // True only when exactly one user table has the name of LytecEntityType.Patient; zero
            // rows means the database is treated as not Lytec.
            return L.Get<IDBHelper>().Query<System.Data.DataTable>(lytecConnectionString, sql).Rows.Count == 1;
        }
    }
}
