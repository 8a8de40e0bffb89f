// Lytec rows read for a sync: the table and rows, a row with its data context, a mapped cell value, caches and paging.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace MelriRel.DataAccess
{
    /// <summary>
    /// The cast goes through object, so the compiler accepts any class T. A data context that does
    /// not implement T throws InvalidCastException at run time rather than giving null.
    /// </summary>
    public static class DataContextWrapperCastExtensions
    {
        // The same data context seen through another of its interfaces (e.g. IGMDataContextWrapper).
        public static T CastTo<T>(this IDataContextWrapper dc) where T : class => (T)(object)dc;
    }
}

namespace MelriRel.DataAccess.LytecEntities
{
    /// <summary>
    /// The values start at 1, so a default(LytecChangeAction) of 0 is neither Insert nor Update.
    /// </summary>
    public enum LytecChangeAction
    {
        Insert = 1,
        Update = 2
    }

    // Whether a Lytec row matches a local record already (by name), and that record.
    public class RowDuplicateInfo
    {
        public RowDuplicateInfo(bool isDuplicate, IDName insideEntity)
        {
            IsDuplicate = isDuplicate;
            InsideEntity = insideEntity;
        }

        public bool IsDuplicate { get; }

        public IDName InsideEntity { get; }
    }

    /// <summary>
    /// A LytecDataTable creates rows of this type, because it overrides GetRowType and
    /// NewRowFromBuilder. The constructor is protected internal, so rows come from the table rather
    /// than from callers.
    /// </summary>
    public class LytecDataRow : DataRow
    {
        protected internal LytecDataRow(DataRowBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// Null until the caller sets it after comparing the row with local records.
        /// </summary>
        public RowDuplicateInfo RowDuplicateInfo { get; set; }

        // The row's Lytec key, trimmed; empty when the key column is missing or null.
        public string GetPKID(LytecEntityType type)
        {
            var column = type.LytecPKColumnWithoutBracket;
            // Checking Columns.Contains first keeps the indexer from throwing when the column is
            // absent, and IsNull covers DBNull. For example, a key cell " 00123 " gives "00123".
            if (!Table.Columns.Contains(column) || IsNull(column))
            {
                return string.Empty;
            }
            return this[column].ToString().Trim();
        }
    }

    public class LytecDataTable : DataTable
    {
        public const string RowNumberColumn = "RowNumber";

        /// <summary>
        /// Returns the table itself.
        /// </summary>
        public LytecDataTable DataTable => this;

        /// <summary>
        /// The cast holds because NewRowFromBuilder below makes every row of this table a
        /// LytecDataRow.
        /// </summary>
        public new LytecDataRow this[int index] => (LytecDataRow)Rows[index];

        protected override Type GetRowType() => typeof(LytecDataRow);

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new LytecDataRow(builder);

        public List<string> GetPKIDs(LytecEntityType type)
        {
            // Gives one entry per row, in row order, including empty strings for missing keys, so
            // entry i belongs to row i.
            return Rows.Cast<LytecDataRow>().Select(x => x.GetPKID(type)).ToList();
        }

        public void RemoveRows(IList<int> rowIndexes)
        {
            // Removing from the highest index down keeps the lower indexes pointing at the same
            // rows. Distinct stops a repeated index from removing a second row. For example, {1,
            // 3, 1} removes row 3 and then row 1. AcceptChanges then marks the remaining rows
            // Unchanged.
            foreach (var index in rowIndexes.Distinct().OrderByDescending(x => x))
            {
                Rows.RemoveAt(index);
            }
            AcceptChanges();
        }

        public void RemoveRowNumberColumn()
        {
            // Does nothing when the column is already gone, so a second call is harmless.
            if (Columns.Contains(RowNumberColumn))
            {
                Columns.Remove(RowNumberColumn);
            }
        }

        // The key column (and modified-date column) the type needs.
        public ModelStateDictionary ExistsPreDefinedLytecColumns(LytecEntityType type)
        {
            var result = new ModelStateDictionary();
            // The key column is looked up as given. The modified-date column is stored with
            // brackets, so they are trimmed first: "[Date Modified]" is looked up as "Date
            // Modified". A blank modified-date column is not checked.
            AddMissing(result, type.LytecPKColumnWithoutBracket, type);
            if (!StringHelper.IsBlank(type.LytecModifiedDateColumn))
            {
                AddMissing(result, type.LytecModifiedDateColumn.Trim('[', ']'), type);
            }
            return result;
        }

