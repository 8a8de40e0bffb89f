// A patient's health maintenance records: one per template item and chart entry (allergy, lab result, ...) that satisfies it.
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp;

namespace MelriRel.DataAccess.Accessor.Dictionaries
{
    public partial class PatientHMRecordDAO
    {
        /// <summary>
        /// Both writes go through DAOHelper on the caller's context, and the int it returns is
        /// passed back unchanged; Add passes false as DAOHelper.Add's third argument.
        /// </summary>
        public static int Add(IDataContextWrapper dc, PatientHMRecord entity)
        {
            return DAOHelper.Add(dc, entity, false);
        }

        public static int Update(IDataContextWrapper dc, PatientHMRecord entity)
        {
            return DAOHelper.Update(dc, entity);
        }

        // Removes the record.
        public static void Delete(int id)
        {
            DAOHelper.Remove<PatientHMRecord>(id);
        }

        // Removes the record with the rest of its item's history for the patient.
        public static void DeleteHMRecord(int id)
        {
            // A new context is opened here (true passed to its constructor) rather than taken from
            // the caller, so the lookup, the queued deletes and the submit all share it.
            var dc = new DataContextWrapper(true);
            PatientHMRecord record = DAOHelper.GetSingle<PatientHMRecord>(dc, id);
            if (record == null)
            {
                return;
            }
            // Every record with the same patient, item type and item ID is queued for deletion,
            // including the one looked up; nothing leaves the table until SubmitChanges.
            dc.DeleteAllOnSubmit(dc.PatientHMRecords.Where(x => x.PatientID == record.PatientID && x.ItemTypeID == record.ItemTypeID && x.ItemID == record.ItemID));
            // The looked-up record is named as the main audited row of this delete, and this is
            // set before SubmitChanges sends the batch.
            dc.MainAuditedTable = Doddle.Linq.Audit.LinqToSql.MainAuditedTable.CreateInstance(record, Doddle.Linq.Audit.AuditAction.Delete);
            dc.SubmitChanges();
        }

        public static PatientHMRecord GetSingle(IGetSequenceNumber dc, int patientID, DateTime operationDate, int itemID)
        {
            // The day window is half-open: an operationDate of day D at 14:30 gives from D 00:00
            // and to D+1 00:00, so any record on D matches and one at midnight of D+1 does not.
            DateTime from = operationDate.Date, to = operationDate.Date.AddDays(1);
            // When several records fall on that day, only the first is returned; ItemTypeID is not
            // filtered, so a record of any item type with that ItemID counts.
            return dc.GetEntities<PatientHMRecord>()
                .FirstOrDefault(x => x.PatientID == patientID && x.ItemID == itemID && x.OperationDate >= from && x.OperationDate < to);
        }

        public static IEnumerable<PatientHMRecord> GetList(IGetSequenceNumber dc, int patientID, int itemID)
        {
            // Ordered oldest first and materialized with ToList, unlike GetListByPatient, which
            // returns a query that runs only when enumerated and can still be filtered.
            return dc.GetEntities<PatientHMRecord>().Where(x => x.PatientID == patientID && x.ItemID == itemID).OrderBy(x => x.OperationDate).ToList();
        }

        public static IQueryable<PatientHMRecord> GetListByPatient(IGetSequenceNumber dc, int patientID)
        {
            return dc.GetEntities<PatientHMRecord>().Where(x => x.PatientID == patientID);
        }

        public static IEnumerable<PatientHMRecord> GetInactivePatientHMRecords(IGetSequenceNumber dc, Patient patient, int[] itemIDs)
        {
            // Returns only records flagged IsInactivate whose ItemID is in itemIDs, so an empty
            // array yields an empty list; patient.ID is read when the query runs, so patient must
            // not be null.
            return dc.GetEntities<PatientHMRecord>().Where(x => x.PatientID == patient.ID && x.IsInactivate && itemIDs.Contains(x.ItemID)).ToList();
        }

        // For each template item, whether the patient's records mark it inactive.
        public static List<HMDetailInactivate> AreHMDetailInactive(IGetSequenceNumber dc, int patientID, int[] hmDetailIDs)
        {
            // One query collects the distinct template item IDs that have at least one inactive
            // record for the patient; records without an HMDetailID are skipped.
            var inactive = dc.GetEntities<PatientHMRecord>()
                .Where(x => x.PatientID == patientID && x.IsInactivate && x.HMDetailID != null && hmDetailIDs.Contains(x.HMDetailID.Value))
                .Select(x => x.HMDetailID.Value).Distinct().ToList();
            // Builds one entry per distinct requested ID, in first-seen order: for hmDetailIDs {5,
            // 7, 5} with an inactive record only for 7, the result is 5 false, then 7 true.
            return hmDetailIDs.Distinct().Select(id => new HMDetailInactivate { HMDetailID = id, IsInactivate = inactive.Contains(id) }).ToList();
        }

