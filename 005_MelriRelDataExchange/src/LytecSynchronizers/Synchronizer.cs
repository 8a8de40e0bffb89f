/*
 * Copies one external table into local entities, page by page. Synchronize wraps SynchronizeCore
 * in start and completion callbacks and then runs the OnComplete hook. The core validates columns,
 * stages the changed external IDs under a fresh Guid and reads pages. For each page it first
 * strips invalid and duplicate rows in a separate data context, then inserts or updates entities,
 * writes ID links and saves the table filter inside one transaction scope. Subclasses supply the
 * mapping through the abstract members and can override the virtual hooks. The staged IDs are
 * deleted in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using MelriRel.BussinessManager.LytecSyncs;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.LytecEntities;
using WinApp;
using WinApp.DataAccess;
using WinApp.DataHelpers;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    /// <summary>
    /// The new() constraint lets rows with no linked entity get a fresh instance; the ID from
    /// IIDEntity is what GetInsideEntities matches against the links.
    /// </summary>
    public abstract class Synchronizer<TInside> : ISynchronizer where TInside : class, IIDEntity, new()
    {
        private readonly SynchronizerData _synchronizerData;
        internal abstract LytecEntityType EntityType { get; }
        /// <summary>
        /// AdminGroupIDs from this cache are passed to every Add and Update.
        /// </summary>
        protected readonly LytecGlobalCache _globalCache;

        protected abstract void DetachEntityRelationship(TInside insideEntity);

        protected abstract void Add(IDataContextWrapper dc, TInside entity, IReadOnlyList<int> adminGroupIDs,
            string lytecPKID, LytecLocalCache localCache);

        protected abstract void Update(IDataContextWrapper dc, TInside entity, IReadOnlyList<int> adminGroupIDs);
        protected abstract void CopyProperties(DcDataRow dcRow, TInside internalEntity, LytecLocalCache localCache);

        protected Synchronizer(SynchronizerData synchronizerData)
        {
            _synchronizerData = synchronizerData;
            _globalCache = synchronizerData.GlobalCache;
        }

        public virtual IList<Type> GetDependencies()
        {
            return new List<Type>();
        }

        /// <summary>
        /// OnComplete also runs after the early returns for a bad schema or an empty table, but not
        /// when SynchronizeCore throws.
        /// </summary>
        public LytecRecordCount Synchronize(LytecCallback callback, bool sleepPerBatch)
        {
            callback?.TriggerTableBeforeStarting(new LytecTableBeforeStartingData(EntityType, _synchronizerData.PracticeDatabase));
            var result =  SynchronizeCore(callback, _synchronizerData.ConnectionConfig.PracticeConnectionString);
            callback?.TriggerTableComplete(new LytecTableCompletedData(result, EntityType, _synchronizerData.PracticeDatabase));
            OnComplete(_synchronizerData.ConnectionConfig.PracticeConnectionString);
            return result;
        }

        private LytecRecordCount SynchronizeCore(LytecCallback callback, string practiceConnectionString)
        {
            var selectSql = new LytecSqlStringBuilder(_synchronizerData.ConnectionConfig, EntityType, _synchronizerData.LastSyncDateTimes);
            var modelStateDictionary = new LytecValidator<TInside>(this, _globalCache, _synchronizerData.LytecHelper, selectSql).ValidateColumns();
            // A fatal schema error stops the table before anything is staged, returning 0 of 0;
            // the try block has not been entered, so there is nothing to delete.
            if (modelStateDictionary.FatalErrorCount > 0)
            {
                callback?.TriggerInvalidTableSchema(new LytecInvalidTableSchemaData(EntityType, modelStateDictionary, _synchronizerData.PracticeDatabase));
                return new LytecRecordCount(0, 0);
            }

            // This Guid tags the staged ID rows of this run, so the finally block deletes only
            // them.
            var idmodifiedIdentityID = Guid.NewGuid();

            try
            {
                // Captured once, so every batch saves the run's start time as the filter, not the
                // time the batch finished.
                var syncDate = DateTime.Now;

                var totalRecordCount = _synchronizerData.LytecHelper.CopyIDModifiedToLocal(selectSql, idmodifiedIdentityID, EntityType, _synchronizerData.SelectSqlWithWhere);
                var pageInfo = new LytecPageInfo(totalRecordCount, EntityType);

                callback?.TriggerTableStarted(new LytecTableStartedData(totalRecordCount, EntityType, _synchronizerData.PracticeDatabase));

                do
                {
                    Thread.Sleep(200);
                    // Only the first pass can see zero here; without this check the do-while body
                    // would run once even for an empty table.
                    if (totalRecordCount == 0)
                    {
                        callback?.TriggerIDModifiedCopiedEmpty(new IDModifiedCopiedEmptyData(EntityType, _synchronizerData.PracticeDatabase));
                        return new LytecRecordCount(totalRecordCount, pageInfo.SyncedRecordCount);
                    }

                    var lytecData = _synchronizerData.LytecHelper.GetLytecDataSinceLastSynced(selectSql, pageInfo, idmodifiedIdentityID);
                    // An empty page ends the loop early even when ProcessedCount is still below
                    // the total.
                    if (lytecData.DataTable.Rows.Count == 0)
                    {
                        callback?.TriggerTableLastBatch(new LytecTableLastBatchData(totalRecordCount, EntityType, _synchronizerData.PracticeDatabase));
                        return new LytecRecordCount(totalRecordCount, pageInfo.SyncedRecordCount);
                    }

                    // The count grows by the fetched rows before invalid ones are removed, so
                    // removed rows still advance the loop; for 250 rows read as 100, 100 and 50,
                    // the loop stops at 250.
                    pageInfo.IncrementProcessedCount(lytecData.DataTable.Rows.Count);

                    // This runs outside the transaction scope below, in its own data context, and
                    // it removes rows from lytecData.DataTable before the entities are built.
                    var removedRowCount = RemoveInvalidDataRowInSeparateDataContext(practiceConnectionString, lytecData.DataTable, totalRecordCount, callback);
                    TransactionHelper.ExecuteTransactionScope(() =>
                    {
                        using (var dc = L.Get<IDataContextWrapperFactory>().Create(practiceConnectionString, false))
                        {
                            var localCache = CreateLytecLocalCache(dc, lytecData.DataTable);

                            var insideEntityWrappers = CreateInsideEntityWrappers(dc, lytecData.DataTable, localCache);
                            SaveBatchEntities(dc, insideEntityWrappers, pageInfo, callback, removedRowCount, localCache);

                            // The filter is saved in the same transaction as the batch's entities,
                            // so both commit or roll back together.
                            LytecDatabaseSettingMgr.SaveOrUpdateTableFilter(dc, EntityType, syncDate);    
                        }
                    });
                    // The hook runs after the transaction completes; the page index only advances
                    // afterwards.
                    OnEachBatchComplete(practiceConnectionString);
                    pageInfo.IncrementPageIndex();
                } while (pageInfo.ProcessedCount < totalRecordCount);

                callback?.TriggerTableLastBatch(new LytecTableLastBatchData(totalRecordCount, EntityType, _synchronizerData.PracticeDatabase));
                return new LytecRecordCount(totalRecordCount, pageInfo.SyncedRecordCount);
            }
            finally
            {
                // Runs on every exit once the try block is entered, including the early returns
                // and exceptions.
                _synchronizerData.LytecHelper.DeleteLocalIDModified(selectSql, idmodifiedIdentityID);
            }
        }

        protected virtual void OnEachBatchComplete(string practiceConnectionString)
        {
        }

        protected virtual void OnComplete(string practiceConnectionString)
        {
        }

        /// <summary>
        /// Existing entities for the whole page are loaded in one call; each remaining row then
        /// yields one wrapper, in row order.
        /// </summary>
        internal IList<InsideEntityWrapper<TInside>> CreateInsideEntityWrappers(IDataContextWrapper dc,
            LytecDataTable externalData,
            LytecLocalCache localCache)
        {
            var wrappers = new List<InsideEntityWrapper<TInside>>();
            var insideEntities = GetInsideEntities(dc, externalData.GetPKIDs(EntityType));

            for (var i = 0; i < externalData.DataTable.Rows.Count; i++)
            {
                var externalRow = externalData[i];
                var wrapper = Create(dc, externalRow, insideEntities, localCache);
                wrappers.Add(wrapper);
            }

            CopyRefedEntityProperties(dc, wrappers);

            return wrappers;
        }

        private InsideEntityWrapper<TInside> Create(IDataContextWrapper dc, LytecDataRow externalRow, IList<InsideEntity<TInside>> entities, LytecLocalCache localCache)
        {
            var lytecPKID = externalRow.GetPKID(EntityType);
            InsideEntityWrapper<TInside> wrapper;
            var dcRow = new DcDataRow(dc, externalRow, new ModelStateDictionary());

            // Rows with no link, or whose linked entity was not loaded, fall through to a new
            // entity and an Insert action.
            var entity = entities.FirstOrDefault(x => x.LytecEntityID == lytecPKID)?.Inside ?? null;
            if (entity != null)
            {
                wrapper = new InsideEntityWrapper<TInside>(entity, lytecPKID, LytecChangeAction.Update, externalRow);
            }
            else
            {
                entity = new TInside();
                wrapper = new InsideEntityWrapper<TInside>(entity, lytecPKID, LytecChangeAction.Insert, externalRow);
            }

            CopyProperties(dcRow, entity, localCache);

            return wrapper;
        }

        /// <summary>
        /// The validation pass passes the linked entity here, so a linked row is validated as an
        /// update of that record.
        /// </summary>
        internal InsideEntityWrapper<TInside> CreateInsideEntityWrapper(DcDataRow dcRow, LytecLocalCache localCache, TInside insideEntity = null)
        {
            var action = insideEntity == null ? LytecChangeAction.Insert : LytecChangeAction.Update;
            insideEntity = insideEntity ?? new TInside();

            CopyProperties(dcRow, insideEntity, localCache);
            return new InsideEntityWrapper<TInside>(insideEntity, dcRow.DataRow.GetPKID(EntityType), action, dcRow.DataRow);
        }

        internal int SaveBatchEntities(IDataContextWrapper dc, IList<InsideEntityWrapper<TInside>> insideEntityWrappers,
            LytecPageInfo pageInfo,
            LytecCallback callback,
            int removedRowCount,
            LytecLocalCache localCache)
        {
            var syncedCount = 0;

            for (var i = 0; i < insideEntityWrappers.Count; i++)
            {
                // Progress counts this batch's removed rows plus earlier pages; with 3 removed,
                // PageSize 100, PageIndex 1 and i 0, it reports 104.
                var processedCount = removedRowCount + pageInfo.PageSize * pageInfo.PageIndex + i + 1;
                var insideLytecEntity = insideEntityWrappers[i];
                if (insideLytecEntity.Action == LytecChangeAction.Insert)
                {
                    Insert(dc, insideLytecEntity, localCache);
                }
                else if (insideLytecEntity.Action == LytecChangeAction.Update)
                {
                    Update(dc, insideLytecEntity);
                }

                // Every wrapper is counted, whatever its action.
                syncedCount++;
                callback?.TriggerRecordComplete(new LytecRecordCompletedData(processedCount, pageInfo.LytecTotalCount, EntityType, _synchronizerData.PracticeDatabase));
            }

            // The first submit gives newly inserted entities their IDs, which GetInsideID reads
            // below so the link rows can refer to them.
            dc.SubmitChanges();

            foreach (var wrapper in insideEntityWrappers)
            {
                wrapper.EntityID = wrapper.GetInsideID();
            }

            var sql = BuildWritingToDrFirstChangedEntitySql(insideEntityWrappers);
            LytecEntityMgr.ManageLytecEntity(dc,  insideEntityWrappers, sql, EntityType);

            // A second submit saves the link records written by ManageLytecEntity.
            dc.SubmitChanges();

            pageInfo.IncrementSyncedRecordCount(syncedCount);

            return syncedCount;
        }

        private void Update(IDataContextWrapper dc, InsideEntityWrapper<TInside> insideEntityWrapper)
        {
            Update(dc, insideEntityWrapper.Entity, _synchronizerData.GlobalCache.AdminGroupIDs);
        }

        private void Insert(IDataContextWrapper dc, InsideEntityWrapper<TInside> insideLytecEntity, LytecLocalCache localCache)
        {
            Add(dc, insideLytecEntity.Entity, _synchronizerData.GlobalCache.AdminGroupIDs, insideLytecEntity.LytecEntityID, localCache);
        }

        /// <summary>
        /// The default cache is empty; subclasses can override this to preload lookup data for a
        /// page.
        /// </summary>
        protected internal virtual LytecLocalCache CreateLytecLocalCache(IDataContextWrapper dc, LytecDataTable externalData)
        {
            return new LytecLocalCache();
        }

        protected virtual void CopyRefedEntityProperties(IDataContextWrapper dc,
            IList<InsideEntityWrapper<TInside>> insideLytecEntities)
        {
        }

        protected virtual string BuildWritingToDrFirstChangedEntitySql(IList<InsideEntityWrapper<TInside>> insideLytecEntities)
        {
            return string.Empty;
        }

        /// <summary>
        /// ID 0 fails the ID &gt; 0 test in RemoveInvalidDataRowCore, so by default no row counts
        /// as a duplicate.
        /// </summary>
        protected virtual IDName MarkExternalRowAsDuplicate(IDataContextWrapper dc, DataRow externalDataRow)
        {
            return new IDName(0, string.Empty);
        }

        /// <summary>
        /// One entry is returned per PKID, in the order of lytecPKIDs; RemoveInvalidDataRowCore
        /// relies on that order when it indexes the result by row.
        /// </summary>
        internal virtual IList<InsideEntity<TInside>> GetInsideEntities(IDataContextWrapper dc, List<string> lytecPKIDs)
        {
            var entities = LytecEntityMgr.GetLytecEntities(dc, lytecPKIDs.ToArray(), EntityType);
            var queryData = GetInsideEntitiesCore(dc, entities.Select(x => x.EntityID).ToList(), lytecPKIDs).ToList();

            IList<InsideEntity<TInside>> list = new List<InsideEntity<TInside>>();
            foreach (var lytecPKID in lytecPKIDs)
            {
                // An unlinked PKID gets an entry with a null entity ID and a null Inside.
                var insideEntityID = entities.FirstOrDefault(x => x.LytecEntityID == lytecPKID)?.InsideEntityID;
                list.Add(new InsideEntity<TInside>(queryData.FirstOrDefault(x => x.ID == insideEntityID), lytecPKID, insideEntityID?.ToString()));
            }
            return list;
        }

        /// <summary>
        /// By default nothing is loaded, so every row becomes an insert unless a subclass overrides
        /// this.
        /// </summary>
        internal virtual IList<TInside> GetInsideEntitiesCore(IDataContextWrapper dc, List<string> insideEntityIDs, List<string> lytecPKIDs)
        {
            return new List<TInside>();
        }

        /// <summary>
        /// The returned count is the number of rows removed from this page, which SaveBatchEntities
        /// adds into its progress numbers.
        /// </summary>
        private int RemoveInvalidDataRowInSeparateDataContext(string practiceConnectionString, LytecDataTable externalData, int totalRecordCount,
            LytecCallback callback)
        {
            RemoveInvalidDataRowResult<TInside> result;
            using (var dc = L.Get<IDataContextWrapperFactory>().Create(practiceConnectionString, false))
            {
                result = RemoveInvalidDataRowCore(externalData, totalRecordCount, callback, dc);
            }

            // Duplicate wrappers carry the ID of the existing entity they matched, so they are
            // written as links instead of being inserted.
            LytecEntityMgr.InsertLytecEntity(result, practiceConnectionString, EntityType);
            return result.RemovedCount;
        }

        internal RemoveInvalidDataRowResult<TInside> RemoveInvalidDataRowCore(LytecDataTable externalData,
            int totalRecordCount, LytecCallback callback, IDataContextWrapper dc)
        {
            IList<int> invalidRows = new List<int>();
            var insideEntities = new List<InsideEntityWrapper<TInside>>();
            var localCache = CreateLytecLocalCache(dc, externalData);

            (this as IMarkDuplicateSynchronizer)?.MarkDuplicate(dc, externalData);
            // A row already linked is validated as the record it updates (so its own code is not taken as used).
            var linkedEntities = GetInsideEntities(dc, externalData.GetPKIDs(EntityType));

            // Indexes are collected from highest to lowest, and RemoveRows receives them in that
            // order.
            for (var i = externalData.DataTable.Rows.Count - 1; i >= 0; i--) //Use backward for loop so that it doesn't impact the next index
            {
                var dcRow = new DcDataRow(dc, externalData[i], new ModelStateDictionary());
                var lytecPKID = externalData[i].GetPKID(EntityType);
                // linkedEntities[i] matches row i only while no rows have been removed, which
                // holds because removal happens after the loop.
                var insideEntity = CreateInsideEntityWrapper(dcRow, localCache, linkedEntities[i].Inside);

                var modelStateDictionary = insideEntity.Validate(dc);

                if (modelStateDictionary.FatalErrorCount > 0)
                {
                    // The reported position is Rows.Count - i + 1; with 10 rows, i = 9 gives 2 and
                    // i = 0 gives 11.
                    callback?.TriggerInvalidRecord(new LytecInvalidRecordData(CreateSlimLytecTable(totalRecordCount), externalData.DataTable.Rows.Count - i + 1, lytecPKID, modelStateDictionary, _synchronizerData.PracticeDatabase));

                    invalidRows.Add(i);
                }

                // Synchronizers that mark duplicates read the result stored on the row by
                // MarkDuplicate; the others ask the MarkExternalRowAsDuplicate hook.
                IDName duplicate = null;
                if (this is IMarkDuplicateSynchronizer)
                {
                    duplicate = externalData[i].RowDuplicateInfo?.InsideEntity;
                }
                else
                {
                    duplicate = MarkExternalRowAsDuplicate(dc, externalData[i]);
                }

                // Only rows that passed validation are checked; a duplicate row is dropped from
                // the sync, but its wrapper is kept with EntityID set to the existing entity so it
                // can be linked.
                if (!invalidRows.Contains(i) && duplicate != null && duplicate.ID > 0)
                {
                    invalidRows.Add(i);

                    insideEntity.EntityID = duplicate.ID.ToString();
                    insideEntities.Add(insideEntity);

                    callback?.TriggerInvalidRecord(new LytecDuplicateNameRecordData(CreateSlimLytecTable(totalRecordCount), externalData.DataTable.Rows.Count - i + 1, lytecPKID, duplicate.Name, _synchronizerData.PracticeDatabase));
                }
            }

            externalData.RemoveRows(invalidRows);
            return new RemoveInvalidDataRowResult<TInside>(invalidRows.Count, insideEntities);
        }

        private SlimLytecTable CreateSlimLytecTable(int totalRecordCount)
        {
            return new SlimLytecTable(totalRecordCount, EntityType);
        }
    }
}
