// What the C-CDA conversions (CCDAExtensions) read and write of the records: problem, procedure, allergy, immunization, medication, lab, care plan, family history, implant, note and smoking members, the record types they file under, lab reference ranges and vital unit conversions.
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using MelriRel.DataAccess.Enums;
using WinApp;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace MelriRel.DataAccess.Enums
{
    // PatientClinicalAssessment.ClinicalAssessmentType of the functional and cognitive statuses a C-CDA carries.
    public enum CA_Type
    {
        Cognitive_status = (int)ClinicalAssessmentType.Cognitive,
        Functional_Status = (int)ClinicalAssessmentType.Functional
    }

    // PatientMedication.TypeID of the medications a C-CDA brings and sends.
    public enum MedicationPrescriptionType
    {
        Discontinued = 2,
        Physician_Reported = 7,
        NKDA = 8
    }

    // PatientProblem.TypeID of problems (1), encounter diagnoses (3) and procedures (4).
    public enum PatientProblemType
    {
        PatientProblem = 1
    }

    public enum PatientEncounterProblemType
    {
        Encounter_Diagnosis = 3,
        Miscellaneous = 4
    }

    // PatientSmoking.StatusID: the IDs of ConstantList.SmokingStatusTypes.
    public enum SmokingStatusType
    {
        Current_every_day = 1
    }
}

namespace MelriRel.DataAccess.Entities
{
    public partial class PatientProblem
    {
        private EntityRef<Provider> _Provider;
        private EntityRef<PatientImplantableDevice> _PatientImplantableDevice;

        [Column] public string TargetSite { get; set; }
        [Column] public int? ServiceLocationID { get; set; }
        [Column] public int? ProviderID { get; set; }
        [Column] public int? PatientImplantableDeviceID { get; set; }

        [Association(Name = "Provider_PatientProblem_ProviderID", Storage = "_Provider", ThisKey = "ProviderID", OtherKey = "ID", IsForeignKey = true)]
        public Provider Provider
        {
            get { return _Provider.Entity; }
            set { _Provider.Entity = value; ProviderID = value?.ID; }
        }

        [Association(Name = "PatientImplantableDevice_PatientProblem_PatientImplantableDeviceID", Storage = "_PatientImplantableDevice", ThisKey = "PatientImplantableDeviceID", OtherKey = "ID", IsForeignKey = true)]
        public PatientImplantableDevice PatientImplantableDevice
        {
            get { return _PatientImplantableDevice.Entity; }
            set
            {
                var previous = _PatientImplantableDevice.Entity;
                if (previous == value && _PatientImplantableDevice.HasLoadedOrAssignedValue) return;
                if (previous != null) { _PatientImplantableDevice.Entity = null; previous.PatientProblem.Remove(this); }
                _PatientImplantableDevice.Entity = value;
                if (value != null) { value.PatientProblem.Add(this); PatientImplantableDeviceID = value.ID; }
                else PatientImplantableDeviceID = null;
            }
        }

        // The code of the primary diagnosis.
        public string DiagnosisCode => PrimaryDiagnosisCode?.Code;

        // The name of the problem's type (ProblemTypes), e.g. "Active".
        public string TypeName
        {
            get
            {
                switch (TypeID)
                {
                    case 1: return "Active";
                    case 6: return "Other Diagnosis";
                    default: return Enum.IsDefined(typeof(ProblemTypes), TypeID) ? ((ProblemTypes)TypeID).ToString() : null;
                }
            }
        }
    }

    public partial class PatientImplantableDevice
    {
        private EntitySet<PatientProblem> _PatientProblem = new EntitySet<PatientProblem>();

        // The procedures the device was implanted with.
        [Association(Name = "PatientImplantableDevice_PatientProblem_PatientImplantableDeviceID", Storage = "_PatientProblem", ThisKey = "ID", OtherKey = "PatientImplantableDeviceID")]
        public EntitySet<PatientProblem> PatientProblem
        {
            get { return _PatientProblem; }
            set { _PatientProblem.Assign(value); }
        }

        // The device's UDI.
        public string UniqeID
        {
            get { return DeviceIdentifier; }
            set { DeviceIdentifier = value; }
        }

        public string SNOMED
        {
            get { return SnomedCode; }
            set { SnomedCode = value; }
        }

        public string DeviceDescription
        {
            get { return Description; }
            set { Description = value; }
        }

        public ModelStateDictionary Validate(IGetSequenceNumber dc)
        {
            var ms = new ModelStateDictionary();
            if (string.IsNullOrWhiteSpace(Description) && string.IsNullOrWhiteSpace(SnomedCode))
                ms.AddModelError("Description", "The device needs a description or a SNOMED code.");
            return ms;
        }
    }

    public partial class PatientClinicalEncounter
    {
        private EntityRef<Provider> _Provider;

