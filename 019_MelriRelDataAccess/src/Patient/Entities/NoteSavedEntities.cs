// The records a note template writes back are saved as IEntity rows: a row version and their validation.
using System.Data.Linq;
using System.Data.Linq.Mapping;
using WinApp;
using WinApp.DataAccess.Interfaces;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    public partial class PatientPastSurgery : IEntity
    {
        /// <summary>
        /// LINQ to SQL treats this rowversion column as the row's version. Updates and deletes of a
        /// loaded surgery row put the value read at load time in their WHERE clause. If another
        /// writer changed the row in between, SubmitChanges raises a ChangeConflictException
        /// instead of overwriting it. The server generates the value, and AutoSync.Always reads it
        /// back after each insert and update, so a second save from the same object still matches.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        /// <summary>
        /// Returns a new, empty ModelStateDictionary on every call and never reads dc, so a surgery
        /// row passes validation whatever its field values are.
        /// </summary>
        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class PatientImmunization : IEntity
    {
        /// <summary>
        /// Same server-generated version check as on PatientPastSurgery, here guarding immunization
        /// rows.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class PatientFamilyMember : IEntity
    {
        /// <summary>
        /// Version column for family member rows; a stale copy fails on update rather than
        /// overwriting newer data.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class PatientCarePlanInstruction : IEntity
    {
        /// <summary>
        /// Version column guarding care plan instruction rows against concurrent updates.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class PatientAmendment : IEntity
    {
        /// <summary>
        /// Version column for amendment rows, refreshed from the server after every insert and
        /// update.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class PatientCarePlanProvider : IEntity
    {
        /// <summary>
        /// Version column guarding care plan provider rows.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class PatientCarePlanReferral : IEntity
    {
        /// <summary>
        /// Version column guarding care plan referral rows.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class PatientCarePlan : IEntity
    {
        /// <summary>
        /// Version column guarding care plan rows.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class PatientClinicalEncounter : IEntity
    {
        /// <summary>
        /// Version column guarding clinical encounter rows.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class PatientClinicalAssessment : IEntity
    {
        /// <summary>
        /// Version column guarding clinical assessment rows; like every class here, its Validate
        /// reports no errors.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }
}
