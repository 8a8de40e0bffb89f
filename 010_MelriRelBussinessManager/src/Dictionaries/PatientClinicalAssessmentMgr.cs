/*
 * Saves a patient's clinical assessment with its child system rows, records it in the patient's HM
 * records, and reads assessments and their custom field data. The outer SaveOrUpdate runs in the
 * callback given to TransactionHelper.ExecuteTransactionScope and calls the inner SaveOrUpdate.
 * The inner one maps the incoming assessment onto a tracked entity through GetMappedOrCreate,
 * drops systems missing from the input, runs an optional delete callback, submits, then adds the
 * HM record and submits again. The outer method then saves custom field data against the saved
 * assessment's ID and replaces the audit table set on the shared data context.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Accessor.Guides;
using MelriRel.DataAccess.Entities;
using WinApp.DataAccess;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Modules.CustomFieldManagement;
using WinApp.Objects;

namespace MelriRel.BussinessManager.Dictionaries
{
    public partial class PatientClinicalAssessmentMgr : BasePatientMgr
    {
        /// <summary>
        /// Shared instance through which callers reach the instance methods.
        /// </summary>
        public static readonly PatientClinicalAssessmentMgr Instance = new PatientClinicalAssessmentMgr();

        /// <summary>
        /// 保存或者更新一个病人临床评估
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="patientID"></param>
        /// <param name="patientCA">患者临床评估</param>
        /// <param name="customFieldDatas"></param>
        /// <param name="deletedPASystemIDs">病人临床评估系统的ID号集合</param>
        /// <param name="userGroups"></param>
        public void SaveOrUpdate(IDataContextWrapper dc, int patientID, PatientClinicalAssessment patientCA,
                IList<CustomFieldData> customFieldDatas,
                IList<int> deletedPASystemIDs, List<int> userGroups)
        {
            // The inner save with both of its SubmitChanges calls, the system deletes and the
            // custom field write all run inside this one callback.
            TransactionHelper.ExecuteTransactionScope(() =>
            {
                var dbPatientCA = SaveOrUpdate(dc, patientCA, patientID, true, userGroups,
                        () =>
                        {
                            // Passed as a callback so these deletes are queued on the same context
                            // before the inner method's first SubmitChanges, as its parameter note
                            // requires.
                            DeleteSystems(dc, deletedPASystemIDs);
                        });


                //加入自定义列管理
                var persistedCustomFieldData = new PersistedCustomFieldData(null, null);


                // only if passed in value is not null, it need process delete/insert/update
                // for the custom fields. if it is null, only update the value of existing 
                // custom fields;
                if (customFieldDatas != null)
                {
                    // Runs after the inner method has submitted, so dbPatientCA.ID is read from
                    // the saved entity; the list decides which custom field rows are deleted,
                    // inserted or updated.
                    persistedCustomFieldData = CustomFieldDataDAO.DeleteSaveOrUpdate(
                            dc,
                            customFieldDatas, 20,
                            dbPatientCA.ID, true);
                }

                // Overwrites the audit table the inner method set, nesting the inserted or updated
                // custom field rows under the assessment and logging the whole save as an Update
                // against Patient.
                dc.MainAuditedTable = new Doddle.Linq.Audit.LinqToSql.MainAuditedTable(
                        persistedCustomFieldData.InsertedOrUpdated.Select(x => (INestAuditEntity)x).ToList())
                {
                    TableType = typeof(Patient),
                    Action = Doddle.Linq.Audit.AuditAction.Update,
                    Entity = dbPatientCA
                };
            });
        }

        /// <summary>
        /// Queues a delete for each listed system ID; IDs with no matching row are skipped, and a
        /// null list throws when enumerated.
        /// </summary>
        private static void DeleteSystems(IDataContextWrapper dc, IList<int> deletedSystemIDs)
        {
            foreach (var paSystemID in deletedSystemIDs)
            {
                var paSystem = dc.PatientClinicalAssessmentSystems
                        .FirstOrDefault(x => x.ID == paSystemID);

                if (paSystem != null)
                {
                    dc.DeleteOnSubmit(paSystem);
                }
            }
        }

        /// <summary>
        /// 保存或者更新一个病人临床评估
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="patientCA">患者临床评估</param>
        /// <param name="patientID"></param>
        /// <param name="deleting"></param>
        /// <param name="userGroups"> </param>
        /// <param name="deletingPASystem">删除病人临床评估系统的操作，是一个委托; 
        /// 如果之前是调用run方法,由于必须在dc.SubmitChanges()调用之前删除病人临床评估系统，调用了病人临床评估的这个方法后，继续调用pa的保存方法。
        /// </param>
        /// <returns></returns>
        public PatientClinicalAssessment SaveOrUpdate(IDataContextWrapper dc, PatientClinicalAssessment patientCA, int patientID, bool deleting, List<int> userGroups, Action deletingPASystem = null)
        {
            //获取病人A&系统临床评估entity
            var dbPatientCA = GetMappedOrCreate(dc, patientCA, patientID);
            // Marks the mapped assessment as the audited entity for the submits that follow.
            dc.MainAuditedTable = Doddle.Linq.Audit.LinqToSql.MainAuditedTable.CreateInstance(dbPatientCA);
            // Removes every stored system whose ID is absent from the incoming list; for example
            // stored IDs {3, 5, 7} and incoming {5, 7} give Except = [3], so system 3 is removed.
            if (deleting)
            {
                //获取删除项目id集合
                var deletedReviewIDs = dbPatientCA.PatientClinicalAssessmentSystems.Select(x => x.ID)
                        .Except(patientCA.PatientClinicalAssessmentSystems.Select(x => x.ID)).ToList();

                //进行删除操作
                for (int i = 0; i < deletedReviewIDs.Count; i++)
                {
                    var system =
                            dbPatientCA.PatientClinicalAssessmentSystems.FirstOrDefault(x => x.ID == deletedReviewIDs[i]);
                    if (system != null)
                    {
                        // Only detaches the system from the assessment's collection; the change
                        // reaches the database at the next submit.
                        dbPatientCA.PatientClinicalAssessmentSystems.Remove(system);
                    }
                }
            }

            try
            {
                // The callback runs before the first submit so its queued deletes go out together
                // with the mapped changes.
                if (deletingPASystem != null)
                {
                    deletingPASystem();
                }
                dc.SubmitChanges();
            }
            catch (ChangeConflictException)
            {
                // On a change conflict every conflict is resolved in favour of this context's
                // current values and the submit is retried once, now failing on the first
                // conflict; the callback is not run again.
                dc.ChangeConflicts.ResolveAll(RefreshMode.KeepCurrentValues);
                dc.SubmitChanges(ConflictMode.FailOnFirstConflict);
            }
            // The HM record is built after the first submit, from the assessment's loaded Patient,
            // and is persisted by the second SubmitChanges.
            SaveOrUpdatePatientHM_HMRecord(dc, dbPatientCA, userGroups, dbPatientCA.Patient);
            dc.SubmitChanges();

            return dbPatientCA;
        }

        private void SaveOrUpdatePatientHM_HMRecord(IDataContextWrapper dc, PatientClinicalAssessment dbPatientCA,
                List<int> userGroupIDs, Patient patient)
        {
            // 获取HM模型对象
            var hmTemplateDetails = HMTemplateDetailDAO.Instance.GetHMDetailsByPatient(dc, patient, userGroupIDs);

            // 如果患者临床评估有对应的临床评估的话
            if (dbPatientCA.ClinicalAssessmentID.HasValue)
            {
                // Only an assessment linked to a ClinicalAssessment gets an HM record, although
                // the template details are fetched in every case.
                PatientHMRecordDAO.AddPatientHMRecordofClinicalAssessment(patient, dbPatientCA, hmTemplateDetails);
            }
        }

        /// <summary>
        /// 获取患者临床评估
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="sourcePatientCA">前台的患者临床评估</param>
        /// <param name="patientID"></param>
        /// <returns></returns>
        public PatientClinicalAssessment GetMappedOrCreate(IDataContextWrapper dc, PatientClinicalAssessment sourcePatientCA, int patientID)
        {
            PatientClinicalAssessment dbPatientCA = null;

            // The patient is loaded once here and assigned to new assessments on creation and to
            // every assessment again after the systems are mapped.
            var patient = PatientDAO.GetSingle(dc, patientID, false);


            //在数据库中，找不到改对象则添加。
            if (sourcePatientCA.ID <= 0)
            {
                // An ID of zero or less marks a new assessment, which is created and queued for
                // insert; any other ID loads the stored row.
                dbPatientCA = new PatientClinicalAssessment();
                dbPatientCA.Patient = patient;
                dc.InsertOnSubmit(dbPatientCA);
            }
                //否则找出数据库中的对应对象
            else
            {
                dbPatientCA = PatientClinicalAssessmentDAO.GetSingle(dc, sourcePatientCA.ID);
            }

            foreach (var system in sourcePatientCA.PatientClinicalAssessmentSystems)
            {
                PatientClinicalAssessmentSystem dbSystem = null;

                // Systems follow the same rule: ID zero or less creates and queues a new row, any
                // other ID looks the stored row up.
                if (system.ID <= 0)
                {
                    dbSystem = new PatientClinicalAssessmentSystem();
                    dc.InsertOnSubmit(dbSystem);
                }
                else
                {
                    dbSystem = dc.GetEntities<PatientClinicalAssessmentSystem>()
                            .FirstOrDefault(x => x.ID == system.ID);
                }

                //赋值
                system.Map(dbSystem, dc);
                // Linking each mapped system to the assessment places new systems under it for
                // insert.
                dbSystem.PatientClinicalAssessment = dbPatientCA;
            }

            dbPatientCA.Patient = patient;
            // Scalar values from the incoming assessment are copied onto the tracked entity last,
            // after patient and systems are set.
            sourcePatientCA.Map(dbPatientCA, dc);
            return dbPatientCA;
        }

        public static PatientClinicalAssessment GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientClinicalAssessmentDAO.GetSingle(dc, id);
        }

        public static IList<PatientClinicalAssessment> GetList(IDataContextWrapper dc, int patientID)
        {
            return PatientClinicalAssessmentDAO.GetList(dc, patientID);
        }

        /// <summary>
        /// 取消保存后，删除HM里对应的评估记录
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="dbPatientCA"></param>
        public void RemoveHMRecord(IDataContextWrapper dc, PatientClinicalAssessment dbPatientCA)
        {
            // Used when a save is cancelled, to drop the HM entry that
            // SaveOrUpdatePatientHM_HMRecord added for this assessment.
            PatientHMRecordDAO.RemovePatientHMRecordOfClinicalAssessment(dc, dbPatientCA.Patient, dbPatientCA);
        }


        public void Delete(int id, string deleteReason, bool isWrong)
        {
            // Delegates to the base class's generic delete with the reason and isWrong flag.
            Delete<PatientClinicalAssessment>(id, deleteReason, isWrong);
        }


        public static PatientClinicalAssessment GetEntity(Patient patient, int rowID)
        {
            // Returns the rowID-th non-deleted assessment, newest first: 0 gives the latest, 1 the
            // one before it, an index past the end gives null and a negative value acts as 0.
            return patient.PatientClinicalAssessments
                    .Where(v => v.IsDeleted == false)
                    .OrderByDescending(v => v.CreatedDate)
                    .Skip(rowID).FirstOrDefault();
        }

        public static IList<CustomFieldDataTable> CreateCustomFieldDataTables(IDataContextWrapper dc, int[] ids)
        {
            IList<CustomFieldDataTable> dataTables = new List<CustomFieldDataTable>();

            // A null array yields an empty list, never null.
            if (ids == null) return dataTables;

            foreach (var id in ids)
            {
                var dataTable = CreateCustomTabFieldDataTable(dc, id);

                if (dataTable != null)
                {
                    // Tabs that are not found are skipped; found tables have empty columns and
                    // rows stripped before they are returned.
                    dataTable.RemoveEmptyColumnAndRow();
                    dataTables.Add(dataTable);
                }
            }

            return dataTables;
        }
        private static CustomFieldDataTable CreateCustomTabFieldDataTable(IDataContextWrapper dc, int id)
        {
            var customTab = GetCustomTab(dc, id);

            // No custom tab for this ID means no table, so the caller skips it.
            if (customTab == null) return null;

            var customFieldDatas = GetCustomFieldDatas(dc, id);

            return CustomFieldDataTable.CreateInstance(dc, customTab, customFieldDatas, id, true);
        }

        public static IList<CustomFieldData> GetCustomFieldDatas(IDataContextWrapper dc, int id)
        {
            // Materializes the query into a list, while ExistsCustomFieldData only asks Any on the
            // same query without loading the rows.
            return GetCustomFieldDatasCore(dc, id)
                .ToList();
        }

        public static bool ExistsCustomFieldData(IDataContextWrapper dc, int id)
        {
            return GetCustomFieldDatasCore(dc, id).Any();
        }
    }
}