        public static void AddPatientHMRecord(Patient patient, PatientLabResult labResult, IEnumerable<vHMTemplateDetailWithRule> details)
        {
            // A lab result matches template items by its LabNameID and stores its Value; with no
            // ObservedDate, the current time becomes the operation date.
            SaveOrUpdateRecords(patient, HMItemTypes.LabResult, labResult.LabNameID, labResult.ID, labResult.ObservedDate ?? DateTime.Now,
                labResult.Value, labResult.IsDeleted, details);
        }

        public static void AddPatientHMRecordofClinicalAssessment(Patient patient, PatientClinicalAssessment assessment, IEnumerable<vHMTemplateDetailWithRule> details)
        {
            // An assessment stores no value; its item is the ClinicalAssessmentID, and the date
            // falls back to now when AssessmentDate is unset.
            SaveOrUpdateRecords(patient, HMItemTypes.ClinicalAssessment, assessment.ClinicalAssessmentID, assessment.ID,
                assessment.AssessmentDate ?? DateTime.Now, null, assessment.IsDeleted, details);
        }

        public static void RemovePatientHMRecordOfClinicalAssessment(IDataContextWrapper dc, Patient patient, PatientClinicalAssessment assessment)
        {
            // Removal is keyed only on the assessment's ID as EntityID, within the
            // ClinicalAssessment item type.
            RemoveRecords(patient, HMItemTypes.ClinicalAssessment, assessment.ID);
        }

        public static void RemovePatientHMRecordOfLabResult(IDataContextWrapper dc, Patient patient, PatientLabResult labResult)
        {
            RemoveRecords(patient, HMItemTypes.LabResult, labResult.ID);
        }

        // Keeps one record per matching template item for the chart entry; a deleted entry or one without item loses its records.
        public static void SaveOrUpdateRecords(Patient patient, HMItemTypes itemType, int? itemID, int entityID, DateTime operationDate, string value,
            bool isDeleted, IEnumerable<vHMTemplateDetailWithRule> details)
        {
            // This changes only the patient's PatientHMRecords collection in memory; nothing is
            // submitted here, so the caller's save writes the result.
            if (patient == null)
            {
                return;
            }
            // A deleted entry, or one with no item ID, cannot satisfy any template item, so its
            // existing records are removed instead.
            if (isDeleted || !itemID.HasValue)
            {
                RemoveRecords(patient, itemType, entityID);
                return;
            }
            // matching holds the distinct template item IDs whose type and item name equal this
            // entry's; a null details sequence gives none, so all of a saved entry's records are
            // then removed below.
            var matching = (details ?? Enumerable.Empty<vHMTemplateDetailWithRule>())
                .Where(d => d.ItemTypeID == (int)itemType && d.HMItemNameID == itemID.Value)
                .Select(d => d.ID).Distinct().ToList();
            // Stale records are this entry's records whose template item is not in matching.
            // Because of the entityID > 0 test, an unsaved entry (ID 0 or less) removes nothing.
            // ToList copies the set first, so removals do not alter the collection while it is
            // enumerated.
            foreach (var stale in patient.PatientHMRecords.Where(r => r.ItemTypeID == (int)itemType && r.EntityID == entityID && entityID > 0
                && (r.HMDetailID == null || !matching.Contains(r.HMDetailID.Value))).ToList())
            {
                patient.PatientHMRecords.Remove(stale);
            }
            foreach (int detailID in matching)
            {
                // A saved entry reuses its existing record for that template item. An unsaved
                // entry always gets a new record with a null EntityID, so each call made before
                // the entry is saved adds new records.
                PatientHMRecord record = entityID > 0 ? patient.GetHMRecord(itemType, detailID, entityID) : null;
                if (record == null)
                {
                    record = new PatientHMRecord { ItemTypeID = (int)itemType, HMDetailID = detailID, EntityID = entityID > 0 ? entityID : (int?)null };
                    patient.PatientHMRecords.Add(record);
                }
                // Item, date and value are set on new and reused records alike, so a changed
                // observation date or value is carried onto the existing record.
                record.ItemID = itemID.Value;
                record.OperationDate = operationDate;
                record.Value = value;
            }
        }

