/*
 * Imports external attorney rows into inside Attorney entities, plugging attorney-specific steps
 * into the PersonOrgSynchronizer base. Duplicate detection matches rows to existing attorneys by
 * full title, ignoring whitespace and case. MarkDuplicate does this for a whole table with one
 * batched query, and MarkExternalRowAsDuplicate does it for a single row. Loading, adding and
 * updating go through AttorneyMgr. CopyProperties fills the attached PersOrg from the row, then
 * forces its type fields and mirrors its full title into the attorney's Name.
 */
using System.Collections.Generic;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;
using System.Linq;
using System.Data;
using MelriRel.BussinessManager.Dictionaries;
using WinApp.DataHelpers;
using MelriRel.DataAccess.LytecEntities;
using WinApp.Objects;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    public class AttorneySynchronizer : PersonOrgSynchronizer<Attorney>, IMarkDuplicateSynchronizer
    {
        public AttorneySynchronizer(SynchronizerData synchronizerData) : base(synchronizerData)
        {

        }

        /// <summary>
        /// Identifies to the base synchronizer which entity kind this class handles.
        /// </summary>
        internal override LytecEntityType EntityType => MelriRel.DataAccess.LytecEntities.LytecEntityType.Attorney;

        public void MarkDuplicate(IDataContextWrapper dc, LytecDataTable dataTable)
        {
            // Every row is kept in this map and walked below, so each row gets a RowDuplicateInfo,
            // including rows whose title is blank.
            Dictionary<LytecDataRow, string> externalIDs = _globalCache.GetCellValueMap(dataTable, AttorneyFieldID.FullTitle);
            // Blank titles are left out and repeats collapsed, so the single database query
            // carries each name once.
            IList<string> externalNamesAllowDup = externalIDs.Select(x => x.Value).Where(x => !x.IsBlank()).Distinct().ToList();
            IList<Attorney> insideAttroneys = AttorneyDAO.GetListByWhiteSpaceInsensitiveName(dc, externalNamesAllowDup);
            foreach (KeyValuePair<LytecDataRow, string> rowValue in externalIDs) {
                // The query's match is repeated in memory with all whitespace removed and
                // current-culture case ignored. For example, a row reading "A B  Legal" pairs with
                // a stored "ab legal". If several attorneys match, the first returned one is used.
                Attorney attorney = insideAttroneys.FirstOrDefault(x => string.Equals(x.PersOrg.FullTitle?.RemoveWhiteSpace(), rowValue.Value?.RemoveWhiteSpace(), System.StringComparison.CurrentCultureIgnoreCase));
                if (attorney != null) {
                    // On a hit, the row is marked duplicate with the existing attorney's ID and
                    // its stored full title.
                    rowValue.Key.RowDuplicateInfo = new RowDuplicateInfo(true, new IDName(attorney.ID, attorney.PersOrg.FullTitle));
                }
                else {
                    // With no hit, the row is marked not duplicate, with ID 0 and an empty name.
                    rowValue.Key.RowDuplicateInfo = new RowDuplicateInfo(false, new IDName(0, string.Empty));
                }
            }
        }

        /// <summary>
        /// Looks up one row's title the same whitespace-insensitive way. A miss gives ID 0 with an
        /// empty name. A hit pairs the attorney's ID with the name as read from the row, not the
        /// stored title.
        /// </summary>
        protected override IDName MarkExternalRowAsDuplicate(IDataContextWrapper dc, DataRow externalDataRow)
        {
            string name = _globalCache.GetCellString(externalDataRow, AttorneyFieldID.FullTitle);
            Attorney attorney = AttorneyDAO.GetSingleByWhiteSpaceInsensitiveName(dc, name);
            if (attorney == null) {
                return new IDName(0, string.Empty);
            }
            return new IDName(attorney.ID, name);
        }

        /// <summary>
        /// Left empty: no related entities are detached for attorneys.
        /// </summary>
        protected override void DetachEntityRelationship(Attorney insideEntity)
        {

        }

        internal override IList<Attorney> GetInsideEntitiesCore(IDataContextWrapper dc, List<string> insideEntityIDs,
            List<string> lytecPKIDs)
        {
            // Inside IDs arrive as strings and are converted with GetInt before the manager
            // lookup.
            return AttorneyMgr.GetList(dc, insideEntityIDs.Select(x => x.GetInt()).ToList()).ToList();
        }

        protected override void Add(IDataContextWrapper dc, Attorney entity, 
            System.Collections.Generic.IReadOnlyList<int> adminGroupIDs,
            string lytecPKID, LytecLocalCache localCache)
        {
            AttorneyMgr.Add(dc, entity, false);
        }

        protected override void Update(IDataContextWrapper dc, Attorney entity,
            System.Collections.Generic.IReadOnlyList<int> adminGroupIDs)
        {
            AttorneyMgr.Update(dc, entity);
        }


        protected override void CopyProperties(DcDataRow dcRow, Attorney internalEntity, LytecLocalCache localCache)
        {
            //people org
            if (internalEntity.PersOrg == null) internalEntity.PersOrg = new PersOrg();
            // Copies the shared person/organization fields from the row into PersOrg, which is
            // created on the line above when absent, using the attorney column layout.
            CopyPeopleBaseInformation(dcRow, internalEntity.PersOrg, MelriRel.DataAccess.LytecEntities.LytecAttorneyColumn.Instance,
                null);

            // These are set after the shared copy, so they take precedence over anything it wrote
            // to these fields.
            internalEntity.PersOrg.TypeID = 1;
            internalEntity.PersOrg.IsPerson = false;
            // The lookups and screens read the attorney's own Name.
            internalEntity.Name = internalEntity.PersOrg.FullTitle;
        }

    }
}
