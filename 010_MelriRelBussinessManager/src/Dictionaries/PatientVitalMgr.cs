/*
 * Saves and reads a patient's vital-sign records. The instance save maps the edited vital onto a
 * database entity, checks inside a transaction whether height or weight changed, and saves through
 * the core SaveOrUpdate. After that it publishes a PatientUpdatedEvent only if those values
 * changed. The core method updates the vital's HM template, sets an audit entry whose action comes
 * from GetAuditAction, and submits with a keep-current-values retry on conflict. It then updates
 * HM records and submits again. Reads are passed to PatientVitalDAO.
 */
using System.Linq;
using System.Collections.Generic;

using WinApp.Events;
using WinApp.UICommon;
using WinApp.DataAccess;

using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.PatientHM;
using MelriRel.DataAccess.Accessor.Guides;
using MelriRel.DataAccess.Accessor.Dictionaries;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientVitalMgr : BasePatientMgr
    {
        public readonly static PatientVitalMgr Instance = new PatientVitalMgr();

        public static IQueryable<PatientVital> GetList(int patientID)
        {
            return PatientVitalDAO.GetList(patientID);
        }

        public static List<vPatientVitalList> GetViewList(int patientID)
        {
            return PatientVitalDAO.GetViewList(patientID);
        }

        public static PatientVital GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientVitalDAO.Instance.GetSingle(dc, id);
        }

        public static PatientVital GetEntity(Patient patient, int rowID)
        {
            return PatientVitalDAO.GetEntity(patient, rowID);
        }

        public static IList<PatientVital> GetList(IDataContextWrapper dc, int patientID)
        {
            return PatientVitalDAO.GetList(dc, patientID);
        }

        public void SaveOrUpdate(IDataContextWrapper dc, int patientID, PatientVital dbVital, List<int> userGroupIDs)
        {
            // Passes no alerts and userLastEntry false, so a vital whose ID is 0 is audited as
            // Insert.
            SaveOrUpdate(dc, patientID, dbVital, null, false, userGroupIDs);
        }

        public int SaveOrUpdate(PatientVital sourceVital, int patientID, bool uploadDrFirst, IReadOnlyList<PatientHMAlert> alertList, bool userLastEntry, List<int> userGroupIDs)
        {
            var dc = L.Get<IDataContextWrapperFactory>().Create(true);
            var isHasCheanged = false;
            // Mapping happens before the transaction opens, using the same context that the save
            // uses.
            var dbVital = GetMappedDBPatientVital(dc, sourceVital, patientID);
            

            TransactionHelper.ExecuteTransactionScope(() => 
                                                       {
                                                          // The flag is captured inside the transaction but is
                                                          // only acted on after the transaction has finished.
                                                          isHasCheanged = dbVital.IsHeightWeightChanged(sourceVital);
                                                          SaveOrUpdate(dc, patientID, dbVital, alertList, userLastEntry, userGroupIDs);
                                                      });
            // The event is raised outside the transaction, and only when height or weight changed;
            // it carries the connection string and the uploadDrFirst choice.
            if (isHasCheanged)
            {
                DrFirstEventBus.Instance.Publish(new PatientUpdatedEvent(dc.ConnectionString, dbVital.Patient, uploadDrFirst));
            }

            // For a new vital this is the ID assigned by the submit in the core save.
            return dbVital.ID;
        }

        /// <summary>
        /// The HM template is updated before the first submit, so its changes go out together with
        /// the vital. HM record processing runs after that submit, once the vital has its ID, and
        /// needs a second submit.
        /// </summary>
        public void SaveOrUpdate(IDataContextWrapper dc, int patientID, PatientVital dbVital, IReadOnlyList<PatientHMAlert> alertList, bool userLastEntry, List<int> userGroupIDs)
        {
            var patient = PatientDAO.GetSingle(dc, patientID);
            var hmTemplateList = HMTemplateDAO.GetList(dc);
            new PatientHMVitalProcessor().UpdateVitalHMTemplate(patient, hmTemplateList, dbVital);
            
            dc.MainAuditedTable = new Doddle.Linq.Audit.LinqToSql.MainAuditedTable
            {
                TableType = typeof(PatientVital),
                Action = GetAuditAction(dbVital.ID, userLastEntry),
                Entity = dbVital
            };
            try
            {
                dc.SubmitChanges();
            }
            catch (System.Data.Linq.ChangeConflictException)
            {
                dc.ChangeConflicts.ResolveAll(System.Data.Linq.RefreshMode.KeepCurrentValues);
                dc.SubmitChanges(System.Data.Linq.ConflictMode.FailOnFirstConflict);
            }

            new PatientHMVitalProcessor().SaveOrUpdateHMRecord(patient, dc, dbVital, alertList, userGroupIDs);
            dc.SubmitChanges();
        }

        /// <summary>
        /// Example: ID 0 with userLastEntry false gives Insert; ID 0 with userLastEntry true gives
        /// UpdateAddendum; any non-zero ID gives Update.
        /// </summary>
        private Doddle.Linq.Audit.AuditAction GetAuditAction(int id, bool userLastEntry)
        {
            if (id == 0)
            {
                if (!userLastEntry)
                {
                    return Doddle.Linq.Audit.AuditAction.Insert;
                }
                return Doddle.Linq.Audit.AuditAction.UpdateAddendum;
            }
            return Doddle.Linq.Audit.AuditAction.Update;
        }

        /// <summary>
        /// An ID of 0 or less creates a new entity; otherwise the stored row is loaded. The patient
        /// from the database is set first, then the source values are mapped onto the entity.
        /// </summary>
        public PatientVital GetMappedDBPatientVital(IDataContextWrapper dc, PatientVital sourceVital, int patientID)
        {
            bool isNew = sourceVital.ID <= 0;
            
            PatientVital dbVital = null;
            Patient dbPaitent = PatientDAO.GetSingle(dc, patientID);
            
            if (isNew)
            {
                dbVital = new PatientVital();
            }
            else
            {
                dbVital = PatientVitalDAO.Instance.GetSingle(dc, sourceVital.ID);
            }
             
            dbVital.Patient = dbPaitent;
            
            sourceVital.Map(dbVital, dc);
            return dbVital;
        }

        /// <summary>
        /// Passes the reason and wrong-entry flag to the base class Delete for PatientVital.
        /// </summary>
        public void Delete(int pvID, string deleteReason, bool isWrong)
        {
            base.Delete<PatientVital>(pvID, deleteReason, isWrong);
        }
    }
}
