/*
 * Synchronizes Lytec insurance-company rows into local InsuranceCompany entities and flags
 * incoming rows whose title matches a company already stored. MarkDuplicate works on a whole table
 * with one lookup query, and MarkExternalRowAsDuplicate checks a single row. CopyProperties fills
 * the company's PersOrg from the row and sets the company Name from that record's full title. Add
 * and Update then pass the entity to InsuranceCompanyMgr.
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
using WinApp.UICommon;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    public class InsuranceCompanySynchronizer : PersonOrgSynchronizer<InsuranceCompany>, IMarkDuplicateSynchronizer
    {
        public InsuranceCompanySynchronizer(SynchronizerData synchronizerData)
            : base(synchronizerData)
        { }

        internal override LytecEntityType EntityType
        {
            get
            {
                return LytecEntityType.InsuranceCompany;
            }
        }

        public void MarkDuplicate(IDataContextWrapper dc, LytecDataTable dataTable)
        {
            // Pairs each row with its FullTitle cell. The row object is the key, so the loop below
            // can write duplicate info straight onto it.
            var cellValueMap = _globalCache.GetCellValueMap(dataTable, InsuranceCompanyFieldID.FullTitle);
            // Blank titles are dropped and repeats are collapsed, so the lookup query receives
            // each distinct name once.
            var names = cellValueMap.Select(x => x.Value).Where(x => !StringHelper.IsBlank(x)).Distinct().ToList();

            // Fetches candidates for all rows in one query instead of one query per row.
            var insuranceCompanies = InsuranceCompanyDAO.GetListByWhiteSpaceInsensitiveName(dc, names);
            foreach (var rowValue in cellValueMap)
            {
                // Matches in memory the way the query does: whitespace is removed from both sides
                // and case is ignored under the current culture. For example, "Blue  Cross"
                // matches a stored "bluecross". If several companies match, the first one returned
                // wins.
                var ic = insuranceCompanies.FirstOrDefault(x => string.Equals(x.PersOrg.FullTitle?.RemoveWhiteSpace(), rowValue.Value?.RemoveWhiteSpace(), System.StringComparison.CurrentCultureIgnoreCase));
                if (ic != null)
                {
                    // Records the matched company's ID and its stored title, not the text from the
                    // row.
                    rowValue.Key.RowDuplicateInfo = new RowDuplicateInfo(true, new IDName(ic.ID, ic.PersOrg.FullTitle));
                }
                else
                {
                    // ID 0 with an empty name marks a row as having no match.
                    rowValue.Key.RowDuplicateInfo = new RowDuplicateInfo(false, new IDName(0, string.Empty));
                }
            }
        }

        /// <summary>
        /// Single-row version of the duplicate check. On a match it returns the name read from the
        /// row, not the stored title that MarkDuplicate uses.
        /// </summary>
        protected override IDName MarkExternalRowAsDuplicate(IDataContextWrapper dc, DataRow externalDataRow)
        {
            var name = _globalCache.GetCellString(externalDataRow, InsuranceCompanyFieldID.FullTitle);
            var ic = InsuranceCompanyDAO.GetSingleByWhiteSpaceInsensitiveName(dc, name);
            if (ic == null)
            {
                return new IDName(0, string.Empty);
            }
            return new IDName(ic.ID, name);
        }

        protected override void DetachEntityRelationship(InsuranceCompany insideEntity)
        { }

        internal override IList<InsuranceCompany> GetInsideEntitiesCore(IDataContextWrapper dc, List<string> insideEntityIDs, List<string> lytecPKIDs)
        {
            return InsuranceCompanyMgr.GetList(dc, insideEntityIDs.Select(w => w.GetInt()).ToArray()).ToList();
        }

        protected override void Add(IDataContextWrapper dc, InsuranceCompany entity, IReadOnlyList<int> adminGroupIDs, string lytecPKID
            , LytecLocalCache localCache)
        {
            InsuranceCompanyMgr.Add(dc, entity, null, false);
        }

        protected override void Update(IDataContextWrapper dc, InsuranceCompany entity, IReadOnlyList<int> adminGroupIDs)
        {
            InsuranceCompanyMgr.Update(dc, entity, null);
        }

        protected override void CopyProperties(DcDataRow dc, InsuranceCompany internalEntity, LytecLocalCache localCache)
        {
            // A new entity may arrive without a PersOrg, so one is created before copying into it.
            if (internalEntity.PersOrg == null) internalEntity.PersOrg = new PersOrg();
            CopyPeopleBaseInformation(dc, internalEntity.PersOrg, LytecInsuranceCompanyColumn.Instance);
            // Runs after the base copy, so these values replace whatever the row supplied.
            internalEntity.PersOrg.TypeID = (int)PersOrgType.Business;
            internalEntity.PersOrg.IsPerson = false;
            // Keeps Name equal to FullTitle, the value that duplicate matching compares.
            internalEntity.Name = internalEntity.PersOrg.FullTitle;
        }
    }
}
