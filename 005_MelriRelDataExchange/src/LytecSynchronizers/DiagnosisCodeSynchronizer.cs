/*
 * Synchronizes Lytec diagnosis code rows into internal DiagnosisCode entities through the shared
 * Synchronizer base. It supplies the lookup that matches incoming rows against existing codes,
 * loads existing entities by ID, and forwards add and update to DiagnosisCodeMgr. It copies six
 * mapped columns from a Lytec row onto an entity using the global cache. This type has no
 * relationships to detach, so DetachEntityRelationship does nothing.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.LytecEntities;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace MelriRel.DataExchange.LytecSynchronizers {
  public class DiagnosisCodeSynchronizer : Synchronizer<DiagnosisCode> {
    public DiagnosisCodeSynchronizer(SynchronizerData synchronizerData)
      : base(synchronizerData) {}

    internal override LytecEntityType EntityType => LytecEntityType.DiagnosisCode;

    protected override void DetachEntityRelationship(DiagnosisCode insideEntity) { }

    /// <summary>
    /// Matches an incoming row against existing codes, trying the ICD10Code column first and the
    /// ICDCode column second. A row with an ICD-10 match never reaches the second lookup. The
    /// returned name is whichever code matched, and ID 0 means neither lookup found a code.
    /// </summary>
    protected override IDName MarkExternalRowAsDuplicate(IDataContextWrapper dc, DataRow externalDataRow) {
      var icd10Code = _globalCache.GetCellString(externalDataRow, DiagnosisCodeFieldID.ICD10Code);
      var searchedCode = DiagnosisCodeDAO.GetSingleByWhiteSpaceInsensitiveICD10Code(dc, icd10Code);
      if (searchedCode != null) {
        return new IDName(searchedCode.ID, searchedCode.ICDCode10);
      }

      var icdCode = _globalCache.GetCellString(externalDataRow, DiagnosisCodeFieldID.ICDCode);
      searchedCode = DiagnosisCodeDAO.GetSingleByWhiteSpaceInsensitiveICD9Code(dc, icdCode);
      return searchedCode != null ? new IDName(searchedCode.ID, searchedCode.ICDCode) : new IDName(0, string.Empty);
    }

    /// <summary>
    /// Inside-entity IDs arrive as strings and are converted with GetInt before
    /// DiagnosisCodeMgr.GetList loads the matching codes.
    /// </summary>
    internal override IList<DiagnosisCode> GetInsideEntitiesCore(
      IDataContextWrapper dc,
      List<string> insideEntityIDs,
      List<string> lytecPKIDs) =>
      DiagnosisCodeMgr.GetList(dc, insideEntityIDs.Select(x => x.GetInt())
                                                  .ToArray(), true)
                      .ToList();

    protected override void Add(
      IDataContextWrapper dc,
      DiagnosisCode entity,
      IReadOnlyList<int> adminGroupIDs,
      string lytecPKID,
      LytecLocalCache localCache) =>
      DiagnosisCodeMgr.Add(dc, entity);

    protected override void Update(
      IDataContextWrapper dc,
      DiagnosisCode entity,
      IReadOnlyList<int> adminGroupIDs) =>
      DiagnosisCodeMgr.Update(dc, entity, null);

    /// <summary>
    /// Each call maps one Lytec field ID to one entity property, using this synchronizer's entity
    /// type to locate the column in the global cache.
    /// </summary>
    protected override void CopyProperties(DcDataRow dcRow, DiagnosisCode internalEntity, LytecLocalCache localCache) {
      var externalEntityType = EntityType;
      _globalCache.SetPropertyValue(
        internalEntity,
        externalEntityType,
        p => p.Code,
        dcRow,
        DiagnosisCodeFieldID.Code
      );
      _globalCache.SetPropertyValue(
        internalEntity,
        externalEntityType,
        p => p.ICDCode,
        dcRow,
        DiagnosisCodeFieldID.ICDCode
      );
      _globalCache.SetPropertyValue(
        internalEntity,
        externalEntityType,
        p => p.Description,
        dcRow,
        DiagnosisCodeFieldID.Description
      );
      _globalCache.SetPropertyValue(
        internalEntity,
        externalEntityType,
        p => p.ICDCode10,
        dcRow,
        DiagnosisCodeFieldID.ICD10Code
      );
      _globalCache.SetPropertyValue(
        internalEntity,
        externalEntityType,
        p => p.ICD10Description,
        dcRow,
        DiagnosisCodeFieldID.ICD10Description
      );
      // Inactive is the only property that is passed through a converter, Utility.InactiveConvert,
      // together with the local cache, so its Lytec value is transformed rather than copied
      // directly.
      _globalCache.SetPropertyValue(
        internalEntity,
        externalEntityType,
        p => p.Inactive,
        dcRow,
        DiagnosisCodeFieldID.Inactive,
        localCache,
        Utility.InactiveConvert
      );
    }
  }
}
