/*
 * Synchronizes referring physicians from Lytec into ReferringPhysician records, whose data lives
 * in an attached PersOrg. Duplicates are found by the row's full title. CopyProperties fills the
 * PersOrg through the shared CopyPeopleBaseInformation using ReferringPhysicianColumn. Add and
 * Update save through PersOrgMgr rather than through a ReferringPhysician-specific manager.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelriRel.BussinessManager.Common;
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
    public class ReferringPhysicianSynchronizer : PersonOrgSynchronizer<ReferringPhysician>
    {
        public ReferringPhysicianSynchronizer(SynchronizerData synchronizerData)
            : base(synchronizerData) { }

        internal override LytecEntityType EntityType
        {
            get { return LytecEntityType.ReferringPhysician; }
        }

        protected override IDName MarkExternalRowAsDuplicate(IDataContextWrapper dc, DataRow externalDataRow)
        {
            // Only the FullTitle cell is used for matching. A miss returns ID 0 with an empty
            // name, and a hit pairs the stored ID with the row's name.
            string externalName = _globalCache.GetCellString(externalDataRow, ReferringPhysicianFieldID.FullTitle);
            ReferringPhysician insideEntity = ReferringPhysicianDAO.GetSingleByWhiteSpaceInsensitiveName(dc, externalName);
            if (insideEntity == null)
            {
                return new IDName(0, string.Empty);
            }

            return new IDName(insideEntity.ID, externalName);
        }

        protected override void DetachEntityRelationship(ReferringPhysician insideEntity)
        {

        }

        internal override IList<ReferringPhysician> GetInsideEntitiesCore(IDataContextWrapper dc, List<string> insideEntityIDs, List<string> lytecPKIDs)
        {
            // The string IDs are converted with GetInt and fetched in a single
            // ReferringPhysicianMgr.GetList call.
            return ReferringPhysicianMgr.GetList(dc, insideEntityIDs.Select(x => x.GetInt()).ToArray()).ToList();
        }

        protected override void Add(IDataContextWrapper dc, ReferringPhysician entity, IReadOnlyList<int> adminGroupIDs, string lytecPKID, LytecLocalCache localCache)
        {
            // TypeID is set to 6 again right before saving, so it is 6 even if the entity did not
            // come through CopyProperties. PersOrgMgr.Add receives both the PersOrg and the
            // physician.
            entity.PersOrg.TypeID = 6;
            PersOrgMgr.Add(dc, entity.PersOrg, entity, null, false);
        }

        protected override void Update(IDataContextWrapper dc, ReferringPhysician entity, IReadOnlyList<int> adminGroupIDs)
        {
            // Only entity.PersOrg is handed to the update; the ReferringPhysician object itself is
            // not passed.
            PersOrgMgr.UpdateWithoutUpdatingReferringPhysicainDirectEmail(dc, entity.PersOrg);
        }

        protected override void CopyProperties(DcDataRow dc, ReferringPhysician internalEntity, LytecLocalCache localCache)
        {
            if (internalEntity.PersOrg == null) internalEntity.PersOrg = new PersOrg();
            CopyPeopleBaseInformation(dc, internalEntity.PersOrg, ReferringPhysicianColumn.Instance);
            // Set after CopyPeopleBaseInformation, so these values override anything that call
            // wrote to TypeID or IsPerson.
            internalEntity.PersOrg.TypeID = 6;
            internalEntity.PersOrg.IsPerson = false;
        }
    }
}
