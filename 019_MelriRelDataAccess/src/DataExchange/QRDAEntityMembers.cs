// What the QRDA Category I builders (and the C-CDA exchange) read of the patient's records: codes, dates and links of problems, assessments, orders, results, medications and immunizations.
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using WinApp.Objects;

namespace MelriRel.DataAccess.Enums
{
    // Dic_OrderCategory.TypeID; diagnostic study categories keep 0.
    public enum OrderCategoryType
    {
        /// <summary>
        /// A TypeID of 1 matches Laboratory; 0 and any other number have no member here.
        /// </summary>
        Laboratory = 1
    }
}

namespace MelriRel.DataAccess.Entities
{
    public partial class PatientProblem
    {
        // Defaults to the day the record is made (never DateTime.MinValue), as PatientAllergy's does.
        [Column] public DateTime DateIdentified { get; set; } = DateTime.Today;
        /// <summary>
        /// Unlike DateIdentified, these have no initializer, so they stay null until set.
        /// </summary>
        [Column] public DateTime? HospitalAdmit { get; set; }
        [Column] public DateTime? DischargeDates { get; set; }
        [Column] public string Notes { get; set; }

        // The CPT code of the primary procedure.
        public string PrimaryProcedure => PrimaryProcedureCode?.CPTCode;
    }

    public partial class ProcedureCode
    {
        [Column] public string SnomedCode { get; set; }
        // The code stands for an encounter (visit) rather than a performed procedure.
        [Column] public bool IsEncounter { get; set; }
    }

    public partial class PatientClinicalAssessment
    {
        // The ClinicalAssessmentType value as text ("1" physical exam, ...).
        [Column] public string ClinicalAssessmentType { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string LOINC { get; set; }
        [Column] public string SNOMED { get; set; }
        [Column] public string ResultName { get; set; }
        /// <summary>
        /// Has no initializer, so a new record leaves it null, while the start comes from
        /// ClinicalAssessmentDate.
        /// </summary>
        [Column] public DateTime? ClinicalAssessmentDateTo { get; set; }

        /// <summary>
        /// Not a column: it reads and writes the mapped AssessmentDate, so both names always hold
        /// the same value and only AssessmentDate is stored.
        /// </summary>
        public DateTime? ClinicalAssessmentDate
        {
            get { return AssessmentDate; }
            set { AssessmentDate = value; }
        }
    }

    public partial class OrderCategory
    {
        // An OrderCategoryType value.
        [Column] public int TypeID { get; set; }
    }

    public partial class PatientOrder
    {
        /// <summary>
        /// Backing store named by the association's Storage; LINQ to SQL fills it when the related
        /// category is loaded, and a default EntityRef holds no entity.
        /// </summary>
        private EntityRef<OrderCategory> _OrderCategory;

        [Column] public int? OrderCategoryID { get; set; }
        [Column] public DateTime? OrderDate { get; set; }
        [Column] public string LOINC { get; set; }

        /// <summary>
        /// Joins OrderCategoryID to OrderCategory.ID; IsForeignKey makes this order the child side
        /// of the link.
        /// </summary>
        [Association(Name = "OrderCategory_PatientOrder_OrderCategoryID", Storage = "_OrderCategory", ThisKey = "OrderCategoryID", OtherKey = "ID", IsForeignKey = true)]
        public OrderCategory OrderCategory
        {
            get { return _OrderCategory.Entity; }
            // Keeps the key in step with the link: null clears OrderCategoryID, and a category
            // copies its current ID, so assigning one not yet saved copies whatever ID it holds
            // then.
            set { _OrderCategory.Entity = value; OrderCategoryID = value?.ID; }
        }

        // The name of the order template (order guide) the order was made from.
        public string OrderGuideName => OrderTemplate?.Name;
    }

    public partial class TextLabCategory
    {
        [Column] public string LOINC { get; set; }
    }

    public partial class LabName
    {
        private EntityRef<LabDataType> _LabDataType;

        [Column] public string LOINC { get; set; }

        [Association(Name = "LabDataType_LabName_DataTypeID", Storage = "_LabDataType", ThisKey = "DataTypeID", OtherKey = "ID", IsForeignKey = true)]
        public LabDataType LabDataType
        {
            get { return _LabDataType.Entity; }
            // Same pattern as PatientOrder.OrderCategory: the setter also writes DataTypeID,
            // clearing it for null.
            set { _LabDataType.Entity = value; DataTypeID = value?.ID; }
        }
    }

    public partial class PatientLabResult
    {
        /// <summary>
        /// Non-nullable with no initializer, so an unset value is DateTime.MinValue, unlike
        /// PatientProblem.DateIdentified.
        /// </summary>
        [Column] public DateTime ReceivedDate { get; set; }
        [Column] public DateTime? EndReceivedDate { get; set; }

        /// <summary>
        /// Null when no LabName is linked, instead of throwing.
        /// </summary>
        public string LabName_Name => LabName?.Name;
    }

    public partial class PatientClinicalEncounter
    {
        private EntityRef<ProcedureCode> _ProcedureCode;

        [Column] public int? ProcedureCodeID { get; set; }
        [Column] public bool IsUseCPTCode { get; set; }
        // The text of the encounter's code (e.g. "Office visit").
        [Column] public string DescriptionEncounter { get; set; }

