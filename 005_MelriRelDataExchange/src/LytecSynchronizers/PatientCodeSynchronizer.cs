/*
 * Synchronizes Lytec patient-code rows into local PatientCode entities using the plain
 * Synchronizer base, with no duplicate marking by name. CopyProperties maps four fields through
 * the global cache. Lookup, add and update go through PatientCodeMgr.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.LytecEntities;
using WinApp.DataHelpers;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    public class PatientCodeSynchronizer : Synchronizer<PatientCode>
    {
        public PatientCodeSynchronizer(SynchronizerData synchronizerData)
            : base(synchronizerData)
        { }

        internal override LytecEntityType EntityType
        {
            get
            {
                return LytecEntityType.PatientCode;
            }
        }

        protected override void DetachEntityRelationship(PatientCode insideEntity)
        { }

        internal override IList<PatientCode> GetInsideEntitiesCore(IDataContextWrapper dc, List<string> insideEntityIDs, List<string> lytecPKIDs)
        {
            // Inside IDs arrive as strings and are converted with GetInt before the lookup.
            return PatientCodeMgr.GetList(dc, insideEntityIDs.Select(x => x.GetInt()).ToArray()).ToList();
        }

        protected override void Add(IDataContextWrapper dc, PatientCode entity, IReadOnlyList<int> adminGroupIDs, string lytecPKID, LytecLocalCache localCache)
        {
            PatientCodeMgr.Add(dc, entity, false);
        }

        protected override void Update(IDataContextWrapper dc, PatientCode entity, IReadOnlyList<int> adminGroupIDs)
        {
            PatientCodeMgr.Update(dc, entity);
        }

        protected override void CopyProperties(DcDataRow dc, PatientCode internalEntity, LytecLocalCache localCache)
        {
            // Reads the entity type once and reuses it for each mapped field below.
            var entityType = EntityType;
            _globalCache.SetPropertyValue(internalEntity, entityType, p => p.Code, dc, PatientCodeFieldID.Code);
            _globalCache.SetPropertyValue(internalEntity, entityType, p => p.Name, dc, PatientCodeFieldID.Name);
            _globalCache.SetPropertyValue(internalEntity, entityType, p => p.Description, dc, PatientCodeFieldID.Description);
            // Unlike the other three fields, Inactive passes the local cache and InactiveConvert
            // so the Lytec value is converted before it is assigned.
            _globalCache.SetPropertyValue(internalEntity, entityType, p => p.Inactive, dc, PatientCodeFieldID.Inactive, localCache, DataAccess.LytecEntities.Utility.InactiveConvert);
        }
    }
}
