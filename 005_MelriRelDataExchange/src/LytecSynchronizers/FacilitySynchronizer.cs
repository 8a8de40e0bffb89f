// Syncs Lytec's facilities into the practice's facilities.
using System.Collections.Generic;
using System.Linq;
using MelriRel.BussinessManager.Common;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.LytecEntities;
using WinApp.DataHelpers;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    /// <summary>
    /// Facilities are kept as a PersOrg record with its facility type. CopyProperties fills that
    /// record, and Add and Update save it through PersOrgMgr.
    /// </summary>
    public class FacilitySynchronizer : PersonOrgSynchronizer<Facility>
    {
        public FacilitySynchronizer(SynchronizerData synchronizerData) : base(synchronizerData)
        {
        }

        internal override LytecEntityType EntityType => LytecEntityType.Facility;

        /// <summary>
        /// A facility has nothing to detach before it is synced.
        /// </summary>
        protected override void DetachEntityRelationship(Facility insideEntity)
        {
        }

        internal override IList<Facility> GetInsideEntitiesCore(IDataContextWrapper dc, List<string> insideEntityIDs, List<string> lytecPKIDs)
        {
            // The practice IDs are strings turned into ints with GetInt; lytecPKIDs plays no part
            // in the lookup.
            return FacilityMgr.GetList(dc, insideEntityIDs.Select(x => x.GetInt()).ToArray()).ToList();
        }

        protected override void Add(IDataContextWrapper dc, Facility entity, IReadOnlyList<int> adminGroupIDs, string lytecPKID, LytecLocalCache localCache)
        {
            // TypeID is set to Facility here as well, so the added record carries the facility
            // type even if CopyProperties was skipped.
            entity.PersOrg.TypeID = (int)PersOrgTypes.Facility;
            PersOrgMgr.Add(dc, entity.PersOrg, entity, null, false);
        }

        protected override void Update(IDataContextWrapper dc, Facility entity, IReadOnlyList<int> adminGroupIDs)
        {
            // Only the facility's PersOrg is handed to the update.
            PersOrgMgr.UpdateWithoutUpdatingReferringPhysicainDirectEmail(dc, entity.PersOrg);
        }

        protected override void CopyProperties(DcDataRow dcRow, Facility internalEntity, LytecLocalCache localCache)
        {
            // A PersOrg is created when the facility does not have one yet, before the copied
            // values go into it.
            if (internalEntity.PersOrg == null) internalEntity.PersOrg = new PersOrg();
            CopyPeopleBaseInformation(dcRow, internalEntity.PersOrg, LytecFacilityColumn.Instance, localCache);
            internalEntity.PersOrg.TypeID = (int)PersOrgTypes.Facility;
            internalEntity.PersOrg.IsPerson = false;
            // The facility's Name copies the FullTitle built from the Lytec values.
            internalEntity.Name = internalEntity.PersOrg.FullTitle;
        }
    }
}
