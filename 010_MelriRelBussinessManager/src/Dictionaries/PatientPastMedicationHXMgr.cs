/*
 * Loads, deletes and saves a patient's past illnesses and past surgeries. The static readers
 * either pass straight to the DAOs or pick one non-deleted row from the collections of a Patient
 * that is already loaded. Each SaveOrUpdate copies the incoming entity onto a tracked database
 * entity and links it to the patient. Inside a transaction scope it then audits and submits the
 * record. For a new record it submits once more after writing the new key into the custom field
 * data that was saved with it.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Entities;
using WinApp.DataAccess;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientPastMedicationHXMgr : BasePatientMgr
    {
        #region Static Class

        #region Load

        public static IList<PatientPastIllness> GetPastIllnesses(IDataContextWrapper dc, int patientID, bool isDeleted = false)
        {
            IList<PatientPastIllness> items = PatientPastIllnessDAO.GetList(dc, patientID, isDeleted);

            return items;
        }

        public static PatientPastIllness GetPastIllness(IDataContextWrapper dc, int id)
        {
            PatientPastIllness item = PatientPastIllnessDAO.Instance.GetSingle(dc, id);

            return item;
        }

        #endregion

        #region Save

        /// <summary>
        /// Opens its own context and deletes by ID.
        /// </summary>
        public static void DeletePastIllness(int id)
        {
            DataContextWrapper dc = new DataContextWrapper(true);
            PatientPastIllnessDAO.Instance.Delete(dc, id);
        }

        /// <summary>
        /// Non-deleted illnesses are ordered newest DateIdentified first and rowID rows are
        /// skipped, so rowID 0 gives the most recent; a rowID past the end gives null.
        /// </summary>
        public static PatientPastIllness GetPastIllness(Patient patient, int  rowID)
        {

            return patient.PatientPastIllnesses.Where(p => p.IsDeleted == false).OrderByDescending(v => v.DateIdentified).Skip(rowID).FirstOrDefault();
        }

        /// <summary>
        /// Same paging as GetPastIllness, but ordered by SurgeryDate descending.
        /// </summary>
        public static PatientPastSurgery GetPastSurgery(Patient patient, int rowID)
        {

            return patient.PatientPastSurgeries.Where(p => p.IsDeleted == false).OrderByDescending(v => v.SurgeryDate).Skip(rowID).FirstOrDefault();
        }

        public PatientPastIllness SaveOrUpdate(int patientID, PatientPastIllness sourcePastIllness, IList<CustomFieldData> datas)
        {
            // Creates a fresh context and passes it to the overload that does the work.
            IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create(true);

            return SaveOrUpdate(dc, patientID, sourcePastIllness, datas);
        }

        public PatientPastIllness SaveOrUpdate(IDataContextWrapper dc, int patientID, PatientPastIllness sourcePastIllness, IList<CustomFieldData> datas)
        {
            // Taken from the incoming entity before any submit: an ID of 0 or below means a new
            // record.
            bool isNew = sourcePastIllness.ID <= 0;

            PatientPastIllness dbPastIllness = GetMappedDBPatientPastIllness(dc, sourcePastIllness, patientID);



            try
            {
                TransactionHelper.ExecuteTransactionScope(
                  () =>
                  {
                      // Audit returns the custom field data it saved together with the record, so
                      // the new row's key can be written into it later.
                      PersistedCustomFieldData customeFieldData =
                         Audit(dc, dbPastIllness, sourcePastIllness.ID, datas);
                      // The first submit writes the record, which gives a new row its ID for the
                      // step below.
                      dc.SubmitChanges();

                      if (isNew)
                      {
                          // A new record had no ID when the custom field data was built, so the
                          // key is stamped on now and saved with a second submit.
                          customeFieldData.UpdateEntityID(dbPastIllness.ID);
                          dc.SubmitChanges(false);
                      }
                  }

                  );
            }
            catch (ChangeConflictException)
            {
                // On a change conflict, the in-memory values are kept and submitted again; a
                // second conflict fails at once and the exception goes to the caller.
                dc.ChangeConflicts.ResolveAll(RefreshMode.KeepCurrentValues);
                dc.SubmitChanges(ConflictMode.FailOnFirstConflict);

            }

            // Submits once more after the transaction scope, outside it.
            dc.SubmitChanges();

            return dbPastIllness;
        }

        /// <summary>
        /// Starts from a new entity or the stored row with the same ID, copies the source's values
        /// onto it, then links it to the patient.
        /// </summary>
        private PatientPastIllness GetMappedDBPatientPastIllness(IDataContextWrapper dc, PatientPastIllness sourcePastIllness, int patientID)
        {
            PatientPastIllness dbPastIllness = null;
            if (sourcePastIllness.ID <= 0) //New record
            {
                dbPastIllness = new PatientPastIllness();

            }
            else
            {
                dbPastIllness = PatientPastIllnessDAO.Instance.GetSingle(dc, sourcePastIllness.ID);

            }

            sourcePastIllness.Map(dbPastIllness, dc);
            // The tracked patient is assigned after mapping, so whatever Map set for the patient
            // is replaced by the patientID argument.
            dbPastIllness.Patient = PatientDAO.GetSingle(dc, patientID, false);

            return dbPastIllness;
        }

        #endregion

        #region Surgery

        public static IList<PatientPastSurgery> GetPastSurgeries(IDataContextWrapper dc, int patientID, bool isDeleted = false)
        {
            IList<PatientPastSurgery> items = PatientPastSurgeryDAO.GetList(dc, patientID, isDeleted);

            return items;
        }

        public static PatientPastSurgery GetPastSurgery(IDataContextWrapper dc, int id)
        {
            PatientPastSurgery item = PatientPastSurgeryDAO.Instance.GetSingle(dc, id);

            return item;
        }


        #endregion

        #region Save

        /// <summary>
        /// Unlike DeletePastIllness, this calls the DAO overload that takes no context.
        /// </summary>
        public static void DeletePastSurgery(int id)
        {
            PatientPastSurgeryDAO.Instance.Delete(id);
        }



        public PatientPastSurgery SaveOrUpdate(int patientID, PatientPastSurgery sourcePastSurgery, IList<CustomFieldData> datas)
        {
            IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create(true);

            return SaveOrUpdate(dc, patientID, sourcePastSurgery, datas);
        }

        public PatientPastSurgery SaveOrUpdate(IDataContextWrapper dc, int patientID, PatientPastSurgery sourcePastSurgery, IList<CustomFieldData> datas)
        {
            // An ID of 0 or below marks a new surgery, the same rule as for illnesses.
            bool isNew = sourcePastSurgery.ID <= 0;
            PatientPastSurgery dbPastSurgery = GetMappedDBPatientPastSurgery(dc, sourcePastSurgery, patientID);


            try
            {
                TransactionHelper.ExecuteTransactionScope(
                  () =>
                  {
                      // Same audit-then-submit order as the illness save: the record is saved
                      // first, then a new row's key is written into its custom field data.
                      PersistedCustomFieldData customeFieldData =
                         Audit(dc, dbPastSurgery, sourcePastSurgery.ID, datas);
                      dc.SubmitChanges();

                      if (isNew)
                      {
                          customeFieldData.UpdateEntityID(dbPastSurgery.ID);
                          dc.SubmitChanges(false);
                      }
                  }

                  );
            }
            catch (ChangeConflictException)
            {
                // Keeps the current values and retries once; a second conflict goes to the caller.
                dc.ChangeConflicts.ResolveAll(RefreshMode.KeepCurrentValues);
                dc.SubmitChanges(ConflictMode.FailOnFirstConflict);

            }

            return dbPastSurgery;
        }

        /// <summary>
        /// Same mapping as for illnesses: a new or stored entity, the source copied over, then the
        /// patient linked.
        /// </summary>
        private PatientPastSurgery GetMappedDBPatientPastSurgery(IDataContextWrapper dc, PatientPastSurgery sourcePastSurgery, int patientID)
        {
            PatientPastSurgery dbPastSurgery = null;
            if (sourcePastSurgery.ID <= 0) //New record
            {
                dbPastSurgery = new PatientPastSurgery();

            }
            else
            {
                dbPastSurgery = PatientPastSurgeryDAO.Instance.GetSingle(dc, sourcePastSurgery.ID);

            }

            sourcePastSurgery.Map(dbPastSurgery, dc);
            dbPastSurgery.Patient = PatientDAO.GetSingle(dc, patientID, false);

            return dbPastSurgery;
        }

        #endregion

        #endregion

        /// <summary>
        /// Shared instance, used for the instance-level save methods.
        /// </summary>
        public static readonly PatientPastMedicationHXMgr Instance = new PatientPastMedicationHXMgr();
    }
}