        // Every column mapped for this type's fields must be in the Lytec table.
        public ModelStateDictionary ExistsMappedLytecColumns(LytecGlobalCache cache, LytecEntityType type)
        {
            var result = new ModelStateDictionary();
            // Maps of other types and maps without a Lytec column are skipped. Each missing column
            // adds one error, keyed by the column name without brackets.
            foreach (var map in cache.ColumnMaps.Where(x => x.EntityTypeID == type.ID && !StringHelper.IsBlank(x.LytecColumnName)))
            {
                AddMissing(result, map.LytecColumnName.Trim('[', ']'), type);
            }
            return result;
        }

        private void AddMissing(ModelStateDictionary result, string column, LytecEntityType type)
        {
            // The message names the table as stored, brackets included, and the column without
            // them.
            if (!Columns.Contains(column))
            {
                result.AddModelError(column, "The Lytec table " + type.LytecTableName + " has no column [" + column + "].");
            }
        }
    }

    // A Lytec row with the data context its values are resolved in, and the errors found on it.
    public class DcDataRow
    {
        public DcDataRow(IDataContextWrapper dc, LytecDataRow dataRow, ModelStateDictionary modelState)
        {
            Dc = dc;
            DataRow = dataRow;
            // A null model state is replaced by an empty one, so errors can be added without a
            // null check.
            ModelState = modelState ?? new ModelStateDictionary();
        }

        public IDataContextWrapper Dc { get; }

        public LytecDataRow DataRow { get; }

        public ModelStateDictionary ModelState { get; }
    }

    // One Lytec cell value (after value mapping) handed to a converter.
    public class DcValueMapping
    {
        public DcValueMapping(IDataContextWrapper dc, object lytecValue, FieldID fieldID, LytecLocalCache localCache)
        {
            Dc = dc;
            LytecValue = lytecValue;
            FieldID = fieldID;
            LocalCache = localCache;
        }

        public IDataContextWrapper Dc { get; }

        public object LytecValue { get; }

        public FieldID FieldID { get; }

        public LytecLocalCache LocalCache { get; }

        /// <summary>
        /// Hands this cell to Utility.GetEntityCore, which treats LytecValue as the Lytec key to
        /// resolve.
        /// </summary>
        public T GetEntityCore<T>(LytecEntityType type, IQueryable<T> entities) where T : class, IIDEntity
        {
            return Utility.GetEntityCore(this, type, entities);
        }
    }

    // A local entity and the Lytec key it is linked to.
    public class InsideEntityLytecEntityID<T> where T : class
    {
        public InsideEntityLytecEntityID(T insideEntity, string lytecEntityID)
        {
            InsideEntity = insideEntity;
            LytecEntityID = lytecEntityID;
        }

        public T InsideEntity { get; }

        /// <summary>
        /// The same object as InsideEntity.
        /// </summary>
        public T RefEntity => InsideEntity;

        public string LytecEntityID { get; }
    }

    public class PatientChartID
    {
        public int PatientID { get; set; }

        public string ChartNumber { get; set; }
    }

    // Lookups loaded once per page of Lytec rows.
    public class LytecLocalCache
    {
        /// <summary>
        /// The lists are null until the caller fills them.
        /// </summary>
        public IReadOnlyList<InsideEntityLytecEntityID<Provider>> Providers { get; set; }

        public IReadOnlyList<InsideEntityLytecEntityID<InsuranceCompany>> InsuranceCompanies { get; set; }

        public IReadOnlyList<InsideEntityLytecEntityID<WinApp.GeneralModules.DataAccess.Entities.ScheduleReason>> ScheduleReasons { get; set; }

        public IReadOnlyList<InsideEntityLytecEntityID<WinApp.GeneralModules.DataAccess.Entities.ScheduleResource>> ScheduleResources { get; set; }

        public IReadOnlyList<PatientChartID> PatientChartIDs { get; set; }
    }

