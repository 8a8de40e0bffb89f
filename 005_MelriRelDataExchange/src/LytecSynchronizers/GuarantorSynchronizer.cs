// Syncs Lytec's guarantors into the practice's guarantors.
using System.Collections.Generic;
using System.Linq;
using MelriRel.BussinessManager.Common;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.LytecEntities;
using WinApp.DataHelpers;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    /// <summary>
    /// Unlike employers and facilities, guarantors are not PersOrg records. They derive from
    /// Synchronizer directly and take each field from Lytec one at a time.
    /// </summary>
    public class GuarantorSynchronizer : Synchronizer<Guarantor>
    {
        public GuarantorSynchronizer(SynchronizerData synchronizerData) : base(synchronizerData)
        {
        }

        internal override LytecEntityType EntityType => LytecEntityType.Guarantor;

        /// <summary>
        /// A guarantor has no relationship to detach.
        /// </summary>
        protected override void DetachEntityRelationship(Guarantor insideEntity)
        {
        }

        internal override IList<Guarantor> GetInsideEntitiesCore(IDataContextWrapper dc, List<string> insideEntityIDs, List<string> lytecPKIDs)
        {
            // The practice IDs are parsed from strings with GetInt; the Lytec key list is not
            // used.
            return GuarantorMgr.GetList(dc, insideEntityIDs.Select(x => x.GetInt()).ToArray()).ToList();
        }

        /// <summary>
        /// Only the entity is used here; the admin groups, the Lytec key and the local cache passed
        /// in are ignored.
        /// </summary>
        protected override void Add(IDataContextWrapper dc, Guarantor entity, IReadOnlyList<int> adminGroupIDs, string lytecPKID, LytecLocalCache localCache)
        {
            GuarantorMgr.Add(dc, entity, false);
        }

        protected override void Update(IDataContextWrapper dc, Guarantor entity, IReadOnlyList<int> adminGroupIDs)
        {
            // Updating a guarantor uses none of the passed admin group IDs.
            GuarantorMgr.Update(dc, entity);
        }

        /// <summary>
        /// Each call has _globalCache fill one Guarantor property, named by the lambda, from the
        /// Lytec row column that belongs to the GuarantorFieldID for this EntityType, with
        /// localCache passed along. Copying a new field means adding one more such line with its
        /// own field ID.
        /// </summary>
        protected override void CopyProperties(DcDataRow dcRow, Guarantor internalEntity, LytecLocalCache localCache)
        {
            _globalCache.SetPropertyValue(internalEntity, EntityType, p => p.Code, dcRow, GuarantorFieldID.Code, localCache);
            _globalCache.SetPropertyValue(internalEntity, EntityType, p => p.FirstName, dcRow, GuarantorFieldID.FirstName, localCache);
            _globalCache.SetPropertyValue(internalEntity, EntityType, p => p.MiddleName, dcRow, GuarantorFieldID.MiddleName, localCache);
            _globalCache.SetPropertyValue(internalEntity, EntityType, p => p.LastName, dcRow, GuarantorFieldID.LastName, localCache);
            _globalCache.SetPropertyValue(internalEntity, EntityType, p => p.Birthday, dcRow, GuarantorFieldID.Birthday, localCache);
            _globalCache.SetPropertyValue(internalEntity, EntityType, p => p.SSN, dcRow, GuarantorFieldID.SSN, localCache);
            _globalCache.SetPropertyValue(internalEntity, EntityType, p => p.Address1, dcRow, GuarantorFieldID.Address1, localCache);
            _globalCache.SetPropertyValue(internalEntity, EntityType, p => p.Address2, dcRow, GuarantorFieldID.Address2, localCache);
            _globalCache.SetPropertyValue(internalEntity, EntityType, p => p.City, dcRow, GuarantorFieldID.City, localCache);
            _globalCache.SetPropertyValue(internalEntity, EntityType, p => p.State, dcRow, GuarantorFieldID.State, localCache);
            _globalCache.SetPropertyValue(internalEntity, EntityType, p => p.ZipCode, dcRow, GuarantorFieldID.ZipCode, localCache);
            _globalCache.SetPropertyValue(internalEntity, EntityType, p => p.HomePhone, dcRow, GuarantorFieldID.HomePhone, localCache);
            _globalCache.SetPropertyValue(internalEntity, EntityType, p => p.WorkPhone, dcRow, GuarantorFieldID.WorkPhone, localCache);
            _globalCache.SetPropertyValue(internalEntity, EntityType, p => p.Email, dcRow, GuarantorFieldID.Email, localCache);
        }
    }
}
