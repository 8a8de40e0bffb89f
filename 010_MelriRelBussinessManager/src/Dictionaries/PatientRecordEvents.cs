// Events of the patient record managers that the DrFirst exchange listens to.
using MelriRel.DataAccess.Entities;

namespace MelriRel.BussinessManager.Dictionaries
{
    public delegate void PatientAllergyAdded(PatientAllergy allergy, bool uploadDrFirst);

    public delegate void PatientAllergyUpdated(PatientAllergy allergy, bool uploadDrFirst);

    public delegate void PatientMedicationAdded(PatientMedication medication, bool uploadDrFirst);

    public delegate void PatientMedicationUpdatedOrDeleted(PatientMedication medication, bool uploadDrFirst);
}