    public static class Utility
    {
        // "1", "-1", "true", "yes", "y" and "t" mean inactive.
        public static bool InactiveConvert(DcValueMapping value)
        {
            // Null and DBNull become empty text, which counts as active. The text is trimmed and
            // lowered, so " YES " is inactive and "0" is active.
            var text = value.LytecValue == null || value.LytecValue == DBNull.Value ? string.Empty : value.LytecValue.ToString().Trim().ToLower();
            return text == "1" || text == "-1" || text == "true" || text == "yes" || text == "y" || text == "t";
        }

        // The local entities linked to the given Lytec keys of the type, one per linked key.
        public static IReadOnlyList<InsideEntityLytecEntityID<T>> GetEntities<T>(IDataContextWrapper dc, string[] lytecIDs, LytecEntityType type, IQueryable<T> entities) where T : class, IIDEntity
        {
            // Blank keys are dropped, and the rest are trimmed and made distinct. When none
            // remain, an empty list is returned without querying.
            var keys = lytecIDs.Where(x => !StringHelper.IsBlank(x)).Select(x => x.Trim()).Distinct().ToArray();
            if (keys.Length == 0)
            {
                return new List<InsideEntityLytecEntityID<T>>();
            }
            // Link rows are filtered by type and key, then loaded into memory.
            var links = dc.LytecEntities.Where(x => x.EntityTypeID == type.ID && keys.Contains(x.LytecEntityID)).ToList();
            // EntityID is converted through NumericHelper.GetInt, and repeated IDs are removed
            // before the entity query.
            var ids = links.Select(x => NumericHelper.GetInt(x.EntityID)).Distinct().ToArray();
            var found = entities.Where(x => ids.Contains(x.ID)).ToList();
            // One result per link row, so two keys linked to the same entity give two entries
            // sharing it. A link whose entity is not among the given entities is dropped.
            return links.Select(l => new InsideEntityLytecEntityID<T>(found.FirstOrDefault(e => e.ID == NumericHelper.GetInt(l.EntityID)), l.LytecEntityID))
                .Where(x => x.InsideEntity != null).ToList();
        }

        // Lytec patients are keyed by chart number, so a chart's patient is the one linked to that key.
        public static IReadOnlyList<PatientChartID> GetPatientChartIDs(IDataContextWrapper dc, string[] chartNumbers)
        {
            var keys = chartNumbers.Where(x => !StringHelper.IsBlank(x)).Select(x => x.Trim()).Distinct().ToArray();
            if (keys.Length == 0)
            {
                return new List<PatientChartID>();
            }
            // Only links with an InsideEntityID are kept. A chart number with no such link is left
            // out, so the result can be shorter than the input.
            return dc.LytecEntities.Where(x => x.EntityTypeID == LytecEntityType.Patient.ID && keys.Contains(x.LytecEntityID)).ToList()
                .Where(x => x.InsideEntityID.HasValue)
                .Select(x => new PatientChartID { ChartNumber = x.LytecEntityID, PatientID = x.InsideEntityID.Value }).ToList();
        }

        /// <summary>
        /// Same result as GetEntities, with the arguments in another order.
        /// </summary>
        public static IReadOnlyList<InsideEntityLytecEntityID<T>> GetEntityCore<T>(IDataContextWrapper dc, LytecEntityType type, IQueryable<T> entities, string[] lytecIDs) where T : class, IIDEntity
        {
            return GetEntities(dc, lytecIDs, type, entities);
        }

        // The local entity linked to the cell's Lytec key; null for a blank or unlinked key.
        public static T GetEntityCore<T>(DcValueMapping value, LytecEntityType type, IQueryable<T> entities) where T : class, IIDEntity
        {
            // Null and DBNull give a null key. A blank key or a null type returns null before any
            // query.
            var key = value.LytecValue == null || value.LytecValue == DBNull.Value ? null : value.LytecValue.ToString().Trim();
            if (StringHelper.IsBlank(key) || type == null)
            {
                return null;
            }
            // If several links share the key, the entity of the first link found is used.
            return GetEntities(value.Dc, new[] { key }, type, entities).FirstOrDefault()?.InsideEntity;
        }
    }

    public class LytecPageInfo
    {
        /// <summary>
        /// The page size cannot be set per instance, so every LytecPageInfo uses 100.
        /// </summary>
        public const int DefaultPageSize = 100;

