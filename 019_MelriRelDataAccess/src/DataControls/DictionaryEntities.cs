// Dictionaries the client's pickers find by code: allergies, medications, vaccines, pharmacies, dashboards, flow charts, labs; and the lab lookups.
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using WinApp;
using WinApp.DataAccess.Interfaces;
using WinApp.DataHelpers;

namespace MelriRel.DataAccess.Entities
{
    // Allergies a patient can have.
    [Table(Name = "dbo.Dic_Allergy")]
    public partial class Allergy : INameCodeEntity
    {
        /// <summary>
        /// The database assigns ID on insert and LINQ to SQL reads it back, so a new Allergy has ID
        /// 0 until it is submitted.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        /// <summary>
        /// As the version column, TimeStamp goes into the WHERE clause of every update and delete,
        /// so a row changed by someone else since it was read fails with ChangeConflictException;
        /// AutoSync.Always reloads the new value after each insert and update so the next save
        /// compares against it.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        /// <summary>
        /// Returns a new, empty ModelStateDictionary, so validation through this method never
        /// reports an error for an allergy.
        /// </summary>
        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    // Medications that can be prescribed.
    [Table(Name = "dbo.Dic_Medication")]
    public partial class Medication : INameCodeEntity
    {
        /// <summary>
        /// Same column set as Allergy, with the same generated key and rowversion check.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        /// <summary>
        /// Like Allergy.Validate, this always yields an empty dictionary.
        /// </summary>
        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    // Vaccines (Code: the CVX code).
    [Table(Name = "dbo.Dic_Immunization")]
    public partial class Immunization : INameCodeEntity
    {
        /// <summary>
        /// Key, code, name, inactive flag, audit columns and rowversion mirror Allergy's.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        /// <summary>
        /// Concurrency is checked on this rowversion alone, not on the other columns.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        /// <summary>
        /// There are no validation rules: the result is always empty.
        /// </summary>
        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    // Pharmacies prescriptions are sent to.
    [Table(Name = "dbo.Dic_Pharmacy")]
    public partial class Pharmacy : INameCodeEntity
    {
        /// <summary>
        /// Mapped to dbo.Dic_Pharmacy with the common dictionary columns; Code is a plain string
        /// with no length or uniqueness rule in this mapping.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        /// <summary>
        /// The result is empty, so any code or name passes this check.
        /// </summary>
        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    // Dashboards of the client.
    [Table(Name = "dbo.Dashboard")]
    public partial class Dashboard : INameCodeEntity
    {
        /// <summary>
        /// Unlike the Dic_ tables above, the table is dbo.Dashboard, yet the columns are the same.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        /// <summary>
        /// Always empty; saving code that relies on Validate finds no errors here.
        /// </summary>
        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    // Flow charts of the patient chart.
    [Table(Name = "dbo.FlowChart")]
    public partial class FlowChart : INameCodeEntity
    {
        /// <summary>
        /// Mapped to dbo.FlowChart with the same key generation as the dictionaries: the ID is
        /// unknown until SubmitChanges runs.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        /// <summary>
        /// AutoSync.Always copies the server's new rowversion into TimeStamp after the save, which
        /// a second update of the same object needs to pass the check.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        /// <summary>
        /// Validation here never fails.
        /// </summary>
        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    // Labs that orders go to.
    [Table(Name = "dbo.Dic_Lab")]
    public partial class Lab : INameCodeEntity
    {
        /// <summary>
        /// Implements INameCodeEntity like the other dictionaries, with identical columns.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        /// <summary>
        /// Returns an empty dictionary, as the others do.
        /// </summary>
        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    // General categories of medications.
    [Table(Name = "dbo.Dic_GeneralMedicationCategory")]
    public partial class GeneralMedicationCategory : INameCodeEntity
    {
        /// <summary>
        /// Category rows use the full dictionary shape, code and audit columns included.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        /// <summary>
        /// Always empty.
        /// </summary>
        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    // Items of health-maintenance templates and the chart field they read.
    [Table(Name = "dbo.Dic_HMItemName")]
    public partial class HMItemName : INameCodeEntity
    {
        /// <summary>
        /// This is the widest dictionary here: the common columns plus Description and ChartField.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string ChartField { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        /// <summary>
        /// The result is empty, so an item with any ChartField value passes.
        /// </summary>
        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    // Places on the body a vaccine is given.
    [Table(Name = "dbo.Dic_ImmunizationLocation")]
    public partial class ImmunizationLocation
    {
        /// <summary>
        /// There are only ID and Name, with no version column, so LINQ to SQL checks conflicts on
        /// update by comparing each mapped column's original value.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
    }

    // Abnormal flags of lab results (Code: the HL7 table 0078 code).
    [Table(Name = "dbo.Dic_LabAbnormalFlag")]
    public partial class LabAbnormalFlag
    {
        /// <summary>
        /// Also versionless: an update fails if Code or Name changed in the database since the row
        /// was read.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
    }

    // Data types of lab names, with the values a result of that type may take.
    [Table(Name = "dbo.Gui_LabDataType")]
    public partial class LabDataType
    {
        /// <summary>
        /// Backing field named by Storage below; LINQ to SQL fills it directly, bypassing the
        /// property setter.
        /// </summary>
        private EntitySet<LabDataTypeData> _LabDataTypeDatas;

        public LabDataType()
        {
            // The two callbacks keep both ends in step: adding a LabDataTypeData sets its
            // LabDataType to this, which through that setter copies this ID into DataTypeID;
            // removing it sets LabDataType to null, which leaves DataTypeID as it was.
            _LabDataTypeDatas = new EntitySet<LabDataTypeData>(x => x.LabDataType = this, x => x.LabDataType = null);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }

        /// <summary>
        /// Joins this ID to LabDataTypeData.DataTypeID; the same association name on the child side
        /// pairs the two ends.
        /// </summary>
        [Association(Name = "LabDataType_LabDataTypeData", Storage = "_LabDataTypeDatas", ThisKey = "ID", OtherKey = "DataTypeID")]
        public EntitySet<LabDataTypeData> LabDataTypeDatas
        {
            get { return _LabDataTypeDatas; }
            // Assign replaces the contents of the set made in the constructor rather than the set
            // itself, so the callbacks stay attached and fire for items added and removed.
            set { _LabDataTypeDatas.Assign(value); }
        }
    }
}

namespace MelriRel.DataAccess.Entities
{
    public partial class LabDataTypeData
    {
        /// <summary>
        /// Holds the parent for deferred loading; a default EntityRef starts empty.
        /// </summary>
        private EntityRef<LabDataType> _LabDataType;

        /// <summary>
        /// IsForeignKey marks this side as holding the key: DataTypeID here points at
        /// LabDataType.ID.
        /// </summary>
        [Association(Name = "LabDataType_LabDataTypeData", Storage = "_LabDataType", ThisKey = "DataTypeID", OtherKey = "ID", IsForeignKey = true)]
        public LabDataType LabDataType
        {
            get { return _LabDataType.Entity; }
            // A non-null parent copies its ID at once, so a parent not yet inserted, whose ID is
            // still 0, gives DataTypeID 0; null clears the reference but keeps the old DataTypeID.
            set { _LabDataType.Entity = value; if (value != null) DataTypeID = value.ID; }
        }
    }
}
