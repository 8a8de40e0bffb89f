/*
 * Synchronizes procedure codes from Lytec data into ProcedureCode records by filling in the hooks
 * of the base Synchronizer. Existing records are fetched by converting their string IDs to
 * integers. A Lytec row is matched to an existing code through its CPT code. CopyProperties maps
 * Code, CPTCode, Description and Inactive from the row, and Add and Update persist the entity
 * through ProcedureCodeMgr.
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

namespace MelriRel.DataExchange.LytecSynchronizers
{
    public class ProcedureCodeSynchronizer : Synchronizer<ProcedureCode>
    {
        public ProcedureCodeSynchronizer(SynchronizerData synchronizerData)
            : base(synchronizerData) { }

        internal override LytecEntityType EntityType
        {
            get { return LytecEntityType.ProcedureCode; }
        }

        /// <summary>
        /// Procedure codes have nothing to detach, so this hook is left empty.
        /// </summary>
        protected override void DetachEntityRelationship(ProcedureCode insideEntity)
        {

        }

        internal override IList<ProcedureCode> GetInsideEntitiesCore(IDataContextWrapper dc, List<string> insideEntityIDs, List<string> lytecPKIDs)
        {
            // Each ID string is converted with GetInt, and the resulting int array is fetched in a
            // single ProcedureCodeMgr.GetList call.
            return ProcedureCodeMgr.GetList(dc, insideEntityIDs.Select(x => x.GetInt()).ToArray(), true).ToList();
        }

        protected override IDName MarkExternalRowAsDuplicate(IDataContextWrapper dc, DataRow externalDataRow)
        {
            // The CPT code cell is the only value used to find an existing record; Code and
            // Description play no part in duplicate matching.
            string externalCodeID = _globalCache.GetCellString(externalDataRow, ProcedureCodeFieldID.CPTCode);
            ProcedureCode insideEntity = ProcedureCodeDAO.GetSingleByWhiteSpaceInsensitiveCPTCode(dc, externalCodeID);
            // When no stored code matches, the row gets ID 0 with an empty name, which marks it as
            // not a duplicate.
            if (insideEntity == null)
            {
                return new IDName(0, string.Empty);
            }
            else
            {
                // A match pairs the stored record's ID with the row's own CPT text, not with the
                // stored one.
                return new IDName(insideEntity.ID, externalCodeID);
            }
        }

        protected override void Add(IDataContextWrapper dc, ProcedureCode entity, IReadOnlyList<int> adminGroupIDs, string lytecPKID, LytecLocalCache localCache)
        {
            ProcedureCodeMgr.Add(dc, entity, null, false);
        }

        protected override void Update(IDataContextWrapper dc, ProcedureCode entity, IReadOnlyList<int> adminGroupIDs)
        {
            ProcedureCodeMgr.Update(dc, entity);
        }

        protected override void CopyProperties(DcDataRow dc, ProcedureCode internalEntity, LytecLocalCache localCache)
        {
            var entityType = EntityType;

            _globalCache.SetPropertyValue(internalEntity, entityType, i => i.Code, dc, ProcedureCodeFieldID.Code);
            _globalCache.SetPropertyValue(internalEntity, entityType, i => i.CPTCode, dc, ProcedureCodeFieldID.CPTCode);
            _globalCache.SetPropertyValue(internalEntity, entityType, i => i.Description, dc, ProcedureCodeFieldID.Description);

            // Unlike the three fields above, Inactive goes through localCache and
            // Utility.InactiveConvert, so the Lytec value is converted rather than copied as is.
            _globalCache.SetPropertyValue(internalEntity, entityType, i => i.Inactive, dc, ProcedureCodeFieldID.Inactive, localCache, Utility.InactiveConvert);
        }
    }
}
