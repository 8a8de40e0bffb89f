/*
 * Reads patient problems and saves, soft-deletes and retypes them. Every write goes through
 * SaveOrUpdateCore. It first compares the problem's primary diagnosis code with the value held in
 * the original entity state and adds or removes the patient's HM templates for that code. It then
 * records the audit action on the context and submits, retrying once on a change conflict. The
 * mapping step loads the patient and copies the source problem onto a new or stored entity. The
 * save methods that take no context create one and, for the main save, wrap the work in a
 * transaction scope.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Doddle.Linq.Audit;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp.DataAccess;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.UICommon;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess;
using MelriRel.DataAccess.Accessor.Guides;
using MelriRel.BussinessManager.Common;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientProblemMgr : BasePatientMgr
    {
       public static List<PatientProblem> GetListByFhir(IDataContextWrapper dc, int patientID)
        {
            return PatientProblemDAO.GetListByFhir(dc, patientID);
        }

        public static List<PatientProblem> GetList(int patientID)
        {
            // Creates its own context, with the factory called with false rather than the true
            // used by the save paths.
            return PatientProblemDAO.GetList(L.Get<IDataContextWrapperFactory>().Create(false), patientID);

        }

        public static List<PatientProblem> GetList(IDataContextWrapper dc, int patientID)
        {
            return PatientProblemDAO.GetList(dc, patientID);

        }

        public static List<vPatientProblemList> GetvPatientProblemList(int patientID)
        {
            return PatientProblemDAO.GetvPatientProblemList(patientID); 

        }

        public static PatientProblem GetSingle(IDataContextWrapper dc, int id)
        {
           return PatientProblemDAO.Instance.GetSingle(dc, id);

        }

        /// <summary>
        /// Active means a Current or Chronic type that is not deleted; Resolved and other types are
        /// left out.
        /// </summary>
        public static List<vPatientProblemList> GetActiveProblems(IList<vPatientProblemList> problems)
        {
            return problems.Where(m => (m.TypeID == (int)ProblemTypes.Current || m.TypeID == (int)ProblemTypes.Chronic) && m.IsDeleted == false).ToList();
        }

        public static void DeleteWhenCancel(IDataContextWrapper dc, PatientProblem entity)
        {
            PatientProblemDAO.DeleteWhenCancel(dc, entity);
        }

        public int SaveOrUpdate(PatientProblem sourceProblem, int patientID, bool uploadDrFirst =true)
        {
            IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create(true);
            PatientProblem dbProblem = GetMappedDBPatientProblem(dc, sourceProblem, patientID);
            TransactionHelper.ExecuteTransactionScope(
              () =>
              {
                  // An ID of 0 is audited as Insert and any other ID as Update.
                  SaveOrUpdateCore(dc, patientID, dbProblem, dbProblem.ID == 0 ? AuditAction.Insert : AuditAction.Update);
                  

              }
              );

            // Read after the submit, so a new problem returns the ID it was given.
            return dbProblem.ID;
        }


        public PatientProblem GetMappedDBPatientProblem(IDataContextWrapper dc, PatientProblem sourceProblem, int patientID)
        {
            PatientProblem dbProblem = null;
            Patient patient = PatientDAO.GetSingle(dc, patientID, false);


            // An ID of 0 or below creates a new entity; otherwise the stored row is loaded in this
            // context.
            if (sourceProblem.ID <= 0) //New record
            {
                dbProblem = new PatientProblem();                
            }
            else
            {
                dbProblem = PatientProblemDAO.Instance.GetSingle(dc, sourceProblem.ID);

            }

            // The patient is linked before Map runs.
            dbProblem.Patient = patient;
            sourceProblem.Map(dbProblem, dc);

            return dbProblem;
        }

        public void SaveOrUpdate(IDataContextWrapper dc, int patientID, PatientProblem dbProblem)
        {
            SaveOrUpdateCore(dc, patientID, dbProblem, dbProblem.ID == 0 ? AuditAction.Insert : AuditAction.Update);

        }

        /// <summary>
        /// The template sync must run before SubmitChanges, because it compares the new code with
        /// the original state that the context still holds.
        /// </summary>
        private void SaveOrUpdateCore(IDataContextWrapper dc, int patientID, PatientProblem dbProblem, AuditAction auditAction)
        {
            Patient patient = PatientDAO.GetSingle(dc, patientID, false);
            // Null when the context has no original state for the entity, for example a new
            // problem; the old code is then passed as null.
            PatientProblem entityOriginal = dc.GetOriginalEntityState(dbProblem);

            UpdateProblemHMTemplate(dbProblem, patient, entityOriginal == null ? null : entityOriginal.PrimaryDiagnosisCodeID.ToString(), dc);

            dc.MainAuditedTable = Doddle.Linq.Audit.LinqToSql.MainAuditedTable.CreateInstance(dbProblem, auditAction);

            try
            {
                dc.SubmitChanges();
            }
            catch (ChangeConflictException)
            {

                dc.ChangeConflicts.ResolveAll(RefreshMode.KeepCurrentValues);
                dc.SubmitChanges(ConflictMode.FailOnFirstConflict);


            }
        }

        /// <summary>
        /// Keeps HM templates in step with the primary diagnosis code, with 0 meaning no code. For
        /// example, old 0 and new 12 adds the templates for 12. Old 12 and new 0 removes those for
        /// 12. Old 12 and new 12 re-adds only the ones that are missing. Old 12 and new 30 removes
        /// the templates for 12, then adds those for 30.
        /// </summary>
        private void UpdateProblemHMTemplate(PatientProblem entity, Patient patient, string orginalPrimaryDiagnosisID, IDataContextWrapper dc)
        {
                      

            int newEntityID = NumericHelper.GetInt(entity.PrimaryDiagnosisCodeID.ToString());
            int oldEntityID = NumericHelper.GetInt(orginalPrimaryDiagnosisID);
            
            if (oldEntityID == 0 && newEntityID == 0)
            {
                return;
            }

            if(oldEntityID == 0 && newEntityID >0)
            {
                AddProblemHMTemplate(dc, newEntityID, patient);
                return;
            }

            if (newEntityID == 0 )
            {
                RemoveProblemHMTemplate(dc, oldEntityID, patient, entity);
                return;
            }

            if (oldEntityID == newEntityID )
            {
                AddProblemHMTemplate(dc, newEntityID, patient);
                return;
            }

            RemoveProblemHMTemplate(dc, oldEntityID, patient, entity);
            AddProblemHMTemplate(dc, newEntityID, patient);
        }

        private void AddProblemHMTemplate(IDataContextWrapper dc, int diagnosisCodeID, Patient patient)
        {
          
            // Adds a template linked to the diagnosis code only when the patient has no template
            // with that TemplatedID, so repeated calls never duplicate one.
            foreach (HMTemplate template in HMTemplateDAO.GetHMTemplateByDiagnosisCodeID(dc, diagnosisCodeID))
            {

                if (patient.PatientHMTemplates.Count(t => t.TemplatedID == template.ID) <= 0)
                {
                    PatientHMTemplate hmTemplate = new PatientHMTemplate();
                    hmTemplate.TemplatedID = template.ID;
                    patient.PatientHMTemplates.Add(hmTemplate);
                }

            }
           
        }

        private void RemoveProblemHMTemplate(IDataContextWrapper dc, int diagnosisCodeID, Patient patient, PatientProblem entity)
        {

            // Templates are removed only if no other Current problem of this patient still uses
            // the code. Chronic or resolved problems with the same code do not keep them.
            if (patient.PatientProblems.Where(c => c.ID != entity.ID).ToList().Where(c => c.TypeID == (int)ProblemTypes.Current).ToList().Count(m => m.PrimaryDiagnosisCodeID == diagnosisCodeID) == 0)
            {
                IList<PatientHMTemplate> list = PatientHMTemplateDAO.Instance.GetPatientHMTemplateByDiagnosisCodeID(dc, patient.ID, diagnosisCodeID);
                // Removes every template the DAO returns for this patient and code.
                for (int i = 0; i <= list.Count - 1; i++)
                {
                    patient.PatientHMTemplates.Remove(list[i]);
                }
            }
            
        }

        /// <summary>
        /// Soft delete: the row is kept and marked deleted with a reason, a wrong-chart flag and
        /// the current time, then audited as Delete.
        /// </summary>
        public void Delete(int id, string deleteReason, bool isWrong)
        {

            DataContextWrapper dc = new DataContextWrapper(true);
            PatientProblem pp = GetSingle(dc, id);
            // Found again through the patient's problem collection; Single throws if that
            // collection has no entry or more than one with this ID.
            PatientProblem dbEntity = pp.Patient.PatientProblems.Single(p => p.ID == pp.ID);
            dbEntity.IsDeleted = true;
            dbEntity.DeleteDate = DateTime.Now;
            dbEntity.DeleteReason = deleteReason;
            dbEntity.IsWrongChart = isWrong;
            SaveOrUpdateCore(dc, dbEntity.PatientID, pp, AuditAction.Delete);
              
        }

        public void ChangeProblemType(int ppID, int typeID)
        {
            DataContextWrapper dc = new DataContextWrapper(true);
            PatientProblem dbEntity = PatientProblemDAO.Instance.GetSingle(dc, ppID);
            dbEntity.TypeID = typeID;
            // ResolvedDate is stamped only when the new type is Resolved; moving away from
            // Resolved leaves any earlier date in place.
            if (dbEntity.TypeID == (int)ProblemTypes.Resolved)
            {
                dbEntity.ResolvedDate = DateTime.Now;
            }
            SaveOrUpdateCore(dc, dbEntity.PatientID, dbEntity, AuditAction.Update);
            
        }

        public static readonly PatientProblemMgr Instance = new PatientProblemMgr();

        #region Static Class

        public static PatientProblem GetEntity(Patient patient, int rowID, ProblemTypes? type)
        {
            // A null type falls back to Current.
            type = type == null ? ProblemTypes.Current : type;

            // Non-deleted problems of the type, newest CreatedDate first, skipping rowID rows;
            // null when none are left.
            return patient.PatientProblems.Where(x => x.TypeID == (int)type).Where(x => x.IsDeleted == false).OrderByDescending(v => v.CreatedDate).Skip(rowID).FirstOrDefault();
        }
        public static PatientProblem GetPatientProblemByType(IDataContextWrapper dc, int patientID, ProblemTypes type)
        {
            // Deleted rows are included and there is no ordering, so when several problems match,
            // the query does not fix which one is returned.
            return dc.PatientProblems.FirstOrDefault(p => p.PatientID == patientID && p.TypeID == (int)type);
        }

        #endregion

    }
}
