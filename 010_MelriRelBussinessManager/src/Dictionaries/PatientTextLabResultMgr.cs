/*
 * Saves and reads a patient's text lab results. SaveOrUpdateHL7 takes results parsed from an HL7
 * import and drops any that PatientTextLabKey finds already stored. It fills in category and
 * facility, then in one transaction stamps each result with the patient, an HL7 flag, a shared
 * group GUID and an optional stored copy of the source file. The instance SaveOrUpdate takes
 * edited results, maps each onto a tracked entity, saves it, copies the new ID back and updates
 * health-maintenance records, then applies the listed deletions. Both paths save through the
 * static SaveOrUpdate, which sets the audited table before submitting.
 */
using Doddle.Linq.Audit.LinqToSql;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Accessor.Guides;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.PatientHM;
using WinApp.DataAccess;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.MultimediaManagement;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientTextLabResultMgr : BasePatientMgr
    {
        /// <summary>
        /// Singleton; the private constructor leaves Instance as the only way to get an object.
        /// </summary>
        private static readonly PatientTextLabResultMgr s_instance = new PatientTextLabResultMgr();

        private PatientTextLabResultMgr()
        {
        }

        public static PatientTextLabResultMgr Instance
        {
            get { return s_instance; }
        }

        /// <summary>
        /// Always returns true once it finishes; duplicates are skipped silently rather than
        /// reported. The duplicate checks and lookups run before the transaction opens.
        /// </summary>
        public static bool SaveOrUpdateHL7(IDataContextWrapper dc, IList<PatientTextLabResult> textLabs, int patientID, IHL7File hl7File)
        {
            var list = new List<PatientTextLabResult>();
            for (int index = 0; index < textLabs.Count; index++)
            {
                PatientTextLabResult existTextLabResult;
                // Only the out value decides; a non-null existing result means this entry is
                // already stored and is not added to the save list.
                PatientTextLabKey.CreateInstance(textLabs[index], patientID).ExistsDuplicate(dc, out existTextLabResult);
                if (existTextLabResult != null)
                {
                    continue;
                }

                // GetValueOrDefault turns a null category or facility ID into 0 for the lookup.
                textLabs[index].TextLabCategory = TextLabCategoryDAO.GetSingle(dc, textLabs[index].TextLabCategoryID.GetValueOrDefault());
                textLabs[index].LabFacility = LabFacilityDAO.GetSingle(dc, textLabs[index].LabFacilityID.GetValueOrDefault());
                list.Add(textLabs[index]);
            }

            TransactionHelper.ExecuteTransactionScope(() =>
                                                          {
                                                              // One GUID per call, so every result saved from the
                                                              // same file shares the same HL7FileGroupID.
                                                              var hl7FileGroupID = Guid.NewGuid();
                                                              Patient patient = PatientMgr.GetSingle(dc, patientID);
                                                              // An empty list still opens the transaction and
                                                              // loads the patient, but saves nothing.
                                                              if (list.Count > 0)
                                                              {
                                                                  foreach (PatientTextLabResult textLabResult in list)
                                                                  {
                                                                      textLabResult.Patient = patient;
                                                                      textLabResult.FromHL7 = true;
                                                                      textLabResult.HL7FileGroupID = hl7FileGroupID;
                                                                      // Runs once for each result inside the loop;
                                                                      // MultimediaID stays null when no file was given.
                                                                      var multimediaImp = SaveHL7File(dc, hl7File);
                                                                      textLabResult.MultimediaID = multimediaImp == null ? null : (int?)multimediaImp.ID;
                                                                      SaveOrUpdate(dc, textLabResult);
                                                                      // The result's ID is only known after the save
                                                                      // above, so the link back from the multimedia row is
                                                                      // set here and written by the following
                                                                      // SubmitChanges.
                                                                      if (multimediaImp != null)
                                                                      {
                                                                          multimediaImp.EntityID = textLabResult.ID;
                                                                      }
                                                                      dc.SubmitChanges();
                                                                  }
                                                              }
                                                          });
            return true;
        }

        /// <summary>
        /// Returns null when hl7File is null or the persister gives back null. The persister comes
        /// from L.Get, and the file is saved from its temporary path under the PatientTextLabResult
        /// multimedia type.
        /// </summary>
        private static Multimedia SaveHL7File(IDataContextWrapper dc, IHL7File hl7File)
        {
            if (hl7File != null)
            {
                var multimediaPersister = L.Get<IMultimediaPersister>();
                var multimediaImp = multimediaPersister.Save(dc, hl7File.TempPath,
                                                             ((MultimediaType)BelneTorMultimediaType.PatientTextLabResult).ID);
                return multimediaImp?.Multimedia;
            }
            return null;
        }

        /// <summary>
        /// Uses its own data context, so everything is saved and deleted inside one transaction.
        /// Each result is submitted before its ID is copied back to the source object and before HM
        /// processing, so both see the database ID. Deletions of the IDs in toBeDeleted run after
        /// all saves.
        /// </summary>
        public void SaveOrUpdate(IList<PatientTextLabResult> sourceTextLabResults, List<int> toBeDeleted, int patientID, IReadOnlyList<PatientHMAlert> alertList, List<int> userGroupIDs)
        {
            var dc = new DataContextWrapper(true);

            TransactionHelper.ExecuteTransactionScope(() =>
                                                          {
                                                              foreach (PatientTextLabResult sourceTextLab in sourceTextLabResults)
                                                              {
                                                                  var dbTextLab = GetMappedDBPatientTextLab(dc, sourceTextLab, patientID);
                                                                  SaveOrUpdate(dc, dbTextLab);
                                                                  dc.SubmitChanges();
                                                                  sourceTextLab.ID = dbTextLab.ID;

                                                                  new PatientHMLabTextProcessor().SaveOrUpdateHMRecord(dbTextLab.Patient, dc, dbTextLab, alertList, userGroupIDs);
                                                              }
                                                              foreach (var id in toBeDeleted)
                                                              {
                                                                  PatientTextLabResultDAO.Instance.Delete(dc, id);
                                                              }
                                                              dc.SubmitChanges();
                                                          });
        }

        /// <summary>
        /// Sets the audit's main table to this result before submitting. On a change conflict it
        /// keeps the in-memory values and retries, failing on the first further conflict. A final
        /// SubmitChanges then runs on both paths.
        /// </summary>
        public static void SaveOrUpdate(IDataContextWrapper dc, PatientTextLabResult dbTextLab)
        {
            dc.MainAuditedTable = MainAuditedTable.CreateInstance(dbTextLab);
            try
            {
                dc.SubmitChanges();
            }
            catch (ChangeConflictException)
            {
                dc.ChangeConflicts.ResolveAll(RefreshMode.KeepCurrentValues);
                dc.SubmitChanges(ConflictMode.FailOnFirstConflict);
            }
            dc.SubmitChanges();
        }

        /// <summary>
        /// An ID of 0 or less means a new record: a fresh entity is queued with InsertOnSubmit so
        /// the next submit inserts it. Otherwise the stored row is loaded by ID. The patient is set
        /// from the database before the source fields are mapped onto the tracked entity.
        /// </summary>
        public static PatientTextLabResult GetMappedDBPatientTextLab(IDataContextWrapper dc, PatientTextLabResult sourceTextLab, int patientID)
        {
            bool isNew = sourceTextLab.ID <= 0;

            PatientTextLabResult dbTextLab = null;
            Patient dbPatient = PatientDAO.GetSingle(dc, patientID);

            if (isNew)
            {
                dbTextLab = new PatientTextLabResult();
                dc.InsertOnSubmit(dbTextLab);
            }
            else
            {
                dbTextLab = PatientTextLabResultDAO.Instance.GetSingle(dc, sourceTextLab.ID);
            }

            dbTextLab.Patient = dbPatient;

            sourceTextLab.Map(dbTextLab, dc);

            return dbTextLab;
        }

        /// <summary>
        /// isDeleted defaults to false, so by default only results not marked deleted are
        /// requested.
        /// </summary>
        public static List<PatientTextLabResult> GetList(IDataContextWrapper dc, int patientID, bool isDeleted = false)
        {
            return PatientTextLabResultDAO.GetList(dc, patientID, isDeleted);
        }

        public static IQueryable<vPatientTextLabResultList> GetUnsignedList(IDataContextWrapper dc)
        {
            return PatientTextLabResultDAO.GetUnsignedList(dc);
        }

        public static IList<vPatientTextLabResultList> GetvPatientTextLabResultList(IDataContextWrapper dc, int patientID)
        {
            // The patient filter runs in the query and the rows are then materialised into a list.
            return dc.GetEntities<vPatientTextLabResultList>().Where(x => x.PatientID == patientID).ToList();
        }

        public static PatientTextLabResult GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientTextLabResultDAO.Instance.GetSingle(dc, id);
        }

        /// <summary>
        /// Passes the reason and wrong-entry flag to the base class Delete for this entity type.
        /// </summary>
        public void Delete(int id, string deleteReason, bool isWrong)
        {
            base.Delete<PatientTextLabResult>(id, deleteReason, isWrong);
        }

        /// <summary>
        /// Orders by OnDate, not CreatedDate, so rowID 0 is the non-deleted result with the latest
        /// OnDate; null when rowID is past the end.
        /// </summary>
        public static PatientTextLabResult GetEntity(Patient patient, int rowID)
        {
            return patient.PatientTextLabResults
                .Where(x => !x.IsDeleted)
                .OrderByDescending(v => v.OnDate)
                .Skip(rowID)
                .FirstOrDefault();
        }
    }
}
