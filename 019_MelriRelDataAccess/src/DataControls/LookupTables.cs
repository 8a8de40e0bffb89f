// Lookup tables of the client's lookups (social history, immunization, lab, medication).
using System.Data.Linq.Mapping;
using System.Linq;
using MelriRel.DataAccess.Entities;

namespace MelriRel.DataAccess.Entities
{

    // Culture organisms a lab result names.
    [Table(Name = "dbo.Dic_Organism")]
    public partial class Organism
    {
        /// <summary>
        /// IsDbGenerated makes the database assign ID on insert, and LINQ to SQL copies it back
        /// after SubmitChanges, so a new row keeps ID 0 until then.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        /// <summary>
        /// An inactive row stays in the table with this flag set; nothing in these classes filters
        /// such rows out, so each query decides whether to skip them.
        /// </summary>
        [Column] public bool Inactive { get; set; }
    }

    // Alcohol use statuses of the social history.
    [Table(Name = "dbo.Dic_DrinkingStatus")]
    public partial class DrinkingStatus
    {
        /// <summary>
        /// DrinkingStatus, RecreationalDrugUseStatus and ImmunizationDevice share the shape ID,
        /// Name, Inactive and have no code column, so their rows can be found only by ID or name.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public bool Inactive { get; set; }
    }

    // Drug use statuses of the social history.
    [Table(Name = "dbo.Dic_RecreationalDrugUseStatus")]
    public partial class RecreationalDrugUseStatus
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public bool Inactive { get; set; }
    }

    // Devices a vaccine is given with.
    [Table(Name = "dbo.Dic_ImmunizationDevice")]
    public partial class ImmunizationDevice
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public bool Inactive { get; set; }
    }

    // Vaccine manufacturers (Code: the CDC MVX code).
    [Table(Name = "dbo.Dic_ImmunizationManufacturer")]
    public partial class ImmunizationManufacturer
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        /// <summary>
        /// Code and Name are separate columns, so a manufacturer can be matched by either; both are
        /// plain strings with no length or uniqueness rule set here.
        /// </summary>
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public bool Inactive { get; set; }
    }

    // Categories of lab names.
    [Table(Name = "dbo.Dic_LabCategory")]
    public partial class LabCategory
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public bool Inactive { get; set; }
    }

    // Report names of text lab results, by text-lab category.
    [Table(Name = "dbo.Dic_TextLabReportName")]
    public partial class TextLabReportName
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
        /// <summary>
        /// Nullable: a report name may have no category, and a filter on a category ID never
        /// matches rows where this column is null.
        /// </summary>
        [Column] public int? TextLabCategoryID { get; set; }
        [Column] public bool Inactive { get; set; }
    }

    // Dose forms of medications (SnomedCode: their SNOMED CT code).
    [Table(Name = "dbo.Dic_MedicationForm")]
    public partial class MedicationForm
    {
        /// <summary>
        /// MedicationForm, MedicationFrequency and MedicationStrength have no Inactive column, so
        /// their rows cannot be flagged as inactive the way the other lookups can.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string SnomedCode { get; set; }
    }

    // Dosing frequencies offered when prescribing.
    [Table(Name = "dbo.Dic_MedicationFrequency")]
    public partial class MedicationFrequency
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
    }

    // Strengths offered when prescribing.
    [Table(Name = "dbo.Dic_MedicationStrength")]
    public partial class MedicationStrength
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
    }
}

namespace MelriRel.DataAccess
{
    public partial interface IDataContextWrapper
    {
        /// <summary>
        /// Each lookup is exposed as IQueryable, so callers can add Where, OrderBy or Select before
        /// anything runs; the query executes only when it is enumerated.
        /// </summary>
        IQueryable<Organism> Organisms { get; }
        IQueryable<DrinkingStatus> DrinkingStatuses { get; }
        IQueryable<RecreationalDrugUseStatus> RecreationalDrugUseStatuses { get; }
        IQueryable<ImmunizationDevice> ImmunizationDevices { get; }
        IQueryable<ImmunizationManufacturer> ImmunizationManufacturers { get; }
        IQueryable<LabCategory> LabCategories { get; }
        IQueryable<TextLabReportName> TextLabReportNames { get; }
        IQueryable<MedicationForm> MedicationForms { get; }
        IQueryable<MedicationFrequency> MedicationFrequencies { get; }
        IQueryable<MedicationStrength> MedicationStrengths { get; }
    }

    public partial class DataContextWrapper
    {
        /// <summary>
        /// Each getter calls GetEntities&lt;T&gt;() again on every read and stores nothing itself,
        /// so the property always reflects what that method currently returns.
        /// </summary>
        public IQueryable<Organism> Organisms => GetEntities<Organism>();
        public IQueryable<DrinkingStatus> DrinkingStatuses => GetEntities<DrinkingStatus>();
        public IQueryable<RecreationalDrugUseStatus> RecreationalDrugUseStatuses => GetEntities<RecreationalDrugUseStatus>();
        public IQueryable<ImmunizationDevice> ImmunizationDevices => GetEntities<ImmunizationDevice>();
        public IQueryable<ImmunizationManufacturer> ImmunizationManufacturers => GetEntities<ImmunizationManufacturer>();
        public IQueryable<LabCategory> LabCategories => GetEntities<LabCategory>();
        public IQueryable<TextLabReportName> TextLabReportNames => GetEntities<TextLabReportName>();
        public IQueryable<MedicationForm> MedicationForms => GetEntities<MedicationForm>();
        public IQueryable<MedicationFrequency> MedicationFrequencies => GetEntities<MedicationFrequency>();
        /// <summary>
        /// Each entity class above has one property in IDataContextWrapper and one here; a new
        /// lookup table follows the same pattern in both partials.
        /// </summary>
        public IQueryable<MedicationStrength> MedicationStrengths => GetEntities<MedicationStrength>();
    }
}
