/*
 * Builds the queries that find which related Lytec records patients point to. Each query lists the
 * referenced primary keys tagged with their entity type's ID, and keeps only patients modified
 * since the last sync when a sync time is known.
 */
using System.Linq;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.LytecEntities;

namespace MelriRel.DataExchange.LytecSynchronizers {
  public class PatientDependencySqlBuilder : DependencySqlBuilder<PatientFieldID>{
    public PatientDependencySqlBuilder(LytecGlobalCache cache, string practiceConnectionString) 
      : base(cache, practiceConnectionString) {}

    protected override LytecEntityType EntityType => LytecEntityType.Patient;

    /// <summary>
    /// Produces SELECT pk, typeID AS __Type__ from the Patient table right-joined to the dependency
    /// table on the patient's referring column. The IS NOT NULL filter on that column keeps only
    /// dependency rows that some patient references. The column order matters because the base
    /// reads column 1 as the type.
    /// </summary>
    protected override EntityTypeSelectSqlWithWhere GetSelectSql(PatientFieldID fieldID, string referringColumn) {
      var patientModifiedColumnKey =
        $@"{LytecEntityType.Patient.LytecTableName}.{LytecEntityType.Patient.LytecModifiedDateColumn}";
      var selectFilteredKey = $@"{LytecEntityType.Patient.LytecTableName}.{referringColumn}";
      var fieldTableName = fieldID.EntityType.LytecTableName??"";
      var pkColumnWithTable = fieldID.EntityType.LytecPKColumnWithTable??"";
      var lytecLastSyncDateTime =
        _lastSyncDateTimes.FirstOrDefault(x =>x.EntityType == EntityType);
      var sql = string.Format(
        @"SELECT DISTINCT {0},{1} as {2}
                                 FROM   {3}
                                 RIGHT JOIN {4} ON {5} = {6} 
                                 WHERE {7} IS NOT NULL ",
        pkColumnWithTable,
        fieldID.EntityType.ID,
        __Type__,
        LytecEntityType.Patient.LytecTableName,
        fieldTableName,
        selectFilteredKey,
        pkColumnWithTable,
        selectFilteredKey
      );
      // For entity types with an AddressType, only Address rows of that type are kept.
      if (fieldID.EntityType.AddressType.HasValue) {
        sql += $" AND Address.Type ={(int)fieldID.EntityType.AddressType.Value}";
      }
      if (lytecLastSyncDateTime != null) {
        if (lytecLastSyncDateTime.LastSyncDateTime.HasValue) {
          // CONVERT style 120 reads yyyy-mm-dd hh:mi:ss, which matches this format. Only patients
          // modified at or after the last sync pass the filter.
          var formattedDateTime = lytecLastSyncDateTime.LastSyncDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
          sql += $@"  AND {patientModifiedColumnKey}>=CONVERT(datetime,'{formattedDateTime}',120)";
        }
      }

      sql += $" GROUP  BY {pkColumnWithTable}";
      return new EntityTypeSelectSqlWithWhere(fieldID.EntityType, sql);
    }
  }
}
