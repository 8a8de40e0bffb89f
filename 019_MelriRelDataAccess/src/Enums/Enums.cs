// Enumerations of the practice database; values are the IDs stored in its TypeID/StatusID columns.
using System.ComponentModel;

namespace MelriRel.DataAccess.Enums
{
    public enum ReviewSystemType
    {
        Positive = 1,
        Negative = 2,
        Other = 3
    }

    public enum PatientMedicationTypes
    {
        Current = 1,
        Historical = 2,
        Ineffective = 3,
        RefillHistory = 4
    }

    public enum PatientResponsiblePartyTypes
    {
        Guarantor = 1,
        FamilyMember = 2
    }

    /// <summary>
    /// ScheduleUseType and ScheduleEnableType use the same numbers, 1 for CCDA and 2 for Lytec, so
    /// a value keeps its meaning when cast from one to the other.
    /// </summary>
    public enum ScheduleUseType
    {
        CCDA = 1,
        Lytec = 2
    }

    public enum ScheduleEnableType
    {
        CCDA = 1,
        Lytec = 2
    }

    public enum AllergyIntolType
    {
        Drug = 1,
        Food = 2,
        Substance = 3,
        Allergy = 4,
        Intolerance = 5
    }

    public enum AmendmentStatus
    {
        Requested = 1,
        Accepted = 2,
        Denied = 3
    }

    public enum CustomFieldEntityType
    {
        Patient = 1,
        SystemReview = 2,
        ExternalHistories = 3,
        Order = 4,
        Attorney = 5,
        Employer = 6,
        Facility = 7,
        ReferringPhysician = 8,
        Location = 9,
        School = 10,
        LabFacility = 11
    }

    public enum ImplantableDeviceType
    {
        Active = 1,
        Inactive = 2
    }


    /// <summary>
    /// PatientNote.IsSign reads any status other than Unsigned, Cosigned included, as signed, and
    /// setting it true stores Signed rather than Cosigned.
    /// </summary>
    public enum PatientNoteSignStatus
    {
        Unsigned = 0,
        Signed = 1,
        Cosigned = 2
    }

    public enum NoteMacroShortcutType
    {
        Fixed = 1,
        UserDefined = 2
    }

    public enum PatientWarningDisplays
    {
        Once = 1,
        EveryTime = 2
    }

    /// <summary>
    /// Numbered separately from HMItemTypes: Allergies is 1 here, while Allergy is 4 there.
    /// </summary>
    public enum ReviewType
    {
        Allergies = 1,
        Medication = 2,
        Problems = 3
    }

    // The description is the code system's HL7 OID, as the QRDA entries write it.
    public enum QRDACodeSystemType
    {
        [Description("2.16.840.1.113883.6.12")] CPT = 1,
        [Description("2.16.840.1.113883.6.90")] ICD10CM = 2,
        [Description("2.16.840.1.113883.6.1")] LOINC = 3,
        [Description("2.16.840.1.113883.6.88")] RxNorm = 4,
        [Description("2.16.840.1.113883.6.96")] SNOMED = 5,
        /// <summary>
        /// SNOMED, SNOMEDCT and SNOMED_CT_CODE carry one OID, so an OID read back maps to more than
        /// one member.
        /// </summary>
        [Description("2.16.840.1.113883.6.96")] SNOMEDCT = 6,
        [Description("2.16.840.1.113883.6.96")] SNOMED_CT_CODE = 7,
        [Description("2.16.840.1.113883.12.292")] CVX_CODE = 8,
        [Description("2.16.840.1.113883.6.69")] NDC_CODE = 9
    }


    public enum CarePlanProviderType
    {
        /// <summary>
        /// Descriptions hold the display text, which differs from the member name for
        /// ReferringPhysician and CareProvider.
        /// </summary>
        [Description("User")]
        User = 1,
        [Description("Referring Physician")]
        ReferringPhysician = 2,
        [Description("Care Provider")]
        CareProvider = 3,
        [Description("Other")]
        Other = 4
    }

    public enum HL7EntityMatchingType
    {
        Patient = 1,
        Provider = 2,
        Schedule = 3,
        MatchScheduleInHL7System = 4
    }

    // 0 (risk category assessment) and 2 (intervention) are the types 005's QRDA builders select by number.
    public enum ClinicalAssessmentType
    {
        PhysicalExam = 1,
        Cognitive = 3,
        Functional = 4,
        FunctionalStatus = 5
    }

    /// <summary>
    /// Numbered apart from CustomFieldEntityType: Attorney is 1 here but 5 there, and LabFacility 7
    /// against 11, so a value cannot be cast from one to the other.
    /// </summary>
    public enum PersOrgTypes
    {
        Attorney = 1,
        Employer = 2,
        Facility = 3,
        RelatedProvider = 4,
        Location = 5,
        School = 6,
        LabFacility = 7
    }

    public enum HMItemTypes
    {
        Demographic = 1,
        Problem = 2,
        Epres = 3,
        Allergy = 4,
        LabResult = 5,
        Immunization = 6,
        Vital = 7,
        TextLabResult = 8,
        ClinicalAssessment = 9
    }
}
