/*
 * Maps and saves a patient's allergy records under auditing, then updates the related
 * health-maintenance record and can raise static added/updated events. GetMappedDBPatientAllergy
 * yields a tracked entity, new or loaded, with the source copied onto it; the public save that
 * takes only the source does mapping and saving itself on a fresh context inside a transaction.
 * Position-based row lookup, reads and a delete through the base class complete it.
 */
using System.Collections.Generic;
using System.Linq;
using WinApp.DataAccess;
using WinApp.Enums;
using WinApp.GeneralModules.DataAccess.Entities;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.PatientHM;
using Doddle.Linq.Audit;
using MelriRel.DataAccess.Accessor;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientAllergyMgr : BasePatientMgr
    {
        public static readonly PatientAllergyMgr Instance = new PatientAllergyMgr();

        /// <summary>
        /// Static, so handlers are shared by every caller; raised only after the save transaction
        /// returns and only when uploadDrFirst is true.
        /// </summary>
        public static event PatientAllergyAdded PatientAllergyAdded;
        public static event PatientAllergyUpdated PatientAllergyUpdated;

        public PatientAllergy GetMappedDBPatientAllergy(IDataContextWrapper dc, PatientAllergy sourceAllergy,
                                                        int patientID)
        {
            // IDs of zero or below count as new: ID -1 gets a fresh PatientAllergy, while ID 42 is
            // loaded from the database.
            var isNew = sourceAllergy.ID <= 0;
            PatientAllergy dbAllergy = null;
            var dbPatient = PatientDAO.GetSingle(dc, patientID, false);
            if (isNew)
            {
                dbAllergy = new PatientAllergy();
            }
            else
            {
                dbAllergy = PatientAllergyDAO.Instance.GetSingle(dc, sourceAllergy.ID);
            }
            sourceAllergy.Map(dbAllergy, dc);
            dbAllergy.Patient = dbPatient;
            return dbAllergy;
        }

        #region SaveORUpdate

        public void SaveOrUpdate(IDataContextWrapper dc, int patientID, PatientAllergy dbAllergy, List<int> userGroups)
        {
            // The audit action comes from the ID: 0 means Add, any other value Update; no HM
            // alerts are passed on this path.
            SaveOrUpdate(dc, patientID, dbAllergy, ValidationMessageType.WinAlert, null,
                dbAllergy.ID == 0 ? AuditAction.Add : AuditAction.Update, userGroups);
        }

        public int SaveOrUpdate(PatientAllergy sourceAllergy, int patientID, bool uploadDrFirst,
            IReadOnlyList<PatientHMAlert> patientHMAlerts, List<int> userGroups)
        {
            return SaveOrUpdate(sourceAllergy, patientID, uploadDrFirst, ValidationMessageType.WinAlert, patientHMAlerts,
                sourceAllergy.ID == 0 ? AuditAction.Add : AuditAction.Update, userGroups);
        }
        #endregion

        private void SaveOrUpdate(IDataContextWrapper dc, int patientID, PatientAllergy dbAllergy,
             ValidationMessageType validationMessageType, IReadOnlyList<PatientHMAlert> patientHMAlerts, AuditAction auditAction,
              List<int> userGroups)
        {
            Patient dbPatient = PatientDAO.GetSingle(dc, patientID, false);
            dbAllergy.Patient = dbPatient;
            // Registers this allergy and action as the context's main audited table before
            // anything is submitted.
            dc.MainAuditedTable = Doddle.Linq.Audit.LinqToSql.MainAuditedTable.CreateInstance(dbAllergy, auditAction);
            try
            {
                // ContinueOnConflict gathers every concurrency conflict; on
                // ChangeConflictException all are resolved keeping the in-memory values, so this
                // save's values win, and the single retry fails on the first new conflict rather
                // than looping.
                dc.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict, validationMessageType);
            }
            catch (System.Data.Linq.ChangeConflictException)
            {
                dc.ChangeConflicts.ResolveAll(System.Data.Linq.RefreshMode.KeepCurrentValues);
                dc.SubmitChanges(System.Data.Linq.ConflictMode.FailOnFirstConflict, validationMessageType);
            }
            // The HM record is handled only after the allergy itself is saved, and the final
            // SubmitChanges writes whatever the processor changed on dc.
            new PatientHMAllergyProcessor().SaveOrUpdateHMRecord(dbPatient, dc, dbAllergy, patientHMAlerts, userGroups);
            dc.SubmitChanges();
        }

        private int SaveOrUpdate(PatientAllergy sourceAllergy, int patientID, bool uploadDrFirst,
             ValidationMessageType validationMessageType, IReadOnlyList<PatientHMAlert> patientHMAlerts, AuditAction auditAction ,
              List<int> userGroup)
        {
            var dc = new DataContextWrapper(true);
            var dbAllergy = GetMappedDBPatientAllergy(dc, sourceAllergy, patientID);

            // The change set is read before saving, while the mapped allergy is still pending;
            // after SubmitChanges it would be empty. Pending updates with IsDeleted set are
            // skipped.
            var changeSet = dc.DataContext.GetChangeSet();
            PatientAllergy insertedAllergy = null;
            PatientAllergy updatedAllergy = null;
            if (uploadDrFirst)
            {
                insertedAllergy = changeSet.Inserts.OfType<PatientAllergy>().FirstOrDefault();
                updatedAllergy = changeSet.Updates.OfType<PatientAllergy>().FirstOrDefault(c => c.IsDeleted == false);
            }
            // The save runs in a transaction scope and the events fire only after it returns, so
            // handlers never see an allergy whose save threw.
            TransactionHelper.ExecuteTransactionScope(() => SaveOrUpdate(dc, patientID, dbAllergy, validationMessageType, 
                patientHMAlerts, auditAction, userGroup));
            if (insertedAllergy != null && PatientAllergyAdded != null)
            {
                PatientAllergyAdded.Invoke(insertedAllergy, uploadDrFirst);
            }

            if (updatedAllergy != null && PatientAllergyUpdated != null)
            {
                PatientAllergyUpdated.Invoke(updatedAllergy, uploadDrFirst);
            }

            return dbAllergy.ID;
        }




        #region Select
		/// <summary>
		/// Opens its own context from the factory instead of taking one, and returns this patient's
		/// view rows as a list.
		/// </summary>
		public static List<vPatientAllergyList> GetvPatientAllergyList(int patientID)
		{
            return WinApp.UICommon.L.Get<IDataContextWrapperFactory>().Create(false).GetEntities<vPatientAllergyList>()
			   .Where(x => x.PatientID == patientID).ToList();
		}
        public static IList<PatientAllergy> GetList(IDataContextWrapper dc, int patientID)
        {
            return PatientAllergyDAO.GetListForNote(dc, patientID);
        }

        public static PatientAllergy GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientAllergyDAO.Instance.GetSingle(dc, id);
        }
        public static PatientAllergy GetPatientAllergyByType(IDataContextWrapper dc, int patientID, AllergyIntolType type)
        {
            return PatientAllergyDAO.GetPatientAllergyByType(dc, patientID, type);
        }
        #endregion
        /// <summary>
        /// rowID is a zero-based position among non-deleted allergies, newest CreatedDate first:
        /// with three, 0 gives the newest, 2 the oldest, and 3 or more returns null.
        /// </summary>
        public static PatientAllergy GetEntity(Patient patient, int rowID)
        {
            return patient.PatientAllergies.Where(x => x.IsDeleted == false)
                                        .OrderByDescending(v => v.CreatedDate)
                                        .Skip(rowID)
                                        .FirstOrDefault();
        }
        #region Delete

        public void Delete(int id, string deleteReason, bool isWrong)
        {
            Delete<PatientAllergy>(id, deleteReason, isWrong);
        }

        #endregion
    }
}
