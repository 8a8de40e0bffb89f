// The SQL of a Lytec sync: connections, reading changed keys and rows from Lytec, staging keys in Lytec_IDModified.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MelriRel.DataAccess.LytecEntities;
using MelriRel.DataAccess.Mappers;
using WinApp.DataAccess;
using WinApp.DataHelpers;
using WinApp.UICommon;

namespace MelriRel.DataAccess.LytecEntities
{
    /// <summary>
    /// Carries the practice's label and the two connection strings a sync needs.
    /// </summary>
    public class LytecConnectionConfig
    {
        public LytecConnectionConfig(string practiceDatabase, string practiceConnectionString, string lytecConnectionString)
        {
            PracticeDatabase = practiceDatabase;
            PracticeConnectionString = practiceConnectionString;
            LytecConnectionString = lytecConnectionString;
        }

        // The practice's name in the practice list, for messages.
        public string PracticeDatabase { get; }

        public string PracticeConnectionString { get; }

        // Plain text (decrypted) connection string of the Lytec database.
        public string LytecConnectionString { get; }
    }

    public class LytecSqlStringBuilder
    {
        private readonly LytecConnectionConfig _config;
        private readonly IReadOnlyList<LytecLastSyncDateTime> _lastSyncDateTimes;

        public LytecSqlStringBuilder(LytecConnectionConfig config, LytecEntityType entityType, IReadOnlyList<LytecLastSyncDateTime> lastSyncDateTimes)
        {
            _config = config;
            EntityType = entityType;
            // A null list becomes empty, so LastSyncDateTime is null and BuildModifiedIDSql then
            // reads every row.
            _lastSyncDateTimes = lastSyncDateTimes ?? new List<LytecLastSyncDateTime>();
        }

        public LytecEntityType EntityType { get; }

        public string PracticeConnectionString => _config.PracticeConnectionString;

        public string LytecConnectionString => _config.LytecConnectionString;

        /// <summary>
        /// Takes the first entry of this builder's entity type; null when there is none.
        /// </summary>
        public DateTime? LastSyncDateTime => _lastSyncDateTimes.FirstOrDefault(x => x.EntityType == EntityType)?.LastSyncDateTime;

        /// <summary>
        /// Restricts a table shared by several address types to one type; with AddressType 2 this
        /// gives "&lt;table&gt;.[Type]=2".
        /// </summary>
        private string AddressTypeWhere => EntityType.AddressType.HasValue ? EntityType.LytecTableName + ".[Type]=" + (int)EntityType.AddressType.Value : null;

        public string GetTop1Sql()
        {
            var where = AddressTypeWhere;
            // SELECT * of one row returns the table's full column set, filtered by address type
            // when one is set.
            return "SELECT TOP 1 * FROM " + EntityType.LytecTableName + (where == null ? string.Empty : " WHERE " + where);
        }

        // The Lytec rows of the given keys (quoted as N'' literals).
        public string BuildLytecSelectSql(IList<string> lytecPKIDs)
        {
            // Each key becomes an N'' literal with single quotes doubled and null treated as
            // empty, so O'Neil becomes N'O''Neil'.
            var keys = string.Join(",", lytecPKIDs.Select(x => "N'" + (x ?? string.Empty).Replace("'", "''") + "'"));
            // The key column is trimmed in SQL so that padded stored keys still match the trimmed
            // keys passed in.
            var sql = "SELECT * FROM " + EntityType.LytecTableName + " WHERE LTRIM(RTRIM(" + EntityType.LytecPKColumnWithTable + ")) IN (" + keys + ")";
            var where = AddressTypeWhere;
            return where == null ? sql : sql + " AND " + where;
        }

        // Keys (and modified dates) of Lytec rows to sync; existsWhere is a query whose first column is this type's key.
        public SqlString BuildModifiedIDSql(string existsWhere)
        {
            var modified = StringHelper.IsBlank(EntityType.LytecModifiedDateColumn) ? null : EntityType.LytecTableName + "." + EntityType.LytecModifiedDateColumn;
            // WHERE 1=1 lets each later filter be appended with AND; without a modified-date
            // column the date comes back as NULL.
            var sql = new StringBuilder("SELECT LTRIM(RTRIM(" + EntityType.LytecPKColumnWithTable + ")) AS LytecEntityID, " + (modified ?? "NULL") + " AS ModifiedDate FROM " + EntityType.LytecTableName + " WHERE 1=1");
            var parameters = new List<SqlParameter>();
            if (AddressTypeWhere != null)
            {
                sql.Append(" AND " + AddressTypeWhere);
            }
            // With existsWhere only the referred keys are read; otherwise the rows changed since the last sync
            // (every row without a modified-date column or a last sync).
            if (!StringHelper.IsBlank(existsWhere))
            {
                // The subquery is aliased d and its column is referenced by the name
                // LytecPKColumn, so existsWhere must return a column of that name.
                sql.Append(" AND " + EntityType.LytecPKColumnWithTable + " IN (SELECT d." + EntityType.LytecPKColumn + " FROM (" + existsWhere + ") d)");
            }
            else if (modified != null && LastSyncDateTime.HasValue)
            {
                // The filter uses >=, so rows modified exactly at the last sync time are read
                // again.
                sql.Append(" AND " + modified + ">=@LastSyncDateTime");
                parameters.Add(new SqlParameter("@LastSyncDateTime", LastSyncDateTime.Value));
            }
            if (modified != null)
            {
                // Rows come oldest change first.
                sql.Append(" ORDER BY " + modified);
            }
            return new SqlString(sql.ToString(), parameters.ToArray());
        }
    }