        [Association(Name = "Provider_PatientClinicalEncounter_ProviderID", Storage = "_Provider", ThisKey = "ProviderID", OtherKey = "ID", IsForeignKey = true)]
        public Provider Provider
        {
            get { return _Provider.Entity; }
            set { _Provider.Entity = value; ProviderID = value?.ID; }
        }
    }

    public partial class PatientLabResult
    {
        // The result's own name (when no lab name is linked).
        [Column] public string Name { get; set; }

        public string LabUnit
        {
            get { return Unit; }
            set { Unit = value; }
        }

        public string AbnormalFlag
        {
            get { return Flag; }
            set { Flag = value; }
        }

        // When the result was reported.
        public DateTime? ResultDate
        {
            get { return ReportedDate; }
            set { ReportedDate = value; }
        }

        // When the specimen was collected (observed).
        public DateTime? CollectedDate
        {
            get { return ObservedDate; }
            set { ObservedDate = value; }
        }
    }

    public partial class PatientImmunization
    {
        private EntityRef<Route> _Route;

        // An ImmunizationCompleteStatus code (CP, RE, NA, PA).
        [Column] public string CompleteStatus { get; set; }
        [Column] public decimal? Dose { get; set; }
        [Column] public string DoseUnit { get; set; }
        [Column] public int? RouteID { get; set; }

        [Association(Name = "Route_PatientImmunization_RouteID", Storage = "_Route", ThisKey = "RouteID", OtherKey = "ID", IsForeignKey = true)]
        public Route Route
        {
            get { return _Route.Entity; }
            set { _Route.Entity = value; RouteID = value?.ID; }
        }

        public string RouteName => Route?.Name;
    }

    public partial class PatientMedication
    {
        // "value unit", e.g. "10 mg".
        [Column] public string Strength { get; set; }
        // "value unit", e.g. "30 days".
        [Column] public string Duration { get; set; }
        // The route of administration as text.
        [Column] public string Route { get; set; }
        [Column] public string Frequency { get; set; }

        public string RouteName => Route;

        public string MedicationName => Medication?.Name ?? Name;
    }

    public partial class PatientCarePlanInstruction
    {
        public string Description
        {
            get { return Instruction; }
            set { Instruction = value; }
        }
    }

    public partial class PatientCarePlanReferral
    {
        // The care team member (PatientCarePlanProvider) the patient is referred to.
        [Column] public int? RefererredToCarePlanProviderID { get; set; }

        public string Summary
        {
            get { return Reason; }
            set { Reason = value; }
        }
    }

    public partial class PatientOrder
    {
        public string OrderDescription
        {
            get { return Description; }
            set { Description = value; }
        }
    }

    public partial class PatientAllergy
    {
        private EntityRef<AllergyReaction> _PrimaryAllergyReaction;

        // An AllergySeverities value.
        [Column] public int? PrimaryAllergySeverityID { get; set; }
        // Defaults to the day the record is made (never DateTime.MinValue).
        private DateTime _DateIdentified = DateTime.Today;

        [Column(Storage = "_DateIdentified")]
        public DateTime DateIdentified { get { return _DateIdentified; } set { _DateIdentified = value; } }
        [Column] public int? PrimaryAllergyReactionID { get; set; }

        [Association(Name = "AllergyReaction_PatientAllergy_PrimaryAllergyReactionID", Storage = "_PrimaryAllergyReaction", ThisKey = "PrimaryAllergyReactionID", OtherKey = "ID", IsForeignKey = true)]
        public AllergyReaction PrimaryAllergyReaction
        {
            get { return _PrimaryAllergyReaction.Entity; }
            set { _PrimaryAllergyReaction.Entity = value; PrimaryAllergyReactionID = value?.ID; }
        }

        // The AllergyIntolType the allergy is filed under.
        public int AllergyTypeID
        {
            get { return TypeID; }
            set { TypeID = value; }
        }
    }

    public partial class AllergyReaction
    {
        [Column] public string SNOMEDCode { get; set; }
    }

    public partial class Route
    {
        public ModelStateDictionary Validate(IGetSequenceNumber dc)
        {
            var ms = new ModelStateDictionary();
            if (string.IsNullOrWhiteSpace(Name)) ms.AddModelError("Name", "Route name is required.");
            return ms;
        }
    }

    public partial class PatientFamilyMember
    {
        public string RelationshipText => ConstantList.FamilyRelationshipsInCode.FirstOrDefault(x => x.ID == RelationshipID)?.Name;
    }

    public partial class PatientFamilyMemberCondition
    {
        // The member's age at onset, in years.
        [Column] public int? Age { get; set; }
        private DateTime _ConditionDate = DateTime.Today;

        [Column(Storage = "_ConditionDate")]
        public DateTime ConditionDate { get { return _ConditionDate; } set { _ConditionDate = value; } }
        [Column] public string Name { get; set; }
    }

    public partial class PatientNote
    {
        // The NoteLetterType of the note.
        [Column] public int? TypeID { get; set; }

