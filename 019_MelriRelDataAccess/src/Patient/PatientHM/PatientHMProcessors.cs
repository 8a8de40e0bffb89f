// Keep a patient's health maintenance records in step with the chart entry just saved (allergy, immunization, medication, vital, lab).
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Accessor.Guides;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataAccess.PatientHM
{
    /// <summary>
    /// Template for keeping health maintenance records in step with one kind of chart entry:
    /// subclasses say which item type, item, entity, date, value and deletion state to record, and
    /// SaveOrUpdateHMRecord passes them on.
    /// </summary>
    public abstract class PatientHMRecordProcessor<T> where T : class
    {
        protected abstract HMItemTypes ItemType { get; }

        protected abstract int? GetItemID(T entity);

        protected abstract int GetEntityID(T entity);

        protected abstract DateTime GetOperationDate(T entity);

        protected virtual string GetValue(T entity)
        {
            return null;
        }

        /// <summary>
        /// An entity that does not implement IDeletableEntity counts as not deleted.
        /// </summary>
        protected virtual bool IsDeleted(T entity)
        {
            return (entity as WinApp.Objects.IDeletableEntity)?.IsDeleted == true;
        }

        // Stores the alerts raised with the save, then the entry's records against the patient's template items.
        public void SaveOrUpdateHMRecord(Patient patient, IDataContextWrapper dc, T entity, IReadOnlyList<PatientHMAlert> alerts, IEnumerable<int> userGroupIDs)
        {
            // A null patient or entity stores nothing, not even the alerts.
            if (patient == null || entity == null)
            {
                return;
            }
            // Alerts are stored before the records, and the template details are filtered to the
            // given user groups before they go to SaveOrUpdateRecords.
            PatientHMAlertDAO.Instance.SaveOrUpdateHMAlert(dc, patient, alerts);
            var details = HMTemplateDetailDAO.Instance.GetHMDetailsByPatient(dc, patient, userGroupIDs);
            PatientHMRecordDAO.SaveOrUpdateRecords(patient, ItemType, GetItemID(entity), GetEntityID(entity), GetOperationDate(entity),
                GetValue(entity), IsDeleted(entity), details);
        }
    }

    public class PatientHMAllergyProcessor : PatientHMRecordProcessor<PatientAllergy>
    {
        protected override HMItemTypes ItemType => HMItemTypes.Allergy;
        protected override int? GetItemID(PatientAllergy entity) => entity.AllergyID;
        protected override int GetEntityID(PatientAllergy entity) => entity.ID;
        /// <summary>
        /// A missing onset date falls back to the current date and time; the other processors fall
        /// back the same way.
        /// </summary>
        protected override DateTime GetOperationDate(PatientAllergy entity) => entity.OnsetDate ?? DateTime.Now;
        protected override string GetValue(PatientAllergy entity) => entity.Name;
    }

    /// <summary>
    /// No value override, so immunization records carry a null value.
    /// </summary>
    public class PatientHMImmunizationProcessor : PatientHMRecordProcessor<PatientImmunization>
    {
        protected override HMItemTypes ItemType => HMItemTypes.Immunization;
        protected override int? GetItemID(PatientImmunization entity) => entity.ImmunizationID;
        protected override int GetEntityID(PatientImmunization entity) => entity.ID;
        protected override DateTime GetOperationDate(PatientImmunization entity) => entity.InjectionDate ?? DateTime.Now;
    }

    public class PatientHMLabTextProcessor : PatientHMRecordProcessor<PatientTextLabResult>
    {
        protected override HMItemTypes ItemType => HMItemTypes.TextLabResult;
        protected override int? GetItemID(PatientTextLabResult entity) => entity.TextLabCategoryID;
        protected override int GetEntityID(PatientTextLabResult entity) => entity.ID;
        protected override DateTime GetOperationDate(PatientTextLabResult entity) => entity.OnDate ?? DateTime.Now;
    }

    public class PatientHMMedicationProcessor : PatientHMRecordProcessor<PatientMedication>
    {
        protected override HMItemTypes ItemType => HMItemTypes.Epres;
        protected override int? GetItemID(PatientMedication entity) => entity.MedicationID;
        protected override int GetEntityID(PatientMedication entity) => entity.ID;
        protected override DateTime GetOperationDate(PatientMedication entity) => entity.StartDate ?? DateTime.Now;
        protected override string GetValue(PatientMedication entity) => entity.Name;

        // Takes off the templates the replaced medication brought, unless another of the patient's medications still triggers them.
        public void RemoveMedicationHMTemplate(Patient patient, int orginalMedicationID, int patientMedicationID)
        {
            if (patient == null || orginalMedicationID <= 0)
            {
                return;
            }
            // The medication being edited is left out by its ID, so only another non-deleted entry
            // with the old medication keeps the templates.
            bool stillUsed = patient.PatientMedications.Any(m => m.ID != patientMedicationID && !m.IsDeleted && m.MedicationID == orginalMedicationID);
            if (stillUsed)
            {
                return;
            }
            // Copied to a list first because the loop removes from the collection it would
            // otherwise be enumerating; templates whose HMTemplate is not loaded are left in
            // place.
            foreach (var template in patient.PatientHMTemplates.Where(t => t.HMTemplate != null && t.HMTemplate.TriggerMedicationID == orginalMedicationID).ToList())
            {
                patient.PatientHMTemplates.Remove(template);
            }
        }

        // Gives the patient the templates the medication triggers that it does not have yet.
        public void AddMedicationHMTemplate(Patient patient, IEnumerable<HMTemplate> templates, int currentMedicationID)
        {
            if (patient == null || currentMedicationID <= 0 || templates == null)
            {
                return;
            }
            // Only templates triggered by this medication are added, and one the patient already
            // has, by template ID, is skipped, so repeated calls add no duplicates.
            foreach (var template in templates.Where(t => t.TriggerMedicationID == currentMedicationID))
            {
                if (!patient.PatientHMTemplates.Any(t => t.TemplatedID == template.ID))
                {
                    // Only the template ID is set; the link to the patient comes from adding it to
                    // the patient's collection.
                    patient.PatientHMTemplates.Add(new PatientHMTemplate { TemplatedID = template.ID });
                }
            }
        }
    }

    public class PatientHMVitalProcessor : PatientHMRecordProcessor<PatientVital>
    {
        protected override HMItemTypes ItemType => HMItemTypes.Vital;
        // Vital templates have one item: the vital sign set as a whole.
        protected override int? GetItemID(PatientVital entity) => (int)HMItemTypes.Vital;
        protected override int GetEntityID(PatientVital entity) => entity.ID;
        protected override DateTime GetOperationDate(PatientVital entity) => entity.VitalDate ?? DateTime.Now;

        protected override string GetValue(PatientVital entity)
        {
            // BMI with up to two decimals in the current culture: 23.456 gives "23.46" and 24.0
            // gives "24"; no BMI gives null.
            return entity.BMI.HasValue ? entity.BMI.Value.ToString("0.##") : null;
        }

        // Gives the patient the active vital templates it does not have yet.
        public void UpdateVitalHMTemplate(Patient patient, IEnumerable<HMTemplate> hmTemplateList, PatientVital vital)
        {
            // A deleted vital adds no templates.
            if (patient == null || vital == null || vital.IsDeleted || hmTemplateList == null)
            {
                return;
            }
            // Every active vital template is added whatever the vital's values; templates the
            // patient already has are skipped.
            foreach (var template in hmTemplateList.Where(t => t.IsVital && !t.Inactive))
            {
                if (!patient.PatientHMTemplates.Any(t => t.TemplatedID == template.ID))
                {
                    patient.PatientHMTemplates.Add(new PatientHMTemplate { TemplatedID = template.ID });
                }
            }
        }
    }

    // The patient's own (demographic) items: age and sex rules have no chart entry, so only the alerts are kept.
    public class PatientHMProcessor : PatientHMRecordProcessor<Patient>
    {
        /// <summary>
        /// No item ID, entity ID 0 and the current time, with the patient never counted as deleted.
        /// </summary>
        protected override HMItemTypes ItemType => HMItemTypes.Demographic;
        protected override int? GetItemID(Patient entity) => null;
        protected override int GetEntityID(Patient entity) => 0;
        protected override DateTime GetOperationDate(Patient entity) => DateTime.Now;
        protected override bool IsDeleted(Patient entity) => false;
    }
}

