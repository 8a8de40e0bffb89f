/*
 * Supplies the patient-type specifics that the generic Synchronizer base needs to move Lytec
 * patient type rows into internal PatientType entities. The base decides when each step runs. This
 * class identifies the entity kind, finds an existing match for an incoming row, loads internal
 * entities by ID, and saves them through PatientTypeMgr. CopyProperties maps the Lytec code, name,
 * description and inactive flag onto the entity.
 */
using System;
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

namespace MelriRel.DataExchange.LytecSynchronizers
{
    public class PatientTypeSynchronizer : Synchronizer<PatientType>
    {
        public PatientTypeSynchronizer(SynchronizerData synchronizerData)
            : base(synchronizerData)
        {
        }

        internal override LytecEntityType EntityType
        {
            get
            {
                return LytecEntityType.PatientType;
            }
        }

        protected override WinApp.Objects.IDName MarkExternalRowAsDuplicate(IDataContextWrapper dc, DataRow externalDataRow)
        {
            // The match is by name, ignoring whitespace. When nothing matches, the result is ID 0
            // with an empty name. When a match is found, its ID is paired with the incoming row's
            // name, not the stored one.
            var name = _globalCache.GetCellString(externalDataRow, PatientTypeFieldID.Name);
            var patientType = PatientTypeDAO.GetSingleByWhiteSpaceInsensitiveName(dc, name);
            return patientType == null ? new WinApp.Objects.IDName(0, String.Empty) : new WinApp.Objects.IDName(patientType.ID, name);
        }

        protected override void DetachEntityRelationship(PatientType insideEntity)
        {
            // do nothing
        }

        internal override IList<PatientType> GetInsideEntitiesCore(IDataContextWrapper dc, List<string> insideEntityIDs, List<string> lytecPKIDs)
        {
            // Inside IDs arrive as strings and are parsed with NumericHelper.GetInt before the
            // lookup. Only insideEntityIDs drives the query.
            return PatientTypeMgr.GetList(dc, insideEntityIDs.Select(x => NumericHelper.GetInt(x)).ToArray()).ToList();
        }

        protected override void Add(IDataContextWrapper dc, PatientType entity, IReadOnlyList<int> adminGroupIDs, string lytecPKID, LytecLocalCache localCache)
        {
            PatientTypeMgr.Add(dc, entity, false);
        }

        protected override void Update(IDataContextWrapper dc, PatientType entity, IReadOnlyList<int> adminGroupIDs)
        {
            PatientTypeMgr.Update(dc, entity);
        }

        protected override void CopyProperties(DcDataRow dc, PatientType internalEntity, LytecLocalCache localCache)
        {
            var lytecEntityType = EntityType;

            _globalCache.SetPropertyValue(internalEntity, lytecEntityType, p => p.Code, dc, PatientTypeFieldID.Code);
            _globalCache.SetPropertyValue(internalEntity, lytecEntityType, p => p.Name, dc, PatientTypeFieldID.Name);
            _globalCache.SetPropertyValue(internalEntity, lytecEntityType, p => p.Description, dc, PatientTypeFieldID.Description);
            // Inactive is the only field here that takes the local cache and a converter. The
            // other three are copied straight from their columns.
            _globalCache.SetPropertyValue(internalEntity, lytecEntityType, p => p.Inactive, dc, PatientTypeFieldID.Inactive, localCache, MelriRel.DataAccess.LytecEntities.Utility.InactiveConvert);
        }
    }
}
