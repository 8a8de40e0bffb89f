/*
 * Synchronizes providers from Lytec into Provider records. Each provider carries a PersOrg, a
 * ProviderLicense and a Location, and the code builds on the person/organization support of
 * PersonOrgSynchronizer. Duplicates are found by full title, either for a whole table at once
 * through MarkDuplicate or for a single row through MarkExternalRowAsDuplicate. CopyProperties
 * fills the base person data, the license fields and the Location, which is resolved from the
 * Lytec value. That Location lookup is why the synchronizer declares LocationSynchronizer as a
 * dependency.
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
using WinApp.Objects;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    public class ProviderSynchronizer : PersonOrgSynchronizer<Provider>, IMarkDuplicateSynchronizer
    {
        public ProviderSynchronizer(SynchronizerData synchronizerData)
            : base(synchronizerData) { }

        internal override LytecEntityType EntityType
        {
            get { return LytecEntityType.Provider; }
        }

        /// <summary>
        /// Handles duplicate marking for the whole table with one query instead of one query per
        /// row. It maps each row to its FullTitle cell, collects the distinct non-blank titles,
        /// fetches the matching providers in a single call, and then writes a RowDuplicateInfo onto
        /// every row in the map, matched or not.
        /// </summary>
        public void MarkDuplicate(IDataContextWrapper dc, LytecDataTable dataTable)
        {
            Dictionary<LytecDataRow, string> rowValueMap = _globalCache.GetCellValueMap(dataTable, ProviderFieldID.FullTitle);
            // Distinct keeps the query list short when many rows share a title, and blank titles
            // are left out of the query.
            List<string> titles = rowValueMap.Select(x => x.Value).Where(x => !x.IsBlank()).Distinct().ToList();

            var providers = ProviderDAO.GetListByWhiteSpaceInsensitiveName(dc, titles);
            foreach (var rowValue in rowValueMap)
            {
                // Both sides go through RemoveWhiteSpace and are compared with current-culture
                // case-insensitive rules, so "SMITH" and "smith" count as equal. When several
                // providers compare equal, the first one in the fetched list is used.
                var provider = providers.FirstOrDefault(x =>
                    string.Equals(x.PersOrg.FullTitle?.RemoveWhiteSpace(), rowValue.Value?.RemoveWhiteSpace(),
                        StringComparison.CurrentCultureIgnoreCase));
                if (provider != null)
                {
                    // Unlike MarkExternalRowAsDuplicate, the name recorded here is the stored
                    // provider's FullTitle, not the row's text.
                    rowValue.Key.RowDuplicateInfo = new RowDuplicateInfo(true, new IDName(provider.ID, provider.PersOrg.FullTitle));
                }
                else
                {
                    // Rows with no match are marked as non-duplicates with ID 0 and an empty name.
                    // This replaces any RowDuplicateInfo the row held before.
                    rowValue.Key.RowDuplicateInfo = new RowDuplicateInfo(false, new IDName(0, string.Empty));
                }
            }
        }

        /// <summary>
        /// The single-row counterpart of MarkDuplicate. It looks up one provider by the row's
        /// FullTitle and returns ID 0 with an empty name when nothing is found.
        /// </summary>
        protected override IDName MarkExternalRowAsDuplicate(IDataContextWrapper dc, DataRow externalDataRow)
        {
            string externalName = _globalCache.GetCellString(externalDataRow, ProviderFieldID.FullTitle);
            Provider insideEntity = ProviderDAO.GetSingleByWhiteSpaceInsensitiveName(dc, externalName);
            if (insideEntity == null)
            {
                return new IDName(0, string.Empty);
            }

            return new IDName(insideEntity.ID, externalName);
        }

        protected override void DetachEntityRelationship(Provider insideEntity)
        {
            // Clears the provider's Location reference. ReferringPhysician and the other
            // synchronizers in this document have nothing to detach.
            insideEntity.Location = null;
        }

        internal override IList<Provider> GetInsideEntitiesCore(IDataContextWrapper dc, List<string> insideEntityIDs, List<string> lytecPKIDs)
        {
            return ProviderMgr.GetList(dc, insideEntityIDs.Select(x => x.GetInt()).ToArray()).ToList();
        }

        protected override void Add(IDataContextWrapper dc, Provider entity, IReadOnlyList<int> adminGroupIDs, string lytecPKID, LytecLocalCache localCache)
        {
            ProviderMgr.Add(dc, entity, null, false);
        }

        protected override void Update(IDataContextWrapper dc, Provider entity, IReadOnlyList<int> adminGroupIDs)
        {
            ProviderMgr.Update(dc, entity);
        }

        /// <summary>
        /// Lists LocationSynchronizer because CopyProperties resolves Location against dc.Locations
        /// through GetLocation.
        /// </summary>
        public override IList<Type> GetDependencies()
        {
            var dependencies = new List<Type>();
            dependencies.Add(typeof(LocationSynchronizer));
            return dependencies;
        }

        protected override void CopyProperties(DcDataRow dc, Provider internalEntity, LytecLocalCache localCache)
        {
            // The nested objects are created only when missing, so an existing entity keeps its
            // PersOrg and ProviderLicense, and the SetPropertyValue calls below always have a
            // target.
            if (internalEntity.PersOrg == null) internalEntity.PersOrg = new PersOrg();
            CopyPeopleBaseInformation(dc, internalEntity.PersOrg, LytecProviderColumn.Instance);

            if (internalEntity.ProviderLicense == null)
            {
                internalEntity.ProviderLicense = new ProviderLicense();
            }
            LytecEntityType entityType = EntityType;
            var license = internalEntity.ProviderLicense;
            // Every license field is copied through _globalCache from the ProviderFieldID column
            // of the same name. SSN is the exception and comes from LicenseSSN.
            _globalCache.SetPropertyValue(license, entityType, l => license.UPIN, dc, ProviderFieldID.UPIN);
            _globalCache.SetPropertyValue(license, entityType, l => license.NPI, dc, ProviderFieldID.NPI);
            _globalCache.SetPropertyValue(license, entityType, l => license.GroupNPI, dc, ProviderFieldID.GroupNPI);
            _globalCache.SetPropertyValue(license, entityType, l => license.DEANumber, dc, ProviderFieldID.DEANumber);
            _globalCache.SetPropertyValue(license, entityType, l => license.SSN, dc, ProviderFieldID.LicenseSSN);
            _globalCache.SetPropertyValue(license, entityType, l => license.SignatureOnFile, dc, ProviderFieldID.SignatureOnFile);
            _globalCache.SetPropertyValue(license, entityType, l => license.StateLicense1, dc, ProviderFieldID.StateLicense1);
            _globalCache.SetPropertyValue(license, entityType, l => license.StateLicense2, dc, ProviderFieldID.StateLicense2);
            _globalCache.SetPropertyValue(license, entityType, l => license.Other1, dc, ProviderFieldID.Other1);

            // These fixed values are set after CopyPeopleBaseInformation, so they override
            // whatever that call wrote to TypeID or IsPerson.
            internalEntity.ProviderTypeID = 1;
            // Location is not copied directly; the Lytec value is passed to GetLocation with
            // localCache to find the matching Location entity.
            _globalCache.SetPropertyValue(internalEntity, entityType, l => internalEntity.Location, dc, ProviderFieldID.Location, localCache, GetLocation);
            internalEntity.PersOrg.TypeID = 5;
            internalEntity.PersOrg.IsPerson = false;
        }

        /// <summary>
        /// Converts a Lytec cell into a Location entity. It uses the data context carried in the
        /// mapping and calls GetEntityCore with the Location entity type over dc.Locations.
        /// </summary>
        private Location GetLocation(DcValueMapping lytecValue)
        {
            IDataContextWrapper dc = lytecValue.Dc;
            return lytecValue.GetEntityCore(LytecEntityType.Location, dc.Locations);
        }
    }
}
