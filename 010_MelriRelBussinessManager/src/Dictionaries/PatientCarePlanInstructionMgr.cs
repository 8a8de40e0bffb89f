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
    /// Static helpers for one patient's care plan instructions. Instance exists, but every method
    /// shown here is static.
    /// </summary>
    public class PatientCarePlanInstructionMgr : BasePatientMgr
    {
        #region Singleton

        public static readonly PatientCarePlanInstructionMgr Instance = new PatientCarePlanInstructionMgr();

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the report entity list.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="patientID">The patientID.</param>
        /// <returns>Returns the list of report entitites.</returns>
        public static IList<PatientCarePlanInstructionReportEntity> GetReportEntityList(DataContextWrapper dc, int patientID)
        {
            // Only active instructions are listed. This list is loaded without the passed dc, so
            // pending changes in dc do not appear in it.
            var list = PatientCarePlanInstructionList.GetList(patientID, showInActive : false);

            // Patient and practice data are built once and shared by every report entity in the
            // result.
            PatientReportEntity patient = PatientReportEntity.CreateInstance(dc, patientID);
            PracticeReportEntity practice = PracticeReportEntity.CreateInstance(dc);

            return list.Select(x => x.ToReportEntity(patient, practice)).ToList();
        }
        /// <summary>
        /// Retrieves an existing entity.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="id">The ID.</param>
        public static PatientCarePlanInstruction GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientCarePlanInstructionDAO.Instance.GetSingle(dc, id);
        }
        /// <summary>
        /// Saves the or update.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="patientID">The patient id.</param>
        /// <returns>Returns the saved object</returns>
        public static PatientCarePlanInstruction SaveOrUpdate(PatientCarePlanInstruction entity, int patientID)
        {
            // Resolves a new data context from the registry for this one save.
            return SaveOrUpdate(L.Get<IDataContextWrapperFactory>().Create(true), entity, patientID);
        }
        /// <summary>
        /// Saves the or update.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="entity">The entity.</param>
        /// <param name="patientID">The patient id.</param>
        /// <returns></returns>
        public static PatientCarePlanInstruction SaveOrUpdate(IDataContextWrapper dc, PatientCarePlanInstruction entity, int patientID)
        {
            PatientCarePlanInstruction target = null;
            // ID 0 marks a new instruction. Any other ID updates the stored row.
            if (entity.ID == 0)
            {
                target = new PatientCarePlanInstruction();
                entity.Map(target, dc);

                // patientID is used only when adding. The update path keeps the patient already
                // stored on the row.
                target.Patient = PatientDAO.GetSingle(dc, patientID, false);

                // Add new care plan instruction
                PatientCarePlanInstructionDAO.Instance.Add(dc, target);
            }
            else
            {
                target = dc.PatientCarePlanInstructions.FirstOrDefault(x => x.ID == entity.ID);

                // An unknown ID maps nothing and returns null, but SubmitChanges below still runs.
                if (target != null)
                {
                    entity.Map(target, dc);
                    PatientCarePlanInstructionDAO.Instance.Update(dc, target);
                }
            }

            dc.SubmitChanges();

            return target;
        }

        /// <summary>
        /// Retrieves a PatientCarePlanInstruction from a Patient.
        /// </summary>
        /// <param name="patient">The patient.</param>
        /// <param name="rowID">The row ID.</param>
        public static PatientCarePlanInstruction GetEntity(Patient patient, int rowID)
        {
            // rowID is a zero-based position among non-deleted instructions, newest first. For
            // example, 0 is the latest and 2 the third latest. Past the end it returns null, and a
            // negative rowID acts as 0.
            return patient.PatientCarePlanInstructions
                .Where(v => !v.IsDeleted)
                .OrderByDescending(v => v.CreatedDate)
                .Skip(rowID)
                .FirstOrDefault();
        }

        #endregion
    }
}
