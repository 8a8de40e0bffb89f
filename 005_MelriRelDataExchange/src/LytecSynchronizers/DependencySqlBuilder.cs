/*
 * Builds SQL queries for one Lytec entity type that find which dependency records the entity
 * refers to. It runs them as one batch and keeps only the queries that return rows. Subclasses
 * supply the entity type and the SELECT text for each field. The base walks the field IDs,
 * resolves each referring column through the global cache's column mappings, and passes that
 * column to GetSelectSql. Last-sync times are read from the practice database once per builder, so
 * subclasses can limit their queries by modification date.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using WinApp.DataAccess;
using WinApp.DataHelpers;
using WinApp.UICommon;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.LytecEntities;

namespace MelriRel.DataExchange.LytecSynchronizers {
  public abstract class DependencySqlBuilder<TFieldID> where TFieldID : FieldID, IWithLytecEntityTypeFieldID {
    protected readonly LytecGlobalCache _globalCache;
    protected readonly IReadOnlyList<LytecLastSyncDateTime> _lastSyncDateTimes;
    /// <summary>
    /// Alias of the second SELECT column. The base reads column index 1 of each result table to
    /// learn which entity type that table belongs to.
    /// </summary>
    protected const string __Type__ = "__Type__";

    protected DependencySqlBuilder(LytecGlobalCache cache, string practiceConnectionString)
    {
        _globalCache = cache;
        // Read once at construction, so every GetSelectSql call on this builder sees the same sync
        // times.
        _lastSyncDateTimes = LytecLastSyncDateTime.CreateInstances(practiceConnectionString);
    }

    protected abstract LytecEntityType EntityType { get; }

    protected abstract EntityTypeSelectSqlWithWhere GetSelectSql(TFieldID fieldID, string referringColumn);

    public IList<EntityTypeSelectSqlWithWhere> GetDependencyFilteredEntityTypeSQLs(string lytecConnectionString) {
      var dependencyTypes = EntityType.GetTopLevelDependencyTypes();
      IList<EntityTypeSelectSqlWithWhere> baseEntityTypeSelectSqlWithWheres = new List<EntityTypeSelectSqlWithWhere>();
      foreach (var fieldID in FieldID.GetLytecHL7FieldIDs()
                                      .OfType<TFieldID>()
                                      .Where(x => x.EntityType != null)) {
        // A field counts only if its entity type is a top-level dependency of this builder's type
        // and the global cache has a column mapping for it.
        if (dependencyTypes.Contains(fieldID.EntityType) && _globalCache.ColumnMappings.ContainsKey(fieldID.ID)) {
          var referringColumn = _globalCache.ColumnMappings[(int) fieldID];
          if (!string.IsNullOrWhiteSpace(referringColumn)) {
            // Brings the mapped name to one bracketed form, e.g. PatientID and [PatientID] both
            // become [PatientID].
            referringColumn = $"[{referringColumn.Trim('[', ']')}]";

            var entityTypeSelectSqlWithWhere = GetSelectSql(fieldID, referringColumn);

            baseEntityTypeSelectSqlWithWheres.Add(entityTypeSelectSqlWithWhere);
          }
        }
      }

      baseEntityTypeSelectSqlWithWheres = EntityTypeSelectSqlWithWhere.Union(baseEntityTypeSelectSqlWithWheres);
      IList<EntityTypeSelectSqlWithWhere> result = new List<EntityTypeSelectSqlWithWhere>();
      // The statements are joined with semicolons, so one QuerySet call returns one DataTable per
      // statement. If there are no statements, no query runs and the result is empty.
      var sql = string.Join(";", baseEntityTypeSelectSqlWithWheres.Select(x => x.SelectSqlWithWhere));
      if (!string.IsNullOrWhiteSpace(sql)) {
        var ds = L.Get<IDBHelper>().QuerySet(lytecConnectionString, sql);
        foreach (DataTable table in ds.Tables) {
          // Tables with no rows are dropped. For example, if dependency types A and B were queried
          // and only A's query returns rows, the result holds A alone.
          if (table.Rows.OfType<DataRow>().Any()) {
            // Column 1 holds the __Type__ value. Matching it against the merged list picks that
            // type's SQL, or null if no entry has that type.
            var entityType = (LytecEntityType) table.Rows[0][1].GetInt();
            result.Add(new EntityTypeSelectSqlWithWhere(entityType,
                                                        baseEntityTypeSelectSqlWithWheres.FirstOrDefault(x => x.EntityType == entityType)?.SelectSqlWithWhere));
          }
        }
      }

      return result;
    }
  }
}
