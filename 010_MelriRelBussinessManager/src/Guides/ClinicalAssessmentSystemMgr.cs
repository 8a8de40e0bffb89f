/*
 * Static layer for clinical assessment systems. Lists, code and ID lookups, copy fetches, add,
 * update and delete are passed to ClinicalAssessmentSystemDAO, and only the name lookup queries
 * the context itself. Add takes three tabs labelled positive, negative and other. Update pairs
 * each of those tabs with a list of fields, and both return the DAO's int.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Guides;
using WinApp.GeneralModules.DataAccess.Entities;
using MelriRel.DataAccess.Entities;
using WinApp.UICommon;
using WinApp.DataHelpers;

namespace MelriRel.BussinessManager.Guides
{
    public static class ClinicalAssessmentSystemMgr
    {
        public static IQueryable<ClinicalAssessmentSystem> GetList()
        {
            return ClinicalAssessmentSystemDAO.GetList();
        }
        
        public static ClinicalAssessmentSystem GetSingle(IDataContextWrapper dc, int id)
        {
            return ClinicalAssessmentSystemDAO.GetSingle(dc, id);
        }

        public static ClinicalAssessmentSystem GetSingleByCode(IDataContextWrapper dc, string code)
        {
            return ClinicalAssessmentSystemDAO.GetSingleByCode(dc, code);
        }

        /// <summary>
        /// Compares names with their spaces ignored, so an input of "Heart Lung" matches a stored
        /// "HeartLung" or "Heart  Lung". If several stored names reduce to the same text, the first
        /// row found is returned.
        /// </summary>
        public static ClinicalAssessmentSystem GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            // The input loses all of its whitespace, while each stored name below loses only
            // spaces and is then trimmed.
            var compareText = name?.RemoveWhiteSpace();

            // Blank text after stripping returns null before any query runs.
            if (StringHelper.IsBlank(compareText))
            {
                return null;
            }

            // Rows whose Name is null are skipped rather than compared.
            return dc.ClinicalAssessmentSystems.FirstOrDefault(entity => entity.Name != null && entity.Name.Replace(" ", string.Empty).Trim() == compareText);
        }
        
        public static ClinicalAssessmentSystem GetSingleForCopy(int id)
        {
            return ClinicalAssessmentSystemDAO.GetSingleForCopy(id);
        }
        
        public static int Add(IDataContextWrapper dc, ClinicalAssessmentSystem entity, bool isCopy,
            CustomTab positiveCustomTab, CustomTab negativeCustomTab, CustomTab otherCustomTab)
        {
            return ClinicalAssessmentSystemDAO.Add(dc, entity, isCopy, positiveCustomTab, negativeCustomTab, otherCustomTab);
        }
        
        public static int Update(IDataContextWrapper dc, ClinicalAssessmentSystem entity, Tuple<CustomTab, IList<CustomTabField>> positive, 
            Tuple<CustomTab, IList<CustomTabField>> negative, Tuple<CustomTab, IList<CustomTabField>> other)
        {
            return ClinicalAssessmentSystemDAO.Update(dc, entity, positive, negative, other);
        }
        
        public static void Delete(int id)
        {
            ClinicalAssessmentSystemDAO.Delete(id);
        }
    }
}