        // Reads UnCompressedNotes afresh from the stored Notes.
        public void UnCompressNotes()
        {
            if (Notes == null) return;
            _unCompressedNotes = null;
            _unCompressedNotes = UnCompressedNotes;
        }
    }

    public partial class NoteLetterType
    {
        // The LOINC document type of notes of this type.
        [Column] public string LOINCCode { get; set; }
    }

    public partial class PatientSmoking
    {
        [Column] public string Description { get; set; }
        [Column] public int? AmountPerDay { get; set; }
        // What the amount counts, e.g. "cigarettes".
        [Column] public string Unit { get; set; }
    }

    public partial class PersOrg
    {
        // The street lines and "City, ST ZIP", comma separated, skipping blank parts.
        public string GetAddressLines()
        {
            var cityLine = string.Join(" ", new[] { string.Join(", ", new[] { CityName, GetStateCode() }.Where(x => !string.IsNullOrWhiteSpace(x))), GetZipCode(true) }.Where(x => !string.IsNullOrWhiteSpace(x)));
            return string.Join(", ", new[] { AddressLine1, AddressLine2, cityLine }.Where(x => !string.IsNullOrWhiteSpace(x)));
        }
    }

    public partial class Practice
    {
        // The practice's global ID (C-CDA address id).
        [Column] public Guid GID { get; set; }

        public string FullTitle => PersOrg?.FullTitle ?? Name;
    }

    // A lab's normal range for a sex (null: either) and an age span in years (null bounds: open).
    [Table(Name = "dbo.Gui_LabNameDetail")]
    public partial class LabNameDetail : IIDEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int LabNameID { get; set; }
        [Column] public byte? Sex { get; set; }
        [Column] public int? AgeFrom { get; set; }
        [Column] public int? AgeTo { get; set; }
        [Column] public decimal? NormalLow { get; set; }
        [Column] public decimal? NormalHigh { get; set; }
        [Column] public string NotNumericReferenceRange { get; set; }
    }
}

namespace MelriRel.DataAccess.BizEntities
{
    using MelriRel.DataAccess.Entities;

    public class SlimLabNameDetail
    {
        public byte? Sex { get; set; }
        public int? AgeFrom { get; set; }
        public int? AgeTo { get; set; }
        public decimal? NormalLow { get; set; }
        public decimal? NormalHigh { get; set; }
        public string NotNumericReferenceRange { get; set; }

        public static IList<SlimLabNameDetail> GetList(IDataContextWrapper dc, int labNameID)
        {
            return dc.GetEntities<LabNameDetail>().Where(x => x.LabNameID == labNameID)
                .Select(x => new SlimLabNameDetail { Sex = x.Sex, AgeFrom = x.AgeFrom, AgeTo = x.AgeTo, NormalLow = x.NormalLow, NormalHigh = x.NormalHigh, NotNumericReferenceRange = x.NotNumericReferenceRange })
                .ToList();
        }

        // The range for the patient's sex and age: a sex-specific range before one for either sex; an unknown age matches any span.
        public static SlimLabNameDetail GetSingle(IList<SlimLabNameDetail> details, byte? sex, DateTime? birthday)
        {
            int? age = null;
            if (birthday.HasValue)
            {
                var today = DateTime.Today;
                age = today.Year - birthday.Value.Year - (birthday.Value.Date > today.AddYears(-(today.Year - birthday.Value.Year)) ? 1 : 0);
            }
            return details.Where(x => (x.Sex == null || x.Sex == sex)
                    && (age == null || ((x.AgeFrom == null || age >= x.AgeFrom) && (x.AgeTo == null || age <= x.AgeTo))))
                .OrderBy(x => x.Sex == null ? 1 : 0)
                .FirstOrDefault();
        }
    }
}

namespace MelriRel.DataAccess.ModuleHelpers
{
    // Vital sign unit conversions to metric.
    public static class VitalHelper
    {
        // Centimetres of a height given in cm (isMetric), or in feet and inches.
        public static decimal? ConvertToCmHeight(bool isMetric, decimal? cmOrFeet, decimal? inches)
        {
            if (isMetric) return cmOrFeet;
            if (!cmOrFeet.HasValue && !inches.HasValue) return null;
            return Math.Round(((cmOrFeet ?? 0m) * 12m + (inches ?? 0m)) * 2.54m, 2);
        }

        // Kilograms of a weight given in kg (isMetric) or pounds.
        public static decimal? GetWeightKg(bool isMetric, decimal? weight)
        {
            if (isMetric || !weight.HasValue) return weight;
            return Math.Round(weight.Value * 0.45359237m, 2);
        }

        // Degrees Celsius of a temperature given in Celsius (isMetric) or Fahrenheit.
        public static decimal? GetTemperatureInC(bool isMetric, decimal? temperature)
        {
            if (isMetric || !temperature.HasValue) return temperature;
            return Math.Round((temperature.Value - 32m) * 5m / 9m, 1);
        }
    }
}
