/*
 * Synchronizes schedule resources between Lytec rows and inside ScheduleResource records through
 * the shared Synchronizer base. Existing records are loaded by their inside IDs, and new ones are
 * time-stamped and inserted. External rows are matched to existing resources by name, ignoring
 * whitespace. Row copying reads only the resource name through the global cache.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.LytecEntities;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.Objects;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    public class ScheduleResourceSynchronizer : Synchronizer<ScheduleResource>
    {
        public ScheduleResourceSynchronizer(SynchronizerData synchronizerData)
            : base(synchronizerData)
        { }

        internal override LytecEntityType EntityType
        {
            get { return LytecEntityType.ScheduleResource; }
        }

        protected override void DetachEntityRelationship(ScheduleResource insideEntity)
        { }

        internal override IList<ScheduleResource> GetInsideEntitiesCore
            (IDataContextWrapper dc, List<string> insideEntityIDs, List<string> lytecPKIDs)
        {
            // Inside IDs arrive as strings and are converted to ints for the DAO query; the Lytec
            // key list is not used here.
            return ScheduleResourceDAO.GetList
                (dc.CastTo<IGMDataContextWrapper>(), insideEntityIDs.Select(x => x.GetInt()).ToArray()).ToList();
        }

        protected override void Add(IDataContextWrapper dc, ScheduleResource entity
            , IReadOnlyList<int> adminGroupIDs, string lytecPKID, LytecLocalCache localCache)
        {
            // Both timestamps receive the same DateTime.Now value, so a newly added resource shows
            // equal created and modified times.
            entity.CreatedDate = entity.ModifiedDate = System.DateTime.Now;
            ScheduleResourceDAO.Add(dc.CastTo<IGMDataContextWrapper>(), entity);
        }

        protected override void Update(IDataContextWrapper dc, ScheduleResource entity
            , IReadOnlyList<int> adminGroupIDs)
        { }

        protected sealed override IDName MarkExternalRowAsDuplicate(IDataContextWrapper dc, DataRow externalDataRow)
        {
            string name = _globalCache.GetCellString(externalDataRow, ScheduleResourceFieldID.Name);
            // Matching ignores whitespace, so a row name spaced differently from a stored resource
            // name still resolves to that resource.
            ScheduleResource schedReason = ScheduleResourceDAO.GetSingleByWhiteSpaceInsensitiveName
                (dc.CastTo<IGMDataContextWrapper>(), name);
            // No match yields ID 0 with an empty name; a match returns the stored ID paired with
            // the row's name as read, not the stored spelling.
            if (schedReason == null)
            {
                return new IDName(0, string.Empty);
            }
            return new IDName(schedReason.ID, name);
        }

        protected override void CopyProperties(DcDataRow dc, ScheduleResource internalEntity
            , LytecLocalCache localCache)
        {
            var entityType = this.EntityType;
            _globalCache.SetPropertyValue(
                     internalEntity, entityType, p => p.Name, dc, ScheduleResourceFieldID.Name);
        }
    }
}
