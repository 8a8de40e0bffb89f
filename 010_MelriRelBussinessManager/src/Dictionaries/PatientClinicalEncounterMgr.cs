/*
 * Manages patient clinical encounters: lookups go through PatientClinicalEncounterDAO or direct
 * queries, and GetMappedOrCreate produces an encounter ready to pass to SaveOrUpdate. SaveOrUpdate
 * attaches a new encounter (ID 0) to its patient, marks listed HIE settings for automatic export
 * and submits. CreateIfDoesNotExistWithoutSubmitChanges reuses the same attach step for merged
 * data but leaves submitting to the caller.
 */
using System;
using System.Data.Linq;
using System.Linq;
using WinApp;
using WinApp.DataAccess;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using WinApp.DataHelpers;
using MelriRel.DataAccess.Entities;
using WinApp.Enums;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Accessor.Configuration;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using WinApp.Objects;
using WinApp.GeneralModules.DataAccess;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientClinicalEncounterMgr : BasePatientMgr
    {
        /// <summary>
        /// Single shared instance; the private constructor keeps other code from creating more.
        /// </summary>
        public static readonly PatientClinicalEncounterMgr Instance = new PatientClinicalEncounterMgr();
        private PatientClinicalEncounterMgr()
        {
        }

        /// <summary>
        /// Returns the first encounter whose ScheduleID matches, or null if there is none; deleted
        /// encounters are not filtered out here.
        /// </summary>
        public PatientClinicalEncounter GetCEByScheduleID(IGMDataContextWrapper dc, int scheduleID)
        {
            return dc.GetEntities<PatientClinicalEncounter>()
                 .FirstOrDefault(p => p.ScheduleID == scheduleID);
        }

        public PatientClinicalEncounter GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientClinicalEncounterDAO.Instance.GetSingle(dc, id);
        }

        public IQueryable<PatientClinicalEncounter> GetList(IDataContextWrapper dc, int patientID)
        {
            return PatientClinicalEncounterDAO.Instance.GetList(dc, patientID);
        }

        public PatientClinicalEncounter GetMappedOrCreate(IDataContextWrapper dc, PatientClinicalEncounter encounter, int patientID)
        {
            /// If u get a null reference here while saving, the cause might be in the AutoMapper.config file. Add the missing ignored property


            PatientClinicalEncounter dbEntity = null;

            // A zero or negative ID creates a fresh entity, while a positive ID loads the stored
            // one so that Map updates it in place.
            if (encounter.ID <= 0)
            {
                dbEntity = new PatientClinicalEncounter();
            }
            else
            {
                dbEntity = PatientClinicalEncounterDAO.Instance.GetSingle(dc, encounter.ID);
            }

            // The patient is set before mapping, on both new and loaded entities.
            dbEntity.Patient = PatientDAO.GetSingle(dc, patientID, false);

            encounter.Map(dbEntity, dc);

            return dbEntity;
        }

        public PatientClinicalEncounter SaveOrUpdate(IGMDataContextWrapper dc, PatientClinicalEncounter dbEntity, int patientID)
        {
            try
            {
                // Registers the encounter as the main audited table on the context before any
                // changes are submitted.
                dc.MainAuditedTable = MainAuditedTable.CreateInstance(dbEntity);

                var patient = PatientDAO.GetSingle(dc, patientID, false);

                SaveOrUpdateCore(dbEntity, patient);

                // Only when HIESettingIDs is not blank is every HIE setting it lists switched to
                // automatic export, inside the same submit.
                if (!StringHelper.IsBlank(dbEntity.HIESettingIDs))
                {
                    // Set autoExport for each export list
                    HIESettingDAO.GetList(dc, dbEntity.HIESettingIDs).ForEach(x => x.IsAutoExport = true);
                }

                // ContinueOnConflict lets LINQ to SQL try every change and collect all conflicts
                // before throwing.
                dc.SubmitChanges(ConflictMode.ContinueOnConflict);
            }
            catch (ChangeConflictException)
            {
                // Refresh current values in case of conflicts
                dc.ChangeConflicts.ResolveAll(RefreshMode.KeepCurrentValues);
                // KeepCurrentValues lets this context's values overwrite the database ones. The
                // retry then throws on its first new conflict, and that exception reaches the
                // caller.
                dc.SubmitChanges(ConflictMode.FailOnFirstConflict);
            }

            // A further submit runs after both the normal path and the conflict path.
            dc.SubmitChanges();

            return dbEntity;
        }

        /// <summary>
        /// Only a brand-new entity (ID exactly 0) is added to the patient's encounters and updates
        /// the patient's last visit date; existing ones are left unchanged here.
        /// </summary>
        private static void SaveOrUpdateCore(PatientClinicalEncounter dbEntity, Patient patient)
        {
            if (dbEntity.ID == 0)
            {
                patient.PatientClinicalEncounters.Add(dbEntity);
                patient.UpdateLastVisitDate(dbEntity);
            }
        }

        /// <summary>
        /// Example: with non-deleted encounters created on days 1, 2 and 3, skipRowCount 0 returns
        /// day 3, 1 returns day 2 and 3 returns null.
        /// </summary>
        public static PatientClinicalEncounter GetEntity(Patient patient, int skipRowCount)
        {
            var clinicalEncounters = patient.PatientClinicalEncounters.Where(v => !v.IsDeleted).OrderByDescending(v => v.CreatedDate);
            var entity = clinicalEncounters.Skip(skipRowCount);

            return entity.FirstOrDefault();
        }

        public static void CreateIfDoesNotExistWithoutSubmitChanges(CCDAMergeData mergeData, Patient patient)
        {
            // Returns when mergeData is null or IsToBeMerged is false or null.
            if (mergeData?.IsToBeMerged != true)
            {
                return;
            }

            // Nothing happens unless at least one of allergies, medications or problems has items;
            // null lists count as empty.
            if (mergeData.Allergies?.Count > 0 || mergeData.Medications?.Count > 0 || mergeData.Problems?.Count > 0)
            {
                // Reuses the newest non-deleted encounter; a new one dated now is started only
                // when the patient has none.
                PatientClinicalEncounter clinicalEncounter = GetEntity(patient, 0);

                if (clinicalEncounter == null)
                {
                    clinicalEncounter = new PatientClinicalEncounter();
                    clinicalEncounter.Patient = patient;
                    clinicalEncounter.ClinicalEncounterDateFrom = DateTime.Now;
                }

                // Flags are only ever set to true, never cleared, so an existing encounter keeps
                // flags from earlier data. Example: two medications and no problems or allergies
                // sets IsMedication alone.
                if (mergeData.Medications?.Count > 0)
                {
                    clinicalEncounter.IsMedication = true;
                }

                if (mergeData.Problems?.Count > 0)
                {
                    clinicalEncounter.IsProblemList = true;
                }

                if (mergeData.Allergies?.Count > 0)
                {
                    clinicalEncounter.IsAllergy = true;
                }

                // Adds a new encounter to the patient without submitting; an existing encounter
                // only has its flags changed.
                SaveOrUpdateCore(clinicalEncounter, patient);
            }
        }
    }
}
