/*
 * Reads and writes ScheduleStatus rows through a data-context wrapper. Before each write it sets
 * the wrapper's MainAuditedTable to describe the insert, update or removal for the Doddle audit
 * layer. Reads return the first match or an unexecuted query, and writes submit immediately. The
 * shared Instance exists for SaveOrUpdate, the only instance member, which goes through BaseDAO's
 * Audit helper instead of MainAuditedTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.Objects;
using WinApp.DataHelpers;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    public class ScheduleStatusDAO : BaseDAO
    {
        #region Save
        public void SaveOrUpdate(IGMDataContextWrapper dc)
        {
            // BaseDAO's Audit step runs on the same wrapper before the submit, while the changes
            // are still pending.
            Audit<ScheduleStatus>(dc);
            dc.SubmitChanges();
            return;
        }
        #endregion

        #region GetSingle
        public static ScheduleStatus GetSingle(IGMDataContextWrapper dc, int id)
        {
            ScheduleStatus entity = dc.ScheduleStatuses.FirstOrDefault(r => r.ID == id);
            return entity;
        }
        #endregion

        #region List
        public static IQueryable<ScheduleStatus> GetList(IGMDataContextWrapper dc)
        {
            IQueryable<ScheduleStatus> list = dc.ScheduleStatuses;
            return list;
        }
        #endregion

        #region Update
        public static int Update(IGMDataContextWrapper dc, ScheduleStatus entity)
        {
            // Null entities or IDs of zero or less return -1. The entity is not attached here, so
            // its changes must already be tracked by dc.
            if (entity == null || entity.ID <= 0)
            {
                return -1;
            }
            MainAuditedTable mainAuditedTableForUpdate = new MainAuditedTable
            {
                TableType = typeof(ScheduleStatus),
                Action = AuditAction.Update,
                Entity = entity
            };
            dc.MainAuditedTable = mainAuditedTableForUpdate;
            dc.SubmitChanges();
            return entity.ID;
        }
        #endregion

        #region DeleteSingle
        /// <summary>
        /// Takes the concrete wrapper because it queries and submits through the inner
        /// GMDataContext; an unknown ID is a no-op.
        /// </summary>
        public static void Delete(GMDataContextWrapper dc, int id)
        {
            ScheduleStatus entity = dc.GMDataContext.ScheduleStatus.FirstOrDefault(r => r.ID == id);
            if (entity == null)
            {
                return;
            }
            MainAuditedTable mainAuditedTableForDelete = new MainAuditedTable
            {
                TableType = typeof(ScheduleStatus),
                Action = AuditAction.Remove,
                Entity = entity
            };
            dc.MainAuditedTable = mainAuditedTableForDelete;
            dc.GMDataContext.ScheduleStatus.DeleteOnSubmit(entity);
            dc.GMDataContext.SubmitChanges();
            return;
        }
        #endregion

        #region Add
        public static void Add(IGMDataContextWrapper dc, ScheduleStatus entity)
        {
            MainAuditedTable mainAuditedTableForInsert = new MainAuditedTable
            {
                TableType = typeof(ScheduleStatus),
                Action = AuditAction.Insert,
                Entity = entity
            };
            dc.MainAuditedTable = mainAuditedTableForInsert;
            dc.InsertOnSubmit(entity);
            dc.SubmitChanges();
            return;
        }
        #endregion

        #region GetSingleByWhiteSpaceInsensitiveName
        public static ScheduleStatus GetSingleByWhiteSpaceInsensitiveName(IGMDataContextWrapper dc, string value)
        {
            // The input goes through RemoveWhiteSpace; a null input gives a null v, and a blank
            // result returns null without querying.
            var v = value?.RemoveWhiteSpace();

            if (StringHelper.IsBlank(v))
                return null;

            // Stored names only lose spaces and are then trimmed, so a stored "In Progress"
            // compares as "InProgress".
            ScheduleStatus entity = dc.ScheduleStatuses.FirstOrDefault(r => r.Name != null && r.Name.Replace(" ", string.Empty).Trim() == v);

            return entity;
        }
        #endregion


        #region Constructor
        /// <summary>
        /// Shared instance for calling SaveOrUpdate; every other member is static.
        /// </summary>
        public readonly static ScheduleStatusDAO Instance = new ScheduleStatusDAO();
        #endregion
    }
}