namespace MelriRel.DataAccess.BizEntities
{
    public interface IPatientHMRecordHandler
    {
        void CreateRecord();
    }

    // Creates the records a newly given template item has from the patient's existing chart entries.
    public static class PatientHMRecordProcessorFactory
    {
        /// <summary>
        /// Chosen by the detail's item type; any other type, such as Vital, TextLabResult or
        /// Demographic, gives null, so callers must check. Missing dates fall back to the entry's
        /// CreatedDate, not the current time.
        /// </summary>
        public static IPatientHMRecordHandler CreateInstance(IDataContextWrapper dc, Patient patient, HMTemplateDetail detail)
        {
            switch ((HMItemTypes)detail.ItemTypeID)
            {
                case HMItemTypes.Allergy:
                    return new Handler<PatientAllergy>(patient, detail, patient.PatientAllergies, x => x.AllergyID, x => x.OnsetDate ?? x.CreatedDate, x => x.Name);
                case HMItemTypes.Problem:
                    // Problems match on their primary diagnosis code and carry no value.
                    return new Handler<PatientProblem>(patient, detail, patient.PatientProblems, x => x.PrimaryDiagnosisCodeID, x => x.OnsetDate ?? x.CreatedDate, x => null);
                case HMItemTypes.Epres:
                    return new Handler<PatientMedication>(patient, detail, patient.PatientMedications, x => x.MedicationID, x => x.StartDate ?? x.CreatedDate, x => x.Name);
                case HMItemTypes.LabResult:
                    // Lab results match on LabNameID and record the raw result value.
                    return new Handler<PatientLabResult>(patient, detail, patient.PatientLabResults, x => x.LabNameID, x => x.ObservedDate ?? x.CreatedDate, x => x.Value);
                case HMItemTypes.Immunization:
                    return new Handler<PatientImmunization>(patient, detail, patient.PatientImmunizations, x => x.ImmunizationID, x => x.InjectionDate ?? x.CreatedDate, x => null);
                default:
                    return null;
            }
        }