        /// <summary>
        /// Links the encounter's ProcedureCodeID to ProcedureCode.ID; the setter below keeps that
        /// key in step with the assigned code.
        /// </summary>
        [Association(Name = "ProcedureCode_PatientClinicalEncounter_ProcedureCodeID", Storage = "_ProcedureCode", ThisKey = "ProcedureCodeID", OtherKey = "ID", IsForeignKey = true)]
        public ProcedureCode ProcedureCode
        {
            get { return _ProcedureCode.Entity; }
            set { _ProcedureCode.Entity = value; ProcedureCodeID = value?.ID; }
        }
    }

    public partial class PatientImmunization
    {
        private EntityRef<Immunization> _Immunization;
        private EntityRef<ProcedureCode> _ProcedureCode;

        [Column] public string CVXCode { get; set; }
        // Given now (not recorded from history).
        [Column] public bool IsCurrent { get; set; }
        [Column] public DateTime? InjectionDateTo { get; set; }
        [Column] public int? ProcedureCodeID { get; set; }

        [Association(Name = "Immunization_PatientImmunization_ImmunizationID", Storage = "_Immunization", ThisKey = "ImmunizationID", OtherKey = "ID", IsForeignKey = true)]
        public Immunization Immunization
        {
            get { return _Immunization.Entity; }
            set { _Immunization.Entity = value; ImmunizationID = value?.ID; }
        }

        [Association(Name = "ProcedureCode_PatientImmunization_ProcedureCodeID", Storage = "_ProcedureCode", ThisKey = "ProcedureCodeID", OtherKey = "ID", IsForeignKey = true)]
        public ProcedureCode ProcedureCode
        {
            get { return _ProcedureCode.Entity; }
            // Writes ProcedureCodeID along with the link, so after assignment through this setter
            // the column and the loaded code agree.
            set { _ProcedureCode.Entity = value; ProcedureCodeID = value?.ID; }
        }

        /// <summary>
        /// Null when no Immunization is linked.
        /// </summary>
        public string ImmunizationName => Immunization?.Name;
    }

    public partial class PatientMedication
    {
        [Column] public bool IsDispensed { get; set; }
        [Column] public string PrescriptionStatus { get; set; }

        /// <summary>
        /// Null when no Medication is linked.
        /// </summary>
        public long? MedicationRxNorm => Medication?.RxnormID;
        /// <summary>
        /// Plain alias of Name, the same text vPatientMedicationList gives.
        /// </summary>
        public string MedicationText => Name;
    }

    public partial class vPatientMedicationList
    {
        [Column] public bool IsDispensed { get; set; }
        [Column] public string PrescriptionStatus { get; set; }

        public string MedicationText => Name;
    }

    public partial class PatientVital
    {
        // The blood pressure reading the vital is charted with.
        public int? MainSystolic => Systolic;
        /// <summary>
        /// Copies Diastolic unchanged, so it pairs with MainSystolic.
        /// </summary>
        public int? MainDiastolic => Diastolic;
    }

    public partial class PatientCarePlanReferral
    {
        [Column] public string Description { get; set; }
        [Column] public bool IsReportRequested { get; set; }
        [Column] public bool IsReportReceiveded { get; set; }
    }

    public partial class PersOrg
    {
        /// <summary>
        /// Passes StateID unchanged to US_State.GetStateCode, which decides the result for a
        /// missing or unknown ID.
        /// </summary>
        public string GetStateCode() => US_State.GetStateCode(StateID);

        // The ZIP code, with its extension as "12345-6789" when withExt is set.
        public string GetZipCode(bool withExt = false)
        {
            // Example: ZipCode "12345" and ZipCodeExt "6789" give "12345-6789" with withExt and
            // "12345" without; an empty or whitespace extension yields "12345" even with withExt,
            // and a null ZipCode comes back null.
            return withExt && !string.IsNullOrWhiteSpace(ZipCodeExt) ? ZipCode + "-" + ZipCodeExt : ZipCode;
        }
    }

    public partial class Practice
    {
        /// <summary>
        /// Each of these delegates to the practice's PersOrg and yields null when no PersOrg is
        /// linked.
        /// </summary>
        public string OfficePhone => PersOrg?.OfficePhone;
        public string GetAddress() => PersOrg?.AddressLine;
        public string GetCityName() => PersOrg?.CityName;
        public string GetStateCode() => PersOrg?.GetStateCode();
    }

    public partial class Patient
    {
        // The race IDs of RaceIDs ("1,3"), in order; malformed entries are skipped.
        public List<int> RaceCollection
        {
            get
            {
                // Example: " 1, x,0,3" gives [1, 3]: entries are trimmed, text that fails to parse
                // becomes 0, and 0 or negatives are dropped; a null RaceIDs gives an empty list.
                // Each read builds a new list, so changing it leaves RaceIDs as it was.
                return (RaceIDs ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(x => int.TryParse(x.Trim(), out int id) ? id : 0).Where(x => x > 0).ToList();
            }
        }

        public string GetRaceName(IDataContextWrapper dc, int raceID)
        {
            // Queries the Race table through dc on every call and ignores this patient's own
            // fields; null when no race has that ID.
            return dc.GetEntities<Race>().Where(x => x.ID == raceID).Select(x => x.Name).FirstOrDefault();
        }
    }
}
