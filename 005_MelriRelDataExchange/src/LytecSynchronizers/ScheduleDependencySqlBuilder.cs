/*
 * Schedule counterpart of the patient dependency builder. For each schedule field that refers to
 * another Lytec entity type, it returns a query listing the referenced primary keys tagged with
 * that type's ID. When a sync time is known, the query is limited to schedules changed since the
 * last sync.
 */
using System.Linq;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.LytecEntities;

namespace MelriRel.DataExchange.LytecSynchronizers {
  public class ScheduleDependencySqlBuilder : DependencySqlBuilder<ScheduleFieldID>{
    public ScheduleDependencySqlBuilder(LytecGlobalCache cache, string practiceConnectionString) 
      : base(cache, practiceConnectionString) {}
    protected override LytecEntityType EntityType => LytecEntityType.Schedule;

    /// <summary>
    /// Builds SELECT pk, typeID AS __Type__ from the Schedule table right-joined to the dependency
    /// table. Requiring the schedule's referring column to be non-null keeps only referenced rows.
    /// Unlike the patient version, there is no address-type filter.
    /// </summary>
    protected override EntityTypeSelectSqlWithWhere GetSelectSql(ScheduleFieldID fieldID, string referringColumn) {
      var scheduleModifiedColumnKey =
        $@"{LytecEntityType.Schedule.LytecTableName}.{LytecEntityType.Schedule.LytecModifiedDateColumn}";
      var selectFilteredKey = $@"{LytecEntityType.Schedule.LytecTableName}.{referringColumn}";
      var fieldTableName = fieldID.EntityType.LytecTableName ?? "";
      var pkColumnWithTable = fieldID.EntityType.LytecPKColumnWithTable ?? "";
      var sql = string.Format(
        @"SELECT DISTINCT {0},{1} as {2}
                            FROM   {3}
                            RIGHT JOIN {4} ON {5} = {6}
                            WHERE  {7} IS NOT NULL ",
        pkColumnWithTable,
        fieldID.EntityType.ID,
        __Type__,
        LytecEntityType.Schedule.LytecTableName,
        fieldTableName,
        selectFilteredKey,
        pkColumnWithTable,
        selectFilteredKey
      );
      var lytecLastSyncDateTime =
        _lastSyncDateTimes.FirstOrDefault(x =>x.EntityType == EntityType);
      if (lytecLastSyncDateTime != null) {
        if (lytecLastSyncDateTime.LastSyncDateTime.HasValue) {
          var formattedDateTime = lytecLastSyncDateTime.LastSyncDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
          // With style 120 the formatted text is read as yyyy-mm-dd hh:mi:ss, so schedules
          // modified at or after the last sync pass the filter.
          sql += $@"  AND {scheduleModifiedColumnKey}>=CONVERT(datetime,'{formattedDateTime}',120)";
        }
      }

      // Grouping by the dependency key yields one row per referenced record, with the type ID
      // carried in column 1.
      sql += $@"GROUP  BY {pkColumnWithTable}";
      return new EntityTypeSelectSqlWithWhere(fieldID.EntityType, sql);
    }
  }
}