        public LytecPageInfo(int lytecTotalCount, LytecEntityType entityType)
        {
            LytecTotalCount = lytecTotalCount;
            EntityType = entityType;
        }

        public int PageSize { get; } = DefaultPageSize;

        /// <summary>
        /// PageIndex starts at 0 and rises by one per IncrementPageIndex call.
        /// </summary>
        public int PageIndex { get; private set; }

        /// <summary>
        /// ProcessedCount and SyncedRecordCount only grow by the counts passed in. Nothing checks
        /// them against LytecTotalCount.
        /// </summary>
        public int ProcessedCount { get; private set; }

        public int SyncedRecordCount { get; private set; }

        public int LytecTotalCount { get; }

        public LytecEntityType EntityType { get; }

        public void IncrementPageIndex() => PageIndex++;

        public void IncrementProcessedCount(int count) => ProcessedCount += count;

        public void IncrementSyncedRecordCount(int count) => SyncedRecordCount += count;
    }

    public class LytecRecordCount
    {
        public LytecRecordCount(int totalCount, int syncedCount)
        {
            TotalCount = totalCount;
            SyncedCount = syncedCount;
        }

        public int TotalCount { get; }

        public int SyncedCount { get; }
    }

    public class SelectSqlDataTable
    {
        public SelectSqlDataTable(string sql, LytecDataTable dataTable)
        {
            Sql = sql;
            DataTable = dataTable;
        }

        public string Sql { get; }

        /// <summary>
        /// The table the Sql text was run to fill.
        /// </summary>
        public LytecDataTable DataTable { get; }
    }

    // The size of the Lytec table a record belongs to, for progress and error messages.
    public class SlimLytecTable
    {
        public SlimLytecTable(int totalRecordCount, LytecEntityType entityType)
        {
            TotalRecordCount = totalRecordCount;
            EntityType = entityType;
        }

        public int TotalRecordCount { get; }

        public LytecEntityType EntityType { get; }
    }

    // A query of Lytec keys of one type that other synced rows refer to.
    public class EntityTypeSelectSqlWithWhere
    {
        public EntityTypeSelectSqlWithWhere(LytecEntityType entityType, string selectSqlWithWhere)
        {
            EntityType = entityType;
            SelectSqlWithWhere = selectSqlWithWhere;
        }

        public LytecEntityType EntityType { get; }

        public string SelectSqlWithWhere { get; }

        // One query per type: queries of the same type are joined with UNION.
        public static IList<EntityTypeSelectSqlWithWhere> Union(IList<EntityTypeSelectSqlWithWhere> items)
        {
            // Groups keep the order in which each type first appears. For example, two Patient
            // queries A and B become "A UNION B"; SQL UNION also drops duplicate rows across them.
            return items.GroupBy(x => x.EntityType)
                .Select(g => new EntityTypeSelectSqlWithWhere(g.Key, string.Join(" UNION ", g.Select(x => x.SelectSqlWithWhere))))
                .ToList();
        }
    }

    // The last time each type was synced (Lytec_LytecTableFilter).
    public class LytecLastSyncDateTime
    {
        public LytecLastSyncDateTime(LytecEntityType entityType, DateTime? lastSyncDateTime)
        {
            EntityType = entityType;
            LastSyncDateTime = lastSyncDateTime;
        }

        public LytecEntityType EntityType { get; }

        public DateTime? LastSyncDateTime { get; }

        public static IReadOnlyList<LytecLastSyncDateTime> CreateInstances(string practiceConnectionString)
        {
            // The factory is resolved through L.Get, and the data context is disposed once the
            // list is built.
            using (var dc = WinApp.UICommon.L.Get<IDataContextWrapperFactory>().Create(practiceConnectionString))
            {
                // All filters are loaded once and matched in memory.
                var filters = dc.LytecTableFilters.ToList();
                // Gives one entry per type in LytecEntityType.All. A type without a filter gets a
                // null date, and if a type has several filters the first one wins.
                return LytecEntityType.All
                    .Select(t => new LytecLastSyncDateTime(t, filters.FirstOrDefault(f => f.EntityTypeID == t.ID)?.FilterDate))
                    .ToList();
            }
        }
    }
}
