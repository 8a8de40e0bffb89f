/*
 * Static layer for clinical assessments in which each method passes its arguments unchanged to
 * ClinicalAssessmentDAO and returns its result. Only the fetch by ID, Add and Update take a
 * context from the caller; the list, delete, code lookup and copy fetch take none. Add and Update
 * pass a CustomTab along with the assessment, and Update also passes the tab fields that the
 * caller removed.
 */
using System.Collections.Generic;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Guides;
using MelriRel.DataAccess.Entities;
using System.Linq;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.Guides
{
    public static class ClinicalAssessmentMgr
    {
        public static IQueryable<ClinicalAssessment> GetList()
        {
            return ClinicalAssessmentDAO.GetList();
        }
        
        public static ClinicalAssessment GetSingle(IDataContextWrapper dc, int ID)
        {
            return ClinicalAssessmentDAO.GetSingle(dc, ID);
        }
        
        public static void Delete(int id)
        {
            ClinicalAssessmentDAO.Delete(id);
        }
        
        public static ClinicalAssessment GetSingleForCopy(int id)
        {
            return ClinicalAssessmentDAO.GetSingleForCopy(id);
        }

        public static ClinicalAssessment GetSingleByCode(string code)
        {
            return ClinicalAssessmentDAO.GetSingleByCode(code);
        }

        /// <summary>
        /// The assessment, its tab and the removed fields go to the DAO in one call with the same
        /// context dc.
        /// </summary>
        public static void Update(IDataContextWrapper dc, ClinicalAssessment clinicalAssessment, CustomTab customTab, IList<CustomTabField> deletedFields)
        {
            ClinicalAssessmentDAO.Update(dc, clinicalAssessment, customTab, deletedFields);
        }

        public static void Add(IDataContextWrapper dc, ClinicalAssessment clinicalAssessment, CustomTab customTab, bool isCopy)
        {
            ClinicalAssessmentDAO.Add(dc, clinicalAssessment, customTab, isCopy);
        }
    }
}
