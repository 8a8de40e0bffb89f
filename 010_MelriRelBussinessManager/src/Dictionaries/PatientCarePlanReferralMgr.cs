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
using MelriRel.DataAccess.ReportEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.BussinessManager.Dictionaries
{
    /// <summary>
    /// Static helpers for one patient's care plan referrals. Instance exists, but every method
    /// shown here is static.
    /// </summary>
    public class PatientCarePlanReferralMgr : BasePatientMgr
    {
        #region Singleton

        public static readonly PatientCarePlanReferralMgr Instance = new PatientCarePlanReferralMgr();

        #endregion

        #region Public Methods

        /// <summary>
        /// Retrieves an existing entity.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="id">The ID.</param>
        public static PatientCarePlanReferral GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientCarePlanReferralDAO.Instance.GetSingle(dc, id);
        }
        /// <summary>
        /// Gets a list of PatientCarePlanReferrals.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="patientId">The patient id.</param>
        public static IQueryable<PatientCarePlanReferral> GetList(IDataContextWrapper dc, int patientId)
        {
            // The query is deferred. It runs against dc when enumerated, so dc must still be
            // usable then.
            return PatientCarePlanReferralDAO.GetList(dc, patientId);
        }
        /// <summary>
        /// Saves the or update.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="entity">The entity.</param>
        /// <param name="patientID">The patient id.</param>
        /// <returns></returns>
        public static PatientCarePlanReferral SaveOrUpdate(IDataContextWrapper dc, PatientCarePlanReferral entity, int patientID)
        {
            PatientCarePlanReferral target = null;

            // ID 0 marks a new referral. Any other ID updates the stored row.
            if (entity.ID == 0)
            {
                target = new PatientCarePlanReferral();
                entity.Map(target, dc);

                // patientID is used only when adding. The update path keeps the patient already
                // stored on the row.
                target.Patient = PatientDAO.GetSingle(dc, patientID, false);

                // Add new care plan referral
                PatientCarePlanReferralDAO.Instance.Add(dc, target);
            }
            else
            {
                target = dc.PatientCarePlanReferrals.FirstOrDefault(x => x.ID == entity.ID);

                // An unknown ID maps nothing and returns null, but SubmitChanges below still runs.
                if (target != null)
                {
                    entity.Map(target, dc);
                    PatientCarePlanReferralDAO.Instance.Update(dc, target);
                }
            }

            dc.SubmitChanges();

            return target;
        }
        /// <summary>
        /// Saves the or update.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="patientID">The patient id.</param>
        /// <returns></returns>
        public static PatientCarePlanReferral SaveOrUpdate(PatientCarePlanReferral entity, int patientID)
        {
            // Resolves a new data context from the registry for this one save.
            return SaveOrUpdate(L.Get<IDataContextWrapperFactory>().Create(true), entity, patientID);
        }
        /// <summary>
        /// Gets the report entity list.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="patientID">The patientID.</param>
        /// <returns>Returns the list of report entitites.</returns>
        public static IList<PatientCarePlanReferralReportEntity> GetReportEntityList(DataContextWrapper dc, int patientID)
        {
            // Only active referrals are listed, loaded without the passed dc. Patient and practice
            // data are built once for all rows.
            var list = PatientCarePlanReferralList.GetList(patientID, showInActive : false);

            PatientReportEntity patient = PatientReportEntity.CreateInstance(dc, patientID);
            PracticeReportEntity practice = PracticeReportEntity.CreateInstance(dc);

            return list.Select(x => x.ToReportEntity(patient, practice)).ToList();
        }

        /// <summary>
        /// Retrieves a patientCarePlanReferral  from a Patient.
        /// </summary>
        /// <param name="patient">The patient.</param>
        /// <param name="rowID">The row ID.</param>
       public static PatientCarePlanReferral GetEntity(Patient patient, int rowID)
       {
           // rowID is a zero-based position among non-deleted referrals, newest first. For
           // example, 1 is the second latest. Past the end it returns null.
           return patient.PatientCarePlanReferrals
               .Where(v => !v.IsDeleted)
               .OrderByDescending(v => v.CreatedDate)
               .Skip(rowID)
               .FirstOrDefault();
       }

        #endregion
    }
}
