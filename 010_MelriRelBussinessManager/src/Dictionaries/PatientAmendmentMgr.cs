/*
 * Maps and saves patient amendments with auditing and the same conflict-retry submit as allergies,
 * plus list, status-filter and row-position reads. GetMappedDBPatientAmendment yields a tracked
 * entity, new or loaded, and SaveOrUpdate then adds new ones to the patient and submits. Deletes
 * go through the base class.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Doddle.Linq.Audit;
using WinApp.DataAccess.Interfaces;
using WinApp.Enums;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.Objects;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.PatientHM;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientAmendmentMgr : BasePatientMgr
    {
        public static readonly PatientAmendmentMgr Instance = new PatientAmendmentMgr();


        public PatientAmendment GetMappedDBPatientAmendment(IDataContextWrapper dc, PatientAmendment sourceAmendment,
                                                        int patientID)
        {
            // Zero or negative IDs mean a new amendment, created here but not yet added to the
            // patient's collection.
            var isNew = sourceAmendment.ID <= 0;
            PatientAmendment dbAmendment = null;
            var dbPatient = PatientDAO.GetSingle(dc, patientID, false);
            if (isNew)
            {
                dbAmendment = new PatientAmendment();
            }
            else
            {
                dbAmendment = PatientAmendmentDAO.Instance.GetSingle(dc, sourceAmendment.ID);
            }
            sourceAmendment.Map(dbAmendment, dc);
            dbAmendment.Patient = dbPatient;
            return dbAmendment;
        }

        #region SaveORUpdate

        public void SaveOrUpdate(IDataContextWrapper dc, int patientID, PatientAmendment dbAmendment)
        {
            SaveOrUpdate(dc, patientID, dbAmendment, ValidationMessageType.WinAlert);
        }

        private void SaveOrUpdate(IDataContextWrapper dc, int patientID, PatientAmendment dbAmendment,
             ValidationMessageType validationMessageType)
        {
            Patient dbPatient = PatientDAO.GetSingle(dc, patientID, false);
            dc.MainAuditedTable = Doddle.Linq.Audit.LinqToSql.MainAuditedTable.CreateInstance(dbAmendment);
            try
            {
                // Only an ID of exactly 0 is added to the patient's PatientAmendment collection;
                // other entities are submitted as they stand.
                if (dbAmendment.ID == 0)
                    dbPatient.PatientAmendment.Add(dbAmendment);
                // On a concurrency conflict all conflicts are resolved in favour of the in-memory
                // values and the submit is retried once, failing on the first conflict.
                dc.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict, validationMessageType);
            }
            catch (System.Data.Linq.ChangeConflictException)
            {
                dc.ChangeConflicts.ResolveAll(System.Data.Linq.RefreshMode.KeepCurrentValues);
                dc.SubmitChanges(System.Data.Linq.ConflictMode.FailOnFirstConflict, validationMessageType);
            }
            dc.SubmitChanges();
        }


        #endregion




        #region Select
        /// <summary>
        /// Forwards to the DAO, which takes no context; by default only non-deleted amendments are
        /// asked for.
        /// </summary>
        public static IQueryable<PatientAmendment> GetList(int patientID, bool isDeleted = false)
        {
            return PatientAmendmentDAO.GetList(patientID, isDeleted);
        }

        /// <summary>
        /// Filters an in-memory list, comparing StatusID with the enum's integer value and dropping
        /// deleted rows; a status whose value is 2 keeps only rows with StatusID 2.
        /// </summary>
        public static List<PatientAmendment> GetListByAmendmentType(List<PatientAmendment> liPatientAmendment, AmendmentStatus statusID)
        {
             return liPatientAmendment.Where(x => x.StatusID == (int)statusID && x.IsDeleted == false ).ToList();
        }
        public static PatientAmendment GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientAmendmentDAO.Instance.GetSingle(dc, id);
        }
     
        #endregion



        #region Delete

        public void Delete(int id, string deleteReason, bool isWrong)
        {
            Delete<PatientAmendment>(id, deleteReason, isWrong);
        }

        #endregion

        /// <summary>
        /// rowID is a zero-based offset among non-deleted amendments ordered by AmendmentDate
        /// newest first; an offset past the end returns null.
        /// </summary>
        public static PatientAmendment GetEntity(Patient patient, int rowID)
        {
            return patient.PatientAmendment.Where(x => x.IsDeleted == false)
                .OrderByDescending(v => v.AmendmentDate)
                .Skip(rowID)
                .FirstOrDefault();
        }
    }
}
