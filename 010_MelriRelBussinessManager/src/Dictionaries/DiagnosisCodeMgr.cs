using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using WinApp;
using WinApp.Enums;
using WinApp.Objects;
using WinApp.UICommon;

using Doddle.Linq.Audit.Combs;
using Doddle.Linq.Audit.ExceptionMgr;

using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Adapter;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.BizEntities;

namespace MelriRel.BussinessManager.Dictionaries
{
    /// <summary>
    /// Thin static facade over DiagnosisCodeDAO. Methods without a dc parameter leave the data
    /// context choice to the DAO.
    /// </summary>
    public static class DiagnosisCodeMgr
    {
        #region Public Members

        /// <summary>
        /// Gets the single.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public static DiagnosisCode GetSingle(IDataContextWrapper dc, int id)
        {
            return DiagnosisCodeDAO.Instance.GetSingle(dc, id);
        }
        #endregion
        
        /// <summary>
        /// Returns a deferred query over the slim diagnosis code view. The caller enumerates it
        /// later against the context created here.
        /// </summary>
        public static System.Linq.IQueryable<MelriRel.DataAccess.Entities.vSlimDiagnosisCode> GetvSlimDiagnosisCodeList(bool includeInactive, bool isForSuperBill = false)
        {
            IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create(false);
            if (includeInactive)
            {

                // includeInactive takes precedence, so isForSuperBill is ignored and every code is
                // returned.
                return dc.GetEntities<MelriRel.DataAccess.Entities.vSlimDiagnosisCode>();
            }
            else
            {
                if (isForSuperBill)
                {
                    // The IDs are materialized now. The "today" set is therefore fixed when this
                    // method runs, not when the returned query is enumerated. Each ID is sent to
                    // SQL as a parameter of an IN list.
                    List<int> diagnosisCodeIDsToday = dc.PatientProblems.Where(p => p.CreatedDate.Date == DateTime.Today && p.PrimaryDiagnosisCodeID.HasValue).Select(p => p.PrimaryDiagnosisCodeID.Value).ToList();
                    // An inactive code still appears on a superbill when a patient problem created
                    // today uses it as primary diagnosis. For example, inactive code 12 used this
                    // morning is included.
                    return dc.GetEntities<vSlimDiagnosisCode>().Where(x => x.Inactive == false || diagnosisCodeIDsToday.Contains(x.ID));
                }
                else
                {
                    return dc.GetEntities<vSlimDiagnosisCode>().Where(x => x.Inactive == false);
                }
            }

        }
    

        /// <summary>
        /// Retrieves a diagnosis code by the specified Code.
        /// </summary>
        /// <param name="code">The Code.</param>
        public static DiagnosisCode GetSingleByCode(string code)
        {
            // No dc is passed, so the lookup runs outside any caller's pending changes.
            return DiagnosisCodeDAO.GetSingleByCode(code);
        }
        /// <summary>
        /// Retrieves a diagnosis code for copying.
        /// </summary>
        /// <param name="id">The id.</param>
        public static DiagnosisCode GetSingleForCopy(int id)
        {
            return DiagnosisCodeDAO.GetSingleForCopy(id);
        }
        // Queued for insert (C-CDA import); saved with the next SubmitChanges.
        public static void Add(IDataContextWrapper dc, DiagnosisCode entity)
        {
            entity.CreatedDate = entity.ModifiedDate = DateTime.Now;
            entity.CreatedBy = entity.ModifiedBy = App.UserName;
            dc.InsertOnSubmit(entity);
        }
        /// <summary>
        /// Adds the specified dc.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="entity">The entity.</param>
        /// <param name="datas">The datas.</param>
        /// <param name="isCopy">The is copy.</param>
        /// <returns>Returns the newly added ID</returns>
        public static int Add(IDataContextWrapper dc, DiagnosisCode entity, IList<WinApp.GeneralModules.DataAccess.Entities.CustomFieldData> datas, bool isCopy)
        {
            // datas holds the custom field values saved with the code. isCopy is passed through
            // unchanged.
            return DiagnosisCodeDAO.Instance.Add(dc, entity, datas, isCopy);
        }
        /// <summary>
        /// Updates the specified dc.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="entity">The entity.</param>
        /// <param name="datas">The datas.</param>
        public static void Update(IDataContextWrapper dc, DiagnosisCode entity, IList<WinApp.GeneralModules.DataAccess.Entities.CustomFieldData> datas)
        {
            DiagnosisCodeDAO.Instance.Update(dc, entity, datas);
        }

        /// <summary>
        /// Deletes the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        public static void Delete(int id)
        {
            // Deletes by ID only, in a context the DAO chooses, not one from the caller.
            DiagnosisCodeDAO.Delete(id);
        }

        /// <summary>
        /// Gets the medication indication patient problem datas.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <returns>Returns the list of </returns>
        public static IList<PatientMedicationIndicationData> GetPatientMedicationIndicationDatas(
            IDataContextWrapper dc)
        {
            return DiagnosisCodeDAO.GetPatientMedicationIndicationDatas(dc);
        }
        /// <summary>
        /// Retrieves a diagnosis code by ICD code value using a whitespace insensitive method.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="icdCode">The icd code.</param>
        public static DiagnosisCode GetSingleByWhiteSpaceInsensitiveICD9Code(IDataContextWrapper dc, string icdCode)
        {
            return DiagnosisCodeDAO.GetSingleByWhiteSpaceInsensitiveICD9Code(dc, icdCode);
        }

        /// <summary>
        /// Retrieves a diagnosis code by ICD code value using a whitespace insensitive method.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="icdCode">The icd code.</param>
        public static DiagnosisCode GetSingleByWhiteSpaceInsensitiveICD10Code(IDataContextWrapper dc, string icdCode)
        {
            return DiagnosisCodeDAO.GetSingleByWhiteSpaceInsensitiveICD10Code(dc, icdCode);
        }
        /// <summary>
        /// Gets a List of entities by a list of entity ID's.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="entityIDs">The entity I ds.</param>
        /// <param name="includeInctive">The include inctive.</param>
        public static IList<DiagnosisCode> GetList(IDataContextWrapper dc, int[] entityIDs, bool includeInctive)
        {
            // includeInctive is passed through as named. An empty entityIDs array gives an empty
            // list.
            return DiagnosisCodeDAO.GetList(dc, entityIDs, includeInctive);
        }
        /// <summary>
        /// Gets the list by codes.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="icd9Codes">The icd9 codes.</param>
        /// <param name="icd10Codes">The icd10 codes.</param>
        /// <param name="snomedCodes">The snomed codes.</param>
        public static IList<DiagnosisCode> GetListByCodes(IDataContextWrapper dc, List<string> icd9Codes,
            List<string> icd10Codes, List<string> snomedCodes)
        {
            // Each code list matches its own code system: ICD-9, ICD-10 or SNOMED.
            return DiagnosisCodeDAO.GetListCodes(dc, icd9Codes, icd10Codes, snomedCodes);
        }
    }
}
