// The dictionary entries the pickers find by code are INameCodeEntity rows: a row version and their validation.
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using WinApp;
using WinApp.DataAccess.Interfaces;
using WinApp.DataHelpers;

namespace MelriRel.DataAccess.Entities
{
    public partial class Patient : INameCodeEntity
    {
    }

    public partial class Attorney : INameCodeEntity
    {
        /// <summary>
        /// IsVersion makes this rowversion column the concurrency check. LINQ to SQL adds the
        /// original TimeStamp to the WHERE clause of each update and delete, and SubmitChanges
        /// raises ChangeConflictException when another writer changed the row first.
        /// AutoSync.Always reloads the new value after every insert and update, so the entity can
        /// be saved again without being read back.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        /// <summary>
        /// Always returns a new, empty ModelStateDictionary, so an Attorney passes validation
        /// whatever its fields hold.
        /// </summary>
        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class Employer : INameCodeEntity
    {
        /// <summary>
        /// An Employer kept in memory across two saves depends on AutoSync refreshing TimeStamp
        /// after the first save; with a stale version the second update would report a conflict.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class Facility : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        /// <summary>
        /// Each type in this file has its own copy of this Validate, so a rule added to one type
        /// affects only that type.
        /// </summary>
        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class Guarantor : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class InsuranceCompany : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class LabFacility : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class Location : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class Note : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class OrderTemplate : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class PatientCode : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class PatientType : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class PreferredLanguage : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();

        /// <summary>
        /// These audit fields are non-nullable DateTime values and strings, and nothing in this
        /// class fills them. A new row that no caller fills therefore sends DateTime.MinValue and
        /// null names into the insert.
        /// </summary>
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        /// <summary>
        /// Nothing in this class updates ModifiedDate or ModifiedBy on save, so any code that edits
        /// a PreferredLanguage sets them itself before SubmitChanges.
        /// </summary>
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
    }

    public partial class RosGuide : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class DiagnosisCode : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class ChartTab : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class ChartSummary : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        /// <summary>
        /// CanBeNull = false means a row read from the database always carries its version bytes; a
        /// new, unsaved entity holds null here until AutoSync fills the value in after the insert.
        /// </summary>
        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class ClinicalAssessment : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class ClinicalAssessmentSystem : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class Provider : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();

        /// <summary>
        /// Name comes from the linked PersOrg and is null when no PersOrg is loaded or assigned. It
        /// is not a mapped column, so LINQ to SQL cannot translate a query that filters on
        /// Provider.Name; such filters go through PersOrg.Name.
        /// </summary>
        public string Name { get { return PersOrg?.Name; } }
    }

    public partial class ChiefComplaint : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class LabName : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class HMTemplate : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class ProcedureCode : INameCodeEntity
    {
        /// <summary>
        /// The version check covers edits made through Code as well, because Code writes the mapped
        /// CPTCode column.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();

        /// <summary>
        /// Code reads and writes CPTCode, so both names share one stored value: setting Code to
        /// "12345" leaves CPTCode as "12345". Code itself is not mapped, so database queries filter
        /// on CPTCode.
        /// </summary>
        public string Code { get { return CPTCode; } set { CPTCode = value; } }
    }

    public partial class ReferringPhysician : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();

        /// <summary>
        /// Same PersOrg-based Name as Provider: it is null without a PersOrg and can be used only
        /// in memory, not in translated queries.
        /// </summary>
        public string Name { get { return PersOrg?.Name; } }
    }

    public partial class School : INameCodeEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();

        /// <summary>
        /// School's Name follows the same rule, so code that lists schools by name needs PersOrg
        /// loaded, or Name is null.
        /// </summary>
        public string Name { get { return PersOrg?.Name; } }
    }
}