        /// <summary>
        /// IIDEntity supplies the entry ID stored on the record, and IDeletableEntity lets deleted
        /// entries be skipped.
        /// </summary>
        private class Handler<T> : IPatientHMRecordHandler where T : class, WinApp.Objects.IIDEntity, WinApp.Objects.IDeletableEntity
        {
            private readonly Patient _patient;
            private readonly HMTemplateDetail _detail;
            /// <summary>
            /// The patient's own collection, read only when CreateRecord runs.
            /// </summary>
            private readonly IEnumerable<T> _entries;
            private readonly Func<T, int?> _itemID;
            private readonly Func<T, DateTime> _date;
            private readonly Func<T, string> _value;

            public Handler(Patient patient, HMTemplateDetail detail, IEnumerable<T> entries, Func<T, int?> itemID, Func<T, DateTime> date, Func<T, string> value)
            {
                _patient = patient;
                _detail = detail;
                _entries = entries;
                _itemID = itemID;
                _date = date;
                _value = value;
            }

            public void CreateRecord()
            {
                // A non-deleted entry whose item ID equals the detail's item is recorded; the list
                // is copied before records are added.
                foreach (var entry in _entries.Where(e => !e.IsDeleted && _itemID(e) == _detail.HMItemNameID).ToList())
                {
                    // An entry that GetHMRecord already finds for this item type, detail and
                    // entity is skipped, so running the handler again adds no duplicates.
                    if (_patient.GetHMRecord((HMItemTypes)_detail.ItemTypeID, _detail.ID, entry.ID) == null)
                    {
                        _patient.PatientHMRecords.Add(new PatientHMRecord
                        {
                            ItemTypeID = _detail.ItemTypeID,
                            ItemID = _detail.HMItemNameID,
                            HMDetailID = _detail.ID,
                            EntityID = entry.ID,
                            OperationDate = _date(entry),
                            Value = _value(entry)
                        });
                    }
                }
            }
        }
    }
}
