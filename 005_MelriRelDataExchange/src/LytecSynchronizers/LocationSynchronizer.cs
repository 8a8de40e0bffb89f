/*
 * Synchronizes Lytec location rows into local Location entities, each backed by a PersOrg record.
 * Lookups go through LocationMgr, while adds and updates go through PersOrgMgr. Duplicate
 * detection reads one row's FullTitle and looks up a location by whitespace-insensitive name.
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
    public class LocationSynchronizer : PersonOrgSynchronizer<Location>
    {
        public LocationSynchronizer(SynchronizerData synchronizerData)
            : base(synchronizerData)
        { }

        internal override LytecEntityType EntityType
        {
            get
            {
                return LytecEntityType.Location;
            }
        }

        /// <summary>
        /// Returns the matched location's ID with the name read from the row. If nothing matches,
        /// it returns ID 0 with an empty name.
        /// </summary>
        protected override IDName MarkExternalRowAsDuplicate(IDataContextWrapper dc, DataRow externalDataRow)
        {
            var name = _globalCache.GetCellString(externalDataRow, LocationFieldID.FullTitle);
            var location = LocationDAO.GetSingleByWhiteSpaceInsensitiveName(dc, name);
            if (location == null)
            {
                return new IDName(0, string.Empty);
            }
            return new IDName(location.ID, name);
        }

        protected override void DetachEntityRelationship(Location insideEntity)
        { }

        internal override IList<Location> GetInsideEntitiesCore(IDataContextWrapper dc, List<string> insideEntityIDs, List<string> lytecPKIDs)
        {
            // Inside IDs arrive as strings and are converted with GetInt before the lookup.
            return LocationMgr.GetList(dc, insideEntityIDs.Select(x => x.GetInt()).ToArray()).ToList();
        }

        protected override void Add(IDataContextWrapper dc, Location entity, IReadOnlyList<int> adminGroupIDs, string lytecPKID, LytecLocalCache localCache)
        {
            // Sets the PersOrg type to Location before the add. PersOrgMgr.Add receives both the
            // PersOrg and the Location that owns it.
            entity.PersOrg.TypeID = (int)PersOrgType.Location;
            PersOrgMgr.Add(dc, entity.PersOrg, entity, null,false);
        }

        protected override void Update(IDataContextWrapper dc, Location entity, IReadOnlyList<int> adminGroupIDs)
        {
            // Only the PersOrg is passed to the update call; the Location object itself is not.
            PersOrgMgr.UpdateWithoutUpdatingReferringPhysicainDirectEmail(dc, entity.PersOrg);
        }

        protected override void CopyProperties(DcDataRow dc, Location internalEntity, LytecLocalCache localCache)
        {
            // A new entity may have no PersOrg yet, so one is created before the base copy fills
            // it.
            if (internalEntity.PersOrg == null) internalEntity.PersOrg = new PersOrg();
            CopyPeopleBaseInformation(dc, internalEntity.PersOrg, LytecLocationColumn.Instance);
            // Set after the base copy, so the type and IsPerson flag do not depend on the row's
            // contents.
            internalEntity.PersOrg.TypeID = (int)PersOrgType.Location;
            internalEntity.PersOrg.IsPerson = false;
            internalEntity.Name = internalEntity.PersOrg.FullTitle;
        }
    }
}
