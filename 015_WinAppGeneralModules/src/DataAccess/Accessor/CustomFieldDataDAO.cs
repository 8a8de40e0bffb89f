/*
 * Reads, deletes and saves custom field values (CustomFieldData rows), keyed by entity type,
 * entity, tab, field and row, through a data context wrapper. Some query methods return lists.
 * Others return unexecuted IQueryable filters, which the entity-specific overloads narrow further.
 * Deletes and inserts are queued on the caller's context and reach the store only when
 * SubmitChanges runs. DeleteRows is the exception: it opens and submits its own context.
 * DeleteSaveOrUpdate loads the stored non-default rows for an entity, queues deletion of those the
 * calculator marks, then hands the current items to SaveOrUpdate to be inserted or mapped onto
 * loaded rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinApp.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    public static class CustomFieldDataDAO
    {
        #region single

        /// <summary>
        /// Returns only non-default rows of one entity and entity type, materialized immediately.
        /// </summary>
        public static IList<CustomFieldData> GetList(IGMDataContextWrapper dc, int entityID, int customEntityTypeID)
        {
            var q = from d in dc.CustomFieldDatas
                    where d.EntityID == entityID
                    && d.IsDefault == false
                    && d.EntityTypeID == customEntityTypeID
                    select d;

            return q.ToList();
        }

        public static IList<CustomFieldData> GetList(IGMDataContextWrapper dc, int[] entityIDs, int customEntityTypeID)
        {
            // A null array is rejected up front instead of failing inside the query.
            if (entityIDs == null) throw new ArgumentNullException("entityIDs");

            // Rows with a null EntityID are excluded before Contains is tested.
            var q = from d in dc.CustomFieldDatas
                    where d.EntityID.HasValue && entityIDs.Contains(d.EntityID.Value)
                    && d.IsDefault == false
                    && d.EntityTypeID == customEntityTypeID
                    select d;

            return q.ToList();
        }

        /// <summary>
        /// The join drops values whose tab field is inactive. The query is returned unexecuted so
        /// callers can add filters.
        /// </summary>
        public static IQueryable<CustomFieldData> GetList(IGMDataContextWrapper dc, int entityTypeID, int tabID, bool isDefault)
        {
            var q = from data in dc.CustomFieldDatas
                    join field in dc.CustomTabFields
                    on data.FieldID equals field.ID
                    where data.EntityTypeID == entityTypeID
                    && data.TabID == tabID
                    && data.IsDefault == isDefault
                    && field.Inactive == false
                    select data;
            return q;
        }

        /// <summary>
        /// Applies the same filters to the vCustomFieldData view, where Inactive is read from the
        /// view itself.
        /// </summary>
        public static IQueryable<vCustomFieldData> GetvCustomFieldDatas(IGMDataContextWrapper dc, int entityTypeID, int tabID, bool isDefault)
        {
            var q = from data in dc.GetEntities<vCustomFieldData>()
                    where data.EntityTypeID == entityTypeID
                    && data.TabID == tabID
                    && data.IsDefault == isDefault
                    && data.Inactive == false
                    select data;
            return q;
        }

        public static IQueryable<vCustomFieldData> GetvCustomFieldDatas(IGMDataContextWrapper dc, int entityTypeID, int entityID, int tabID)
        {
            // Fixes isDefault to false, then narrows to one entity.
            var q = from e in CustomFieldDataDAO.GetvCustomFieldDatas(dc, entityTypeID, tabID, false)
                    where e.EntityID == entityID
                    select e;
            return q;
        }

        public static IQueryable<CustomFieldData> GetList(IGMDataContextWrapper dc, int entityTypeID, int entityID, int tabID)
        {
            return from e in CustomFieldDataDAO.GetList(dc, entityTypeID, tabID, false)
                   where e.EntityID == entityID
                   select e;
        }

        /// <summary>
        /// Returns null when nothing matches. Neither RowID nor IsDefault is filtered, so a grid
        /// field yields just the first matching row.
        /// </summary>
        public static CustomFieldData GetSingleGeneral(IGMDataContextWrapper dc, int entityTypeID, int entityID, int fieldID)
        {
            return dc.CustomFieldDatas.FirstOrDefault(d => d.EntityTypeID == entityTypeID && d.EntityID == entityID && d.FieldID == fieldID);
        }

        public static CustomFieldData GetSingleGrid(IGMDataContextWrapper dc, int entityTypeID, int entityID, int fieldID, int rowID)
        {
            return dc.CustomFieldDatas.FirstOrDefault(d =>
                                         d.EntityTypeID == entityTypeID
                                         && d.EntityID == entityID
                                         && d.FieldID == fieldID
                                         && d.RowID == rowID);
        }

        #region Multiple values handling

        /// <summary>
        /// Works on a fresh context and submits it, independent of any context the caller holds.
        /// </summary>
        public static void DeleteRows(int entityType, int entityID, int tabID, IList<int> rowIDsToBeDeleted)
        {
            GMDataContextWrapper dc = new GMDataContextWrapper(new GMDataContext(true));
            // Loads all non-default, active-field rows of the tab for this entity once, then
            // deletes by row from that in-memory list.
            var datas = CustomFieldDataDAO.GetList(dc, entityType, entityID, tabID).ToList();

            foreach (var rowID in rowIDsToBeDeleted)
            {
                // Queues every loaded value in the row. Removing them next stops a repeated row ID
                // from queuing the same entities twice; its second pass matches nothing.
                dc.GMDataContext.CustomFieldDatas.DeleteAllOnSubmit(datas.Where(d => d.RowID == rowID));
                datas.RemoveAll(d => d.RowID == rowID);
            }

            dc.SubmitChanges();
        }


        #endregion

        public static IList<CustomFieldData> DeleteWithoutSubmit(IGMDataContextWrapper dc, int entityTypeID, int entityID)
        {
            // Targets non-default rows.
            return DeleteWithoutSubmit(dc, entityTypeID, entityID, false);
        }

        public static IList<CustomFieldData> DeleteWithoutSubmit(IGMDataContextWrapper dc, int entityTypeID, int entityID, bool isDefault)
        {
            // The list is materialized and returned, so callers still hold the rows queued for
            // deletion.
            var datas = (from cfd in dc.CustomFieldDatas
                         where
                         cfd.EntityTypeID == entityTypeID &&
                         cfd.EntityID == entityID &&
                         cfd.IsDefault == isDefault
                         select cfd).ToList();

            dc.DeleteAllOnSubmit(datas.AsQueryable());

            return datas;
        }

        #endregion

        #region query

        public static CustomFieldData GetSingleByID(IGMDataContextWrapper dc, int id)
        {
            return dc.CustomFieldDatas.FirstOrDefault(d => d.ID == id);
        }

        /// <summary>
        /// Loads every value whose field has the given data type, then compares in memory.
        /// </summary>
        public static bool HasAttached(IGMDataContextWrapper dc, int dataTypeID, string data)
        {
            if (data == null) return false;
            var q = from left in dc.CustomFieldDatas
                    join right in dc.CustomTabFields
                    on left.FieldID equals right.ID
                    where right.DataTypeID == dataTypeID
                    select new { DataTypeID = right.DataTypeID, Data = left.Data };
            var r = q.ToList();
            // The comparison trims both sides and ignores case under the current culture, and a
            // null stored value counts as empty. For example, " ABC " matches "abc".
            return r.Any(c => data.Trim().Equals((c.Data ?? "").Trim(), StringComparison.CurrentCultureIgnoreCase));
        }
        #endregion

        public static PersistedCustomFieldData DeleteSaveOrUpdate(IGMDataContextWrapper dc,
                                                                  IList<CustomFieldData> currentDatas,
                                                                  int entityTypeID,
                                                                  int entityID)
        {
            // Submits by default.
            return DeleteSaveOrUpdate(dc, currentDatas, entityTypeID, entityID, true);
        }

        public static PersistedCustomFieldData DeleteSaveOrUpdate(IGMDataContextWrapper dc,
                                                                  IList<CustomFieldData> currentDatas,
                                                                  int entityTypeID,
                                                                  int entityID, bool submit)
        {
            #region previous

            // Only non-default rows of this entity are candidates for deletion.
            var previous = CustomFieldDataDAO.GetList(dc, entityID, entityTypeID);
            #endregion
            var cal = new SequenceCalculator<int>(previous.Select(x => x.ID).ToList(),
                                                 currentDatas.Select(x => x.ID).ToList());
            // Deletes the previous rows whose IDs appear in the calculator's ToBeDeletedSequence.
            var deletedQuery = previous.Where(x => cal.ToBeDeletedSequence.Contains(x.ID)).AsQueryable();
            if (deletedQuery.Any())
            {
                dc.DeleteAllOnSubmit(deletedQuery);
            }

            // The deletes are queued before SaveOrUpdate runs, so its submit commits them together
            // with the inserts and updates.
            return new PersistedCustomFieldData(SaveOrUpdate(dc, currentDatas, entityID, submit), deletedQuery.ToList());
        }

        /// <summary>
        /// Each current item is mapped onto a new or loaded entity, and its EntityID is set. New
        /// entities are inserted and the tracked entities are returned.
        /// </summary>
        public static List<CustomFieldData> SaveOrUpdate(IGMDataContextWrapper dc, IList<CustomFieldData> currentDatas, int entityID, bool submit)
        {
            //  get mapped collection
            var list = new List<CustomFieldData>();
            foreach (var d in currentDatas)
            {
                var tpersited = GetMappedToBePersistedCustomFieldData(dc, d);

                tpersited.EntityID = entityID;
                if(tpersited.ID==0)
                {
                    dc.InsertOnSubmit(tpersited);
                    // Submitting right after each insert lets the store assign the ID that is
                    // copied back below. Without submit, new rows keep ID 0.
                    if (submit)
                    {
                        dc.SubmitChanges();
                    }
                }
                // Writing the ID back to the caller's item means a later save updates that row
                // instead of inserting it again.
                d.ID = tpersited.ID;
                list.Add(tpersited);
            }
            // This final submit commits changes to loaded rows and any deletes already queued.
            if (submit == true)
            {
                dc.SubmitChanges();
            }
            return list;
        }

        private static CustomFieldData GetMappedToBePersistedCustomFieldData(IGMDataContextWrapper dc, CustomFieldData source)
        {
            CustomFieldData customFieldData = null;
            // An ID of zero or less marks a new row. Any other ID is loaded from the context, and
            // source.Map is then applied to that entity.
            if (source.ID <= 0)
                customFieldData = new CustomFieldData();
            else
            {
                customFieldData = CustomFieldDataDAO.GetSingleByID(dc, source.ID);
            }
            source.Map(customFieldData);
            return customFieldData;
        }
    }
}