    public static class IDModifiedSqlBuilder
    {
        // One page of the session's staged keys; column 0 is the row number, column 1 the key.
        public static SqlString BuildPagingSql(Guid sessionID, int pageIndex, int pageSize)
        {
            // Rows are numbered per session by ModifiedDate, with ID breaking ties so the order is
            // stable; SQL Server sorts NULL dates first. Page k covers numbers above k*size up to
            // (k+1)*size, so pageIndex 2 with size 100 gives rows 201 to 300.
            var sql = "SELECT " + LytecDataTable.RowNumberColumn + ", LytecEntityID FROM (SELECT ROW_NUMBER() OVER (ORDER BY ModifiedDate, ID) AS " + LytecDataTable.RowNumberColumn +
                ", LytecEntityID FROM [Lytec_IDModified] WHERE SessionID=@SessionID) t WHERE " + LytecDataTable.RowNumberColumn + ">@First AND " + LytecDataTable.RowNumberColumn + "<=@Last ORDER BY " + LytecDataTable.RowNumberColumn;
            return new SqlString(sql, new SqlParameter("@SessionID", sessionID), new SqlParameter("@First", pageIndex * pageSize), new SqlParameter("@Last", (pageIndex + 1) * pageSize));
        }
    }
}

namespace MelriRel.DataAccess.Mappers
{
    public partial class SqlString
    {
        public SqlString()
        {
        }

        /// <summary>
        /// The params array lets callers pass zero or more parameters after the SQL text.
        /// </summary>
        public SqlString(string sql, params SqlParameter[] parameters)
        {
            Sql = sql;
            Parameters.AddRange(parameters);
        }
    }
}

namespace MelriRel.DataAccess.Accessor.LytecSyncs
{
    public static class LytecEntityDAO
    {
        /// <summary>
        /// Each batch uses two shared parameters plus two per row, 1002 in all, which stays under
        /// SQL Server's limit of 2100 parameters per command.
        /// </summary>
        private const int InsertBatchSize = 500;

        // Stages the keys of the changed Lytec rows under the session (each key once) and returns their number.
        public static int CopyToLocalAndDeleteUselessRecord(LytecSqlStringBuilder builder, Guid sessionID, string existsWhere)
        {
            var select = builder.BuildModifiedIDSql(existsWhere);
            var changed = L.Get<IDBHelper>().Query<DataTable>(builder.LytecConnectionString, select.Sql, select.Parameters.ToArray());
            // Rows with a null or blank key are dropped, and duplicate trimmed keys keep only
            // their first row (the earliest change when the query is ordered by modified date);
            // the grouping is case-sensitive.
            var rows = changed.Rows.Cast<DataRow>()
                .Where(r => !r.IsNull(0) && !StringHelper.IsBlank(r[0].ToString()))
                .GroupBy(r => r[0].ToString().Trim()).Select(g => g.First()).ToList();
            // One CreatedDate value is shared by every key staged in this call.
            var created = DateTime.Now;
            for (int start = 0; start < rows.Count; start += InsertBatchSize)
            {
                var sql = new StringBuilder();
                var parameters = new List<SqlParameter> { new SqlParameter("@SessionID", sessionID), new SqlParameter("@CreatedDate", created) };
                foreach (var row in rows.Skip(start).Take(InsertBatchSize))
                {
                    // Parameter names come from the list's current count, so they stay unique
                    // within a batch: the first row uses @K2 and @M2, the next @K4 and @M4.
                    int i = parameters.Count;
                    sql.Append("INSERT INTO [Lytec_IDModified](SessionID,LytecEntityID,ModifiedDate,CreatedDate) VALUES(@SessionID,@K" + i + ",@M" + i + ",@CreatedDate);");
                    parameters.Add(new SqlParameter("@K" + i, row[0].ToString().Trim()));
                    // The type is set explicitly so that a DBNull date still binds as DateTime.
                    parameters.Add(new SqlParameter("@M" + i, SqlDbType.DateTime) { Value = row.IsNull(1) ? (object)DBNull.Value : row[1] });
                }
                // Each batch is sent as its own command to the practice database.
                L.Get<IDBHelper>().ExecuteNonQuery(builder.PracticeConnectionString, sql.ToString(), parameters.ToArray());
            }
            // Returns the number of distinct keys staged, not a count of affected rows.
            return rows.Count;
        }
    }
}
