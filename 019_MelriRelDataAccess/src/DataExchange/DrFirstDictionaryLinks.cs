// The dictionary entries a patient's allergy, medication and problem point at (allergy, medication, diagnosis code), and the DrFirst records' mapping onto them.
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using MelriRel.DataAccess.Accessor.DrFirstTool;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp.DataHelpers;

namespace MelriRel.DataAccess.Entities
{
    public partial class PatientAllergy
    {
        private EntityRef<Allergy> _Allergy;

        [Association(Name = "Allergy_PatientAllergy_AllergyID", Storage = "_Allergy", ThisKey = "AllergyID", OtherKey = "ID", IsForeignKey = true)]
        public Allergy Allergy
        {
            get { return _Allergy.Entity; }
            // Setting the entity also copies its ID into AllergyID so the foreign key column
            // matches the reference. Assigning null clears AllergyID as well.
            set { _Allergy.Entity = value; AllergyID = value?.ID; }
        }
    }

    public partial class PatientMedication
    {
        /// <summary>
        /// Holds the loaded Medication. The Association below names this field as its Storage, so
        /// renaming it would break the mapping.
        /// </summary>
        private EntityRef<Medication> _Medication;

        [Association(Name = "Medication_PatientMedication_MedicationID", Storage = "_Medication", ThisKey = "MedicationID", OtherKey = "ID", IsForeignKey = true)]
        public Medication Medication
        {
            get { return _Medication.Entity; }
            // Keeps MedicationID in step with the assigned entity. Null clears the key.
            set { _Medication.Entity = value; MedicationID = value?.ID; }
        }
    }

    public partial class PatientProblem
    {
        /// <summary>
        /// Storage for the PrimaryDiagnosisCode association. The field name must match the
        /// attribute's Storage string.
        /// </summary>
        private EntityRef<DiagnosisCode> _PrimaryDiagnosisCode;

        [Association(Name = "DiagnosisCode_PatientProblem_PrimaryDiagnosisCodeID", Storage = "_PrimaryDiagnosisCode", ThisKey = "PrimaryDiagnosisCodeID", OtherKey = "ID", IsForeignKey = true)]
        public DiagnosisCode PrimaryDiagnosisCode
        {
            get { return _PrimaryDiagnosisCode.Entity; }
            // Setting the code also writes PrimaryDiagnosisCodeID. Assigning null leaves the
            // problem with no primary code.
            set { _PrimaryDiagnosisCode.Entity = value; PrimaryDiagnosisCodeID = value?.ID; }
        }
    }
}

namespace MelriRel.DataAccess.BizEntities.DrFirstXmls
{
    public partial class DrFirstRequestAllergy
    {
        // Names the allergy after the allergen (the dictionary entry is found by name, or made), with reaction, onset and state.
        public PatientAllergy UpdatePatientAllergy(IDataContextWrapper dc, PatientAllergy patientAllergy, int patientID)
        {
            // The name is trimmed so that both the lookup and the stored names use " Penicillin "
            // as "Penicillin". It is null when the allergen or its name is missing.
            var name = Allergen?.Name?.Trim();
            // The match is on exact name. If the dictionary holds duplicate names, the first match
            // found is the one used.
            var allergy = dc.GetEntities<Allergy>().FirstOrDefault(x => x.Name == name);
            if (allergy == null)
            {
                allergy = new Allergy { Name = name, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };
                dc.InsertOnSubmit(allergy);
            }
            patientAllergy.Allergy = allergy;
            patientAllergy.Name = name;
            patientAllergy.Reaction = Reaction;
            // A missing or unparsable onset date keeps the stored date instead of clearing it.
            patientAllergy.OnsetDate = DrFirstHelper.ParseDate(OnsetDate) ?? patientAllergy.OnsetDate;
            // A record flagged deleted leaves the allergy in place but inactive.
            patientAllergy.IsActive = !Deleted_X;
            return patientAllergy;
        }
    }

    public partial class DrFirstAllergyGroup
    {
        // Through the Rcopia ID link (the updator looks by name after).
        public Allergy GetAllergy(IDataContextWrapper dc)
        {
            // This looks for the local allergy ID linked to the group's Rcopia ID. When there is
            // no link, the method returns null.
            var id = RcopiaEntityDAO.GetEntityID(dc, DrFirstEntityType.AllergyGroup, RcopiaID_X);
            return id.HasValue ? dc.GetEntities<Allergy>().FirstOrDefault(x => x.ID == id.Value) : null;
        }

        /// <summary>
        /// isNew stamps CreatedDate only on the first write, while ModifiedDate is set every time.
        /// The allergy is not inserted here, so the caller must add a new one to the context.
        /// </summary>
        public void UpdateAllergy(Allergy allergy, bool isNew)
        {
            allergy.Name = Name;
            if (isNew) allergy.CreatedDate = DateTime.Now;
            allergy.ModifiedDate = DateTime.Now;
        }
    }

    public partial class DrFirstSig
    {
        // Points the medication at the drug's dictionary entry (through the drug's Rcopia ID link, else by name; made when missing).
        public void UpdateMedicationForPatientMedication(IDataContextWrapper dc, PatientMedication pm, out bool isMedicationCreatedByRcopia)
        {
            // The flag is assigned first because an out parameter must be set before the early
            // return below.
            isMedicationCreatedByRcopia = false;
            var name = Drug?.GetName()?.Trim();
            // Without a drug name nothing changes: the medication link and the Sig text stay as
            // they were.
            if (name.IsBlank()) return;
            var id = RcopiaEntityDAO.GetEntityID(dc, DrFirstEntityType.Referral, Drug.RcopiaID_X);
            var medication = id.HasValue ? dc.GetEntities<Medication>().FirstOrDefault(x => x.ID == id.Value) : null;
            // The name fallback runs only when the link lookup found nothing. For example, a drug
            // whose Rcopia ID has no link and whose brand name is "Lipitor" picks up an existing
            // Medication named "Lipitor".
            medication = medication ?? dc.GetEntities<Medication>().FirstOrDefault(x => x.Name == name);
            if (medication == null)
            {
                medication = new Medication { Name = name, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };
                dc.InsertOnSubmit(medication);
                // This tells the caller that a dictionary entry was created by this download.
                isMedicationCreatedByRcopia = true;
            }
            pm.Medication = medication;
            // The Sig is replaced by the composed text, which is an empty string when no dosing
            // part is filled.
            pm.Sig = ToSigText();
        }
    }

    public partial class DrFirstPrescription
    {
        public void UpdatePatientMedication(IDataContextWrapper dc, PatientMedication pm, out bool isMedicationCreatedByRcopia)
        {
            // The shared medication fields are updated first, so the StartDate check below sees
            // the downloaded start date.
            UpdatePatientMedication(dc, pm);
            // The prescription's CreatedDate is used only when StartDate is still empty after the
            // base update.
            pm.StartDate = pm.StartDate ?? DrFirstHelper.ParseDate(CreatedDate);
            // The flag is reset here because the call below is skipped when Sig is null.
            isMedicationCreatedByRcopia = false;
            // With no Sig, the medication link is left untouched and the flag stays false.
            Sig?.UpdateMedicationForPatientMedication(dc, pm, out isMedicationCreatedByRcopia);
        }
    }
}
