// Syncs Lytec's employers into the practice's employers.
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
    /// Employers are stored through a PersOrg record. CopyProperties fills that record and the
    /// Employer, and Add and Update write it through PersOrgMgr.
    /// </summary>
    public class EmployerSynchronizer : PersonOrgSynchronizer<Employer>
    {
        public EmployerSynchronizer(SynchronizerData synchronizerData) : base(synchronizerData)
        {
        }

        internal override LytecEntityType EntityType => LytecEntityType.Employer;

        /// <summary>
        /// Employers have no relationship to detach before syncing.
        /// </summary>
        protected override void DetachEntityRelationship(Employer insideEntity)
        {
        }

        internal override IList<Employer> GetInsideEntitiesCore(IDataContextWrapper dc, List<string> insideEntityIDs, List<string> lytecPKIDs)
        {
            // Practice IDs arrive as strings and are parsed with GetInt; the Lytec keys are not
            // used for this lookup.
            return EmployerMgr.GetList(dc, insideEntityIDs.Select(x => x.GetInt()).ToArray()).ToList();
        }

        protected override void Add(IDataContextWrapper dc, Employer entity, IReadOnlyList<int> adminGroupIDs, string lytecPKID, LytecLocalCache localCache)
        {
            // TypeID is set again here, as in CopyProperties, so the record is saved as an
            // employer.
            entity.PersOrg.TypeID = (int)PersOrgTypes.Employer;
            PersOrgMgr.Add(dc, entity.PersOrg, entity, null, false);
        }

        protected override void Update(IDataContextWrapper dc, Employer entity, IReadOnlyList<int> adminGroupIDs)
        {
            // Only the PersOrg part is passed to the update.
            PersOrgMgr.UpdateWithoutUpdatingReferringPhysicainDirectEmail(dc, entity.PersOrg);
        }

        protected override void CopyProperties(DcDataRow dcRow, Employer internalEntity, LytecLocalCache localCache)
        {
            // A new employer has no PersOrg yet, so one is created for the copied values.
            if (internalEntity.PersOrg == null) internalEntity.PersOrg = new PersOrg();
            CopyPeopleBaseInformation(dcRow, internalEntity.PersOrg, LytecEmployerColumn.Instance, localCache);
            internalEntity.PersOrg.TypeID = (int)PersOrgTypes.Employer;
            internalEntity.PersOrg.IsPerson = false;
            // Name is taken from the PersOrg's FullTitle after the Lytec values are copied in, so
            // the two agree.
            internalEntity.Name = internalEntity.PersOrg.FullTitle;
        }
    }
}
