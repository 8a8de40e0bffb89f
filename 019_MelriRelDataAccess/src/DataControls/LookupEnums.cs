/*
 * Four enums give every member a fixed, 1-based integer and a display text through
 * DescriptionAttribute. Reflection can read that text, while the integer is what code compares and
 * stores. Because every value is written out, reordering members changes nothing stored, but
 * renumbering a member would reassign existing data. None of the enums has a member for 0, so
 * default(T) or an unset field holds a value that Enum.IsDefined reports as undefined.
 */
using System.ComponentModel;

namespace MelriRel.DataAccess.Enums
{
    // The automated measure calculation reports (the lookup offers the first 16).
    public enum AMCReportType
    {
        /// <summary>
        /// The Description text can differ from the member name, as it does here, so display code
        /// must read the attribute; ToString gives CPOEMedication.
        /// </summary>
        [Description("CPOE for Medication Orders")] CPOEMedication = 1,
        [Description("e-Prescribing")] EPrescribing = 2,
        [Description("Record Demographics")] Demographics = 3,
        [Description("Record Vital Signs")] VitalSigns = 4,
        [Description("Record Smoking Status")] SmokingStatus = 5,
        [Description("Clinical Summaries")] ClinicalSummaries = 6,
        [Description("Clinical Lab Test Results")] LabResults = 7,
        [Description("Patient Reminders")] PatientReminders = 8,
        [Description("Patient Electronic Access")] PatientElectronicAccess = 9,
        [Description("Patient-Specific Education Resources")] EducationResources = 10,
        [Description("Medication Reconciliation")] MedicationReconciliation = 11,
        [Description("Summary of Care")] SummaryOfCare = 12,
        [Description("Secure Electronic Messaging")] SecureMessaging = 13,
        [Description("Imaging Results")] ImagingResults = 14,
        [Description("Family Health History")] FamilyHealthHistory = 15,
        [Description("Electronic Notes")] ElectronicNotes = 16,
        /// <summary>
        /// CPOELaboratory and CPOERadiology are numbered 17 and 18 rather than placed beside
        /// CPOEMedication, so ordering by value does not group the three CPOE reports.
        /// </summary>
        [Description("CPOE for Laboratory Orders")] CPOELaboratory = 17,
        [Description("CPOE for Radiology Orders")] CPOERadiology = 18
    }

    // Kinds of provider (the lookup offers the first 16).
    public enum ProviderTypes
    {
        [Description("Physician (MD)")] MD = 1,
        [Description("Physician (DO)")] DO = 2,
        /// <summary>
        /// NurseParactitioner is the name that ToString and Enum.Parse use; renaming the member
        /// changes what Enum.Parse accepts, while the stored integer 3 stays the same.
        /// </summary>
        [Description("Nurse Practitioner")] NurseParactitioner = 3,
        [Description("Physician Assistant")] PhysicianAssistant = 4,
        [Description("Registered Nurse")] RegisteredNurse = 5,
        [Description("Licensed Practical Nurse")] LicensedPracticalNurse = 6,
        [Description("Certified Nurse Midwife")] NurseMidwife = 7,
        [Description("Clinical Nurse Specialist")] ClinicalNurseSpecialist = 8,
        [Description("Chiropractor")] Chiropractor = 9,
        [Description("Dentist")] Dentist = 10,
        [Description("Optometrist")] Optometrist = 11,
        [Description("Podiatrist")] Podiatrist = 12,
        [Description("Psychologist")] Psychologist = 13,
        [Description("Physical Therapist")] PhysicalTherapist = 14,
        [Description("Medical Assistant")] MedicalAssistant = 15,
        [Description("Other")] Other = 16,
        [Description("Staff")] Staff = 17
    }

    // Where a problem was treated.
    public enum ProblemServiceLocation
    {
        [Description("Office")] Office = 1,
        [Description("Inpatient Hospital")] InpatientHospital = 2,
        [Description("Outpatient Hospital")] OutpatientHospital = 3,
        [Description("Emergency Room")] EmergencyRoom = 4,
        [Description("Home")] Home = 5,
        [Description("Nursing Facility")] NursingFacility = 6,
        [Description("Telehealth")] Telehealth = 7,
        [Description("Other")] Other = 8
    }

    // The billing state of a superbill.
    public enum SuperBillStatus
    {
        /// <summary>
        /// Void = 4 is the highest value, so a range check such as status &gt;= Billed matches Void
        /// as well as Billed.
        /// </summary>
        [Description("Open")] Open = 1,
        [Description("Ready to Bill")] ReadyToBill = 2,
        [Description("Billed")] Billed = 3,
        [Description("Void")] Void = 4
    }
}
