/*
 * Manages patient medication records: it maps a UI PatientMedication onto a tracked database
 * entity, saves it with an audit entry, and keeps the patient's HM templates and HM record in line
 * with the medication. The public SaveOrUpdate creates its own data context, maps the source
 * through GetMappedDBPatientMedication, then runs the private SaveOrUpdate inside a transaction
 * scope. That private save swaps HM templates, adds any provider signature, submits with a
 * conflict retry, then saves the HM record and submits again. The static events tell subscribers
 * about an insert or update only after the save returns. The other members are lookups, deletion
 * and a type change that reuses the same save path.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Doddle.Linq.Audit;

using Newtonsoft.Json;

using WinApp;
using WinApp.DataHelpers;
using WinApp.Editors;
using WinApp.Objects;
using WinApp.UICommon;

using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Accessor.Guides;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

using WinApp.DataAccess;

namespace MelriRel.BussinessManager.Dictionaries
{
    /// <summary>
    /// Patient Medication Business Manager
    /// </summary>
    public class PatientMedicationMgr : BasePatientMgr
    {
        /// <summary>
        /// Global Instance of this Manager
        /// </summary>
        public static readonly PatientMedicationMgr Instance = new PatientMedicationMgr();

        /// <summary>
        /// Handlers receive the affected medication and the uploadDrFirst flag;
        /// ChangeMedicationType always passes true.
        /// </summary>
        public static event PatientMedicationAdded PatientMedicationAdded;
        public static event PatientMedicationUpdatedOrDeleted PatientMedicationUpdatedOrDeleted;


        public static PatientMedication GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientMedicationDAO.Instance.GetSingle(dc, id);
        }

        /// <summary>
        /// Save or update
        /// </summary>
        /// <param name="patientID"></param>
        /// <param name="source"></param>
        /// <param name="providerSignature"></param>
        /// <param name="uploadDrFirst"></param>
        /// <param name="patientHMAlerts"></param>
        /// <param name="userGroupIDs"></param>
        public int SaveOrUpdate(int patientID, PatientMedication source, ProviderSignature providerSignature, bool uploadDrFirst, IReadOnlyList<PatientHMAlert> patientHMAlerts, List<int> userGroupIDs)
        {
            var dc = new DataContextWrapper(true);
            var dbMedication = this.GetMappedDBPatientMedication(dc, source, patientID);

            //Save the patient medication and the HM result.
            var changeset = dc.DataContext.GetChangeSet();
            PatientMedication inserted = null, updated = null;
            // The change set is read before saving, because submitting clears the pending inserts
            // and updates. When uploadDrFirst is false both stay null, so no event is raised.
            if (uploadDrFirst)
            {
                inserted = changeset.Inserts.OfType<PatientMedication>().FirstOrDefault();
                updated = changeset.Updates.OfType<PatientMedication>().FirstOrDefault();
            }

            // Passing null for auditAction lets the private save choose New or Modify itself.
            TransactionHelper.ExecuteTransactionScope(() =>
            {
                this.SaveOrUpdate(dc, patientID, dbMedication, providerSignature, patientHMAlerts, null, userGroupIDs);
            });

            // Events fire only after the transaction call returns; if the save throws, no
            // subscriber is notified.
            if (inserted != null)
                PatientMedicationAdded?.Invoke(inserted, uploadDrFirst);

            if (updated != null)
                PatientMedicationUpdatedOrDeleted?.Invoke(updated, uploadDrFirst);

            return dbMedication.ID;
        }

        public PatientMedication GetMappedDBPatientMedication(IDataContextWrapper dc, PatientMedication source, int patientID)
        {
            // An ID of zero or less marks a new record. Otherwise the row is loaded through the
            // same context so that the mapped changes are tracked for submit.
            var isinsert = source.ID <= 0;
            var patient = PatientDAO.GetSingle(dc, patientID, false);
            var dbMedication = isinsert
                ? new PatientMedication()
                : PatientMedicationDAO.Instance.GetSingle(dc, source.ID);

            // The patient is attached before Map runs, so the mapping works on an entity that
            // already belongs to the patient.
            dbMedication.Patient = patient;

            // update db PatientMedication object by ui PatientMedication object
            source.Map(dbMedication, dc);
            return dbMedication;
        }

        /// <summary>
        /// This overload passes no alerts and no fixed audit action, so the action is decided from
        /// the original state.
        /// </summary>
        public void SaveOrUpdate(IDataContextWrapper dc, int patientID, PatientMedication dbPatientMedication, ProviderSignature providerSignature, List<int> userGroupIDs)
        {
            SaveOrUpdate(dc, patientID, dbPatientMedication, providerSignature, null, null, userGroupIDs);
        }

        /// <summary>
        /// Save or update PatientMedication and its HM record
        /// </summary>
        private void SaveOrUpdate(IDataContextWrapper dc
            , int patientID
            , PatientMedication dbPatientMedication
            , ProviderSignature providerSignature
            , IReadOnlyList<PatientHMAlert> alertList
            , AuditAction? auditAction
            , List<int> userGroupIDs)
        {

            // get db Patient object
            var patient = PatientDAO.GetSingle(dc, patientID, false);
            // The original state shows which medication the row held before this edit.
            // originalMedicationID stays 0 for a new row or when no original state is tracked, and
            // that 0 also selects AuditAction.New below.
            var original = dc.GetOriginalEntityState(dbPatientMedication);
            var originalMedicationID = (dbPatientMedication.ID > 0 && original != null) ? original.MedicationID.GetInt(): 0;

            // Example: a row changed from medication 5 to 8 looks up templates for both IDs,
            // removes the templates tied to 5 and adds those for 8. For a new row only the current
            // ID matters.
            UpdatePatientHMTemplate(dc, originalMedicationID, dbPatientMedication.MedicationID.ToString().GetInt(), dbPatientMedication.Patient, dbPatientMedication.ID);
            providerSignature?.AddRxSignature(dbPatientMedication);

            dc.MainAuditedTable = new Doddle.Linq.Audit.LinqToSql.MainAuditedTable
            {
                TableType = typeof(PatientMedication),
                Action = auditAction ?? (originalMedicationID == 0 ? AuditAction.New : AuditAction.Modify),
                Entity = dbPatientMedication
            };

            // The first submit keeps going past conflicts. If a ChangeConflictException is thrown,
            // every conflict is resolved in favour of the in-memory values and the submit is
            // retried, failing on the first conflict this time.
            try
            {
                dc.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
            }
            catch (System.Data.Linq.ChangeConflictException)
            {
                dc.ChangeConflicts.ResolveAll(System.Data.Linq.RefreshMode.KeepCurrentValues);
                dc.SubmitChanges(System.Data.Linq.ConflictMode.FailOnFirstConflict);
            }

            // The HM record is processed only after the medication has been submitted. The final
            // SubmitChanges writes whatever that processing changed.
            new MelriRel.DataAccess.PatientHM.PatientHMMedicationProcessor().SaveOrUpdateHMRecord(
                                        patient,
                                        dc,
                                        dbPatientMedication,
                                        alertList,
                                        userGroupIDs);

            dc.SubmitChanges();
        }

        private static void UpdatePatientHMTemplate(IDataContextWrapper dc, int orginalMedicationID, int currentMedicationID, Patient patient, int patientMedicationID)
        {
            // Nothing to swap when neither the old nor the new medication ID is positive.
            if (orginalMedicationID <= 0 && currentMedicationID <= 0)
                return;

            var templates = HMTemplateDAO.GetHMTemplateByMedication(dc, orginalMedicationID, currentMedicationID);
            new MelriRel.DataAccess.PatientHM.PatientHMMedicationProcessor().RemoveMedicationHMTemplate(patient, orginalMedicationID, patientMedicationID);
            new MelriRel.DataAccess.PatientHM.PatientHMMedicationProcessor().AddMedicationHMTemplate(patient, templates, currentMedicationID);
        }

        /// <summary>
        /// Runs on a fresh context, separate from any save in progress, and returns the password
        /// setting through the out parameter.
        /// </summary>
        public static bool NeedSignature(PatientMedication entity, int currentMedicationID,  out SignaturePwdSetting passwordSetting)
        {
            var dc = new DataContextWrapper(false);
            return PatientMedicationDAO.Instance.NeedSignature(dc, entity, currentMedicationID, out passwordSetting);
        }

        public static List<PatientMedication> GetList(IDataContextWrapper dc, int patientID)
        {
            return PatientMedicationDAO.GetList(dc, patientID);
        }

        public static List<PatientMedication> GetList(IDataContextWrapper dc, int[] ids)
        {
            // A null or empty ID array returns an empty list without querying the database.
            if (ids == null || ids.Length == 0)
                return new List<PatientMedication>();

            return dc.PatientMedications.Where(pm => ids.Contains(pm.ID)).ToList();
        }

        public static PatientMedication GetPatientMedicationByType(IDataContextWrapper dc, int patientID, PatientMedicationTypes type)
        {
            // Returns null when the patient has no medication of that type. With several matches,
            // the query sets no order that decides which one comes back.
            return dc.PatientMedications.FirstOrDefault(p => p.PatientID == patientID && p.TypeID == (int)type);
        }

        public void Delete(int pmID, string deleteReason, bool isWrong)
        {
           this.Delete<PatientMedication>(pmID, deleteReason, isWrong);
        }

        /// <summary>
        /// Loads the row, sets the new type and a formatted discontinuing reason, and then saves it
        /// without a signature or alerts.
        /// </summary>
        public void ChangeMedicationType(int patientMedicationID, PatientMedicationTypes type, string discontinuingReason, List<int> userGroupIDs)
        {
            var dc = new DataContextWrapper(true);
            var pm = GetSingle(dc, patientMedicationID);
            pm.TypeID = (int)type;
            pm.DiscontinuingReason = DiscontinuingReason.Format(discontinuingReason);
            this.SaveOrUpdate(dc, pm.PatientID, pm, null, null, null, userGroupIDs);

            // The update event fires even though the caller gave no uploadDrFirst choice.
            PatientMedicationUpdatedOrDeleted?.Invoke(pm, true);
        }

        /// <summary>
        /// Get vPatientMedicationList by patientID
        /// </summary>
        /// <param name="patientID"></param>
        /// <returns></returns>
        public static IList<vPatientMedicationList> GetvPatientMedicationList(int patientID)
        {
            // Deleted rows are included here; GetCurrentList filters them out.
            return L.Get<IDataContextWrapperFactory>().Create(false).GetEntities<vPatientMedicationList>().Where(x => x.PatientID == patientID).ToList();
        }

        /// <summary>
        /// Get current medications 
        /// </summary>
        /// <param name="patientMedications"></param>
        /// <returns></returns>
        public static List<vPatientMedicationList> GetCurrentList(IList<vPatientMedicationList> patientMedications)
        {
            // A row counts as current only if its TypeID is in
            // ConstantList.CurrentPatientMedicationTypes and it is not flagged as deleted.
            var types = ConstantList.CurrentPatientMedicationTypes.Select(x => (int)x).ToArray();
            return patientMedications.Where(m => types.Contains(m.TypeID) && !m.IsDeleted).ToList();
        }
    }
}