        private static void RemoveRecords(Patient patient, HMItemTypes itemType, int entityID)
        {
            // An entityID of 0 or less removes nothing, since only records of saved entries carry
            // an EntityID.
            if (patient == null || entityID <= 0)
            {
                return;
            }
            // ToList copies the matches first, so removing them does not alter the collection
            // being enumerated.
            foreach (var record in patient.PatientHMRecords.Where(r => r.ItemTypeID == (int)itemType && r.EntityID == entityID).ToList())
            {
                patient.PatientHMRecords.Remove(record);
            }
        }
    }

    public partial class PatientHMTemplateDAO
    {
        /// <summary>
        /// This single shared instance is how callers reach the class's instance methods.
        /// </summary>
        public static readonly PatientHMTemplateDAO Instance = new PatientHMTemplateDAO();

        public IQueryable<PatientHMTemplate> GetListByPatient(IGetSequenceNumber dc, int patientID)
        {
            return dc.GetEntities<PatientHMTemplate>().Where(x => x.PatientID == patientID);
        }

        // The patient's templates that the diagnosis triggers.
        public IList<PatientHMTemplate> GetPatientHMTemplateByDiagnosisCodeID(IGetSequenceNumber dc, int patientID, int diagnosisCodeID)
        {
            // The inner join to HMTemplate reads each template's trigger diagnosis; a patient
            // template whose TemplatedID has no HMTemplate row drops out of the result.
            return (from pt in dc.GetEntities<PatientHMTemplate>()
                    join t in dc.GetEntities<HMTemplate>() on pt.TemplatedID equals t.ID
                    where pt.PatientID == patientID && t.TriggerDiagnosisCodeID == diagnosisCodeID
                    select pt).ToList();
        }
    }

    public partial class PatientHMAlertDAO
    {
        public static readonly PatientHMAlertDAO Instance = new PatientHMAlertDAO();

        public IQueryable<PatientHMAlert> GetList(IGetSequenceNumber dc, int patientID)
        {
            return dc.GetEntities<PatientHMAlert>().Where(x => x.PatientID == patientID);
        }

        // Adds the alerts raised for the patient (new ones) and takes the values of the stored ones; submitted with the caller's save.
        public void SaveOrUpdateHMAlert(IDataContextWrapper dc, Patient patient, IReadOnlyList<PatientHMAlert> alerts)
        {
            // A null list or null patient does nothing, and an empty list does nothing as well.
            if (alerts == null || patient == null)
            {
                return;
            }
            foreach (var alert in alerts)
            {
                // An ID of 0 or less marks an alert not yet stored. A new entity receives its
                // column values and is queued for insert with the patient attached; the caller's
                // object itself is not inserted.
                if (alert.ID <= 0)
                {
                    var dbAlert = new PatientHMAlert();
                    EntityMapper.Copy(alert, dbAlert);
                    dbAlert.Patient = patient;
                    dc.InsertOnSubmit(dbAlert);
                }
                else
                {
                    // A stored alert is loaded through dc and overwritten by EntityMapper.Copy,
                    // which keeps its key and row version; an ID no longer in the table is skipped
                    // without error.
                    var dbAlert = DAOHelper.GetSingle<PatientHMAlert>(dc, alert.ID);
                    if (dbAlert != null)
                    {
                        EntityMapper.Copy(alert, dbAlert);
                    }
                }
            }
        }
    }
}

namespace MelriRel.DataAccess.Entities
{
    public static class PatientHMExtensions
    {
        public static PatientHMRecord GetHMRecord(this Patient patient, HMItemTypes itemType, int hmDetailID, int entityID)
        {
            // Searches the loaded PatientHMRecords in memory, not the database, and returns the
            // first record matching the type, template item and entity, or null if none does.
            return patient.PatientHMRecords.FirstOrDefault(r => r.ItemTypeID == (int)itemType && r.HMDetailID == hmDetailID && r.EntityID == entityID);
        }

        // IDs of the template items of the patient's templates that the item (e.g. a lab name) satisfies.
        public static List<int> GetHMTemplateDetailID(IGetSequenceNumber dc, Patient patient, HMItemTypes itemType, int itemID)
        {
            // Takes the distinct template IDs of the patient's own templates; if none are
            // assigned, an empty list is returned without querying.
            var templateIDs = patient.PatientHMTemplates.Select(x => x.TemplatedID).Distinct().ToList();
            if (templateIDs.Count == 0)
            {
                return new List<int>();
            }
            // Selects template items of those templates whose type and item name equal the
            // arguments, for example a lab name ID within the LabResult type.
            return dc.GetEntities<HMTemplateDetail>()
                .Where(d => templateIDs.Contains(d.TemplateID) && d.ItemTypeID == (int)itemType && d.HMItemNameID == itemID)
                .Select(d => d.ID).ToList();
        }
    }
}
