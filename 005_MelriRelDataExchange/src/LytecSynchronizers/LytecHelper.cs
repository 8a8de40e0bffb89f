/*
 * Reads changed Lytec records one page at a time and maintains the Lytec_IDModified staging rows
 * that list which records to read. GetLytecDataSinceLastSynced first pages the entity IDs stored
 * under a session ID in the practice database, then selects those records from Lytec.
 * CopyIDModifiedToLocal delegates filling the staging rows to a DAO, and DeleteLocalIDModified
 * removes them. ExecuteDDL runs the practice DDL script, and GetTop1LytecDataTable fetches a
 * sample table from Lytec.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MelriRel.BussinessManager.LytecSyncs;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.LytecSyncs;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.LytecEntities;
using WinApp.DataAccess;
using WinApp.DataHelpers;
using WinApp.UICommon;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    public class LytecHelper : ILytecHelper
    {
        public SelectSqlDataTable GetLytecDataSinceLastSynced(LytecSqlStringBuilder builder, LytecPageInfo pageInfo, Guid sessionID)
        {
            IList<string> entityIDList = new List<string>();
            // Entity types without a modified-date column page the IDs through LINQ. The others
            // use SQL built by IDModifiedSqlBuilder.
            if (StringHelper.IsBlank(builder.EntityType.LytecModifiedDateColumn))
            {
                using (var dc = L.Get<IDataContextWrapperFactory>().Create(builder.PracticeConnectionString))
                {
                    // Ordering by ID keeps pages stable. For example, PageIndex 2 with PageSize
                    // 100 skips 200 rows and takes the next 100.
                    var idList = dc.LytecIDModifieds.Where(a => a.SessionID == sessionID).OrderBy(a => a.ID).Skip(pageInfo.PageIndex * pageInfo.PageSize).Take(pageInfo.PageSize).Select(a => new { a.LytecEntityID, a.ID });
                    entityIDList = idList.ToList().Select(x => x.LytecEntityID).ToList();
                }
            }
            else
            {
                var sql = IDModifiedSqlBuilder.BuildPagingSql(sessionID, pageInfo.PageIndex, pageInfo.PageSize);
                var table = L.Get<IDBHelper>().Query<LytecDataTable>(builder.PracticeConnectionString, sql.Sql, sql.Parameters.ToArray());
                // Once the row-number column is removed, the entity ID is read from column 0.
                table.RemoveRowNumberColumn();
                entityIDList = table.Rows.OfType<DataRow>().Select(x => x[0].ToString()).ToList();
            }

            // An empty page returns empty SQL and an empty table instead of querying Lytec.
            if (entityIDList.Count > 0)
            {
                var sql = builder.BuildLytecSelectSql(entityIDList);
                // This query goes to the Lytec connection; the ID paging above used the practice
                // connection.
                var externalData = L.Get<IDBHelper>().Query<LytecDataTable>(builder.LytecConnectionString, sql);
                return new SelectSqlDataTable(sql, externalData);
            }
            return new SelectSqlDataTable(string.Empty, new LytecDataTable());
        }

        public LytecDataTable GetTop1LytecDataTable(LytecSqlStringBuilder builder)
        {
            return L.Get<IDBHelper>().Query<LytecDataTable>(builder.LytecConnectionString, builder.GetTop1Sql());
        }

        public void ExecuteDDL(LytecConnectionConfig connectionConfig)
        {
            using (var sqlConn = new SqlConnection(connectionConfig.PracticeConnectionString))
            {
                sqlConn.Open();
                var sqlCommand = new SqlCommand(LytecEntityMgr.GetPracticeDDL(), sqlConn);
                sqlCommand.ExecuteNonQuery();
            }
        }

        public void DeleteLocalIDModified(LytecSqlStringBuilder sqlStringBuilder, Guid sessionID)
        {
            using (var sqlConn = new SqlConnection(sqlStringBuilder.PracticeConnectionString))
            {
                sqlConn.Open();
                // The second statement also removes staging rows of any session whose CreatedDate
                // is more than 10 days before the server's current time.
                string sql = @"DELETE FROM [Lytec_IDModified] WHERE  SessionID= @sessionID;DELETE FROM Lytec_IDModified WHERE [CreatedDate]<DATEADD(day,-10,GETDATE());";
                var sqlCommand = new SqlCommand(sql, sqlConn);
                sqlCommand.Parameters.AddWithValue("@sessionID", sessionID);
                sqlCommand.ExecuteNonQuery();
            }
        }

        public int CopyIDModifiedToLocal(LytecSqlStringBuilder sqlStringBuilder, Guid sessionID, LytecEntityType type, string existsWhere)
        {
            // Returns the count reported by the DAO call.
            return LytecEntityDAO.CopyToLocalAndDeleteUselessRecord(sqlStringBuilder, sessionID, existsWhere);
        }
    }
}
