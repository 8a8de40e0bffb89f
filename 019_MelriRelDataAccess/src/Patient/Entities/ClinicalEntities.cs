// LINQ to SQL mappings of the practice database, patient and clinical records: ClinicalEntities.
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using MelriRel.DataAccess.Interfaces;
using WinApp;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.Dic_PatientAllergy")]
    public partial class PatientAllergy : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientAllergy>, IDeletableEntity, IPatient
    {
        private EntityRef<Patient> _Patient;

        public PatientAllergy()
        {
            _Patient = default(EntityRef<Patient>);
        }

        /// <summary>
        /// Identity key the database generates. A new allergy has ID 0 until it is inserted; LINQ
        /// to SQL then reads the generated value back into this property.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        /// <summary>
        /// Foreign key to the patient row. The Patient setter below keeps it in step with the
        /// associated object, so code that sets Patient does not need to set PatientID too.
        /// </summary>
        [Column] public int PatientID { get; set; }
        [Column] public int TypeID { get; set; }
        /// <summary>
        /// Unlike TypeID, this key is nullable, so an allergy row can be saved with no AllergyID,
        /// leaving Name as the only description.
        /// </summary>
        [Column] public int? AllergyID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Reaction { get; set; }
        [Column] public string Severity { get; set; }
        [Column] public DateTime? OnsetDate { get; set; }
        [Column] public string Comments { get; set; }
        /// <summary>
        /// Plain bool column with no default here. A newly constructed allergy is inactive (false)
        /// until a caller sets it.
        /// </summary>
        [Column] public bool IsActive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        /// <summary>
        /// Deletion state is kept on the row itself: IsDeleted, with DeleteDate and DeleteReason
        /// beside it, plus the separate IsWrongChart flag.
        /// </summary>
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// DeleteOnNull is set. Setting Patient to null therefore makes LINQ to SQL delete this
        /// allergy row on submit, rather than write a null into the non-nullable PatientID.
        /// </summary>
        [Association(Name = "Patient_PatientAllergy_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                // Returns early only when the same patient is assigned again and the reference is
                // already loaded or assigned. On a fresh object, assigning null still runs the
                // steps below and marks the reference as assigned.
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Clears the reference before removing this allergy from the old patient's
                // collection. A removal callback that sets Patient back to null then hits the
                // early return above instead of recursing.
                if (previous != null) { _Patient.Entity = null; previous.PatientAllergies.Remove(this); }
                _Patient.Entity = value;
                // Adds to the new patient's collection only after the reference is set, so an
                // attach callback that assigns the same patient returns early. value.ID is still 0
                // for a patient not yet inserted, and LINQ to SQL fills in the real key at submit.
                if (value != null) { value.PatientAllergies.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Copies this allergy's values onto target through EntityMapper.Copy. The copy runs from
        /// this instance to the argument, never the other way.
        /// </summary>
        public void Map(PatientAllergy target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// During SubmitChanges, LINQ to SQL calls a private OnValidate(ChangeAction) on each
        /// changed entity. This one passes the pending Insert, Update or Delete action to
        /// EntityMapper.Stamp.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientAmendment")]
    public partial class PatientAmendment : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientAmendment>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Backing EntityRef for the Patient association of an amendment row. It follows the same
        /// syncing pattern as the allergy mapping above.
        /// </summary>
        private EntityRef<Patient> _Patient;

        public PatientAmendment()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so an amendment whose date is never set holds DateTime.MinValue,
        /// the struct default.
        /// </summary>
        [Column] public DateTime AmendmentDate { get; set; }
        /// <summary>
        /// StatusID is a required int. A new amendment starts at 0 unless a caller assigns a
        /// status.
        /// </summary>
        [Column] public int StatusID { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string Source { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// The patient-side collection for amendments is named PatientAmendment (singular). Both
        /// steps of the setter below go through that name.
        /// </summary>
        [Association(Name = "Patient_PatientAmendment_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Detaches from the previous patient's PatientAmendment collection, clearing the
                // reference first so any callback sees nothing left to change.
                if (previous != null) { _Patient.Entity = null; previous.PatientAmendment.Remove(this); }
                _Patient.Entity = value;
                // Joins the new patient's collection and copies its ID. A null patient leaves
                // PatientID as it was, and DeleteOnNull marks the row for deletion at submit.
                if (value != null) { value.PatientAmendment.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Field-by-field copy onto target via EntityMapper.Copy.
        /// </summary>
        public void Map(PatientAmendment target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Hands the pending change action to EntityMapper.Stamp when LINQ to SQL validates this
        /// amendment during submit.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientProblem")]
    public partial class PatientProblem : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientProblem>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// EntityRef storing the owning patient of a problem-list row.
        /// </summary>
        private EntityRef<Patient> _Patient;

        public PatientProblem()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public int TypeID { get; set; }
        /// <summary>
        /// Optional diagnosis key. A problem can be saved with only the Description text and no
        /// code.
        /// </summary>
        [Column] public int? PrimaryDiagnosisCodeID { get; set; }
        [Column] public DateTime? OnsetDate { get; set; }
        /// <summary>
        /// OnsetDate and ResolvedDate are independent nullable columns. Nothing here checks their
        /// order or that one is set before the other.
        /// </summary>
        [Column] public DateTime? ResolvedDate { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// Required patient link with DeleteOnNull. Clearing Patient makes the problem row a
        /// deletion candidate at submit.
        /// </summary>
        [Association(Name = "Patient_PatientProblem_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                // Same-value assignment is a no-op only after the reference has been loaded or
                // assigned once.
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Removes this problem from the old patient's PatientProblems, nulling the
                // reference first so a detach callback returns early.
                if (previous != null) { _Patient.Entity = null; previous.PatientProblems.Remove(this); }
                _Patient.Entity = value;
                // Registers with the new patient's PatientProblems after storing the reference,
                // then copies the patient's ID into PatientID.
                if (value != null) { value.PatientProblems.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Delegates the copy to EntityMapper.Copy, from this problem to target.
        /// </summary>
        public void Map(PatientProblem target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Submit-time hook: the change action goes to EntityMapper.Stamp for this problem row.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientMedication")]
    public partial class PatientMedication : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientMedication>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Owning-patient reference for a medication row, written by the Patient property setter
        /// and by LINQ to SQL on load.
        /// </summary>
        private EntityRef<Patient> _Patient;

        public PatientMedication()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public int TypeID { get; set; }
        /// <summary>
        /// Optional key. Name and Sig are separate text columns a row can carry without any
        /// MedicationID.
        /// </summary>
        [Column] public int? MedicationID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Sig { get; set; }
        [Column] public string DiscontinuingReason { get; set; }
        /// <summary>
        /// StartDate and StopDate are both nullable, and no check here ties StopDate to
        /// DiscontinuingReason or to StartDate.
        /// </summary>
        [Column] public DateTime? StartDate { get; set; }
        [Column] public DateTime? StopDate { get; set; }
        [Column] public string Comments { get; set; }
        /// <summary>
        /// SignedProviderID and SignedDate are stored as separate nullable columns. This class sets
        /// neither of them and does not link them.
        /// </summary>
        [Column] public int? SignedProviderID { get; set; }
        [Column] public DateTime? SignedDate { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// Patient association with DeleteOnNull, so a medication detached from its patient is
        /// deleted on submit.
        /// </summary>
        [Association(Name = "Patient_PatientMedication_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Removes the medication from the old patient's PatientMedications after clearing
                // the reference, which keeps a detach callback from recursing.
                if (previous != null) { _Patient.Entity = null; previous.PatientMedications.Remove(this); }
                _Patient.Entity = value;
                // Adds to the new patient's PatientMedications and takes its ID. The ID is 0 until
                // that patient has been inserted.
                if (value != null) { value.PatientMedications.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Copies the medication's values onto target by EntityMapper.Copy.
        /// </summary>
        public void Map(PatientMedication target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// EntityMapper.Stamp receives the Insert, Update or Delete action for this medication when
        /// changes are submitted.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientImmunization")]
    public partial class PatientImmunization : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientImmunization>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Owning-patient reference for an immunization row.
        /// </summary>
        private EntityRef<Patient> _Patient;

        public PatientImmunization()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        /// <summary>
        /// Non-nullable Guid. It holds Guid.Empty until a caller assigns one, because nothing in
        /// this class generates a value.
        /// </summary>
        [Column] public Guid GroupID { get; set; }
        /// <summary>
        /// Defaults to false on a new object, so an immunization is not flagged SendToRegistry
        /// unless a caller sets it.
        /// </summary>
        [Column] public bool SendToRegistry { get; set; }
        [Column] public int? ImmunizationID { get; set; }
        /// <summary>
        /// InjectionDate is nullable, so an immunization can be recorded before its date is known.
        /// </summary>
        [Column] public DateTime? InjectionDate { get; set; }
        [Column] public string LotNumber { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// Required patient link with DeleteOnNull. A null assignment leads to deletion of the
        /// immunization row at submit.
        /// </summary>
        [Association(Name = "Patient_PatientImmunization_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Detaches from the previous patient's PatientImmunizations. The reference is
                // nulled first so a callback on that collection returns at the early check.
                if (previous != null) { _Patient.Entity = null; previous.PatientImmunizations.Remove(this); }
                _Patient.Entity = value;
                // Attaches to the new patient's PatientImmunizations and copies its ID into the
                // foreign key.
                if (value != null) { value.PatientImmunizations.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Copy of this immunization's values onto target through EntityMapper.Copy.
        /// </summary>
        public void Map(PatientImmunization target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Per-entity validation hook called by LINQ to SQL on submit. It forwards the action to
        /// EntityMapper.Stamp.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientImplantableDevice")]
    public partial class PatientImplantableDevice : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientImplantableDevice>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Owning-patient reference for an implantable device row. Unlike most Patient references
        /// in this file, no patient collection is kept in step with it.
        /// </summary>
        private EntityRef<Patient> _Patient;

        public PatientImplantableDevice()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        /// <summary>
        /// Required Guid with no generation here. A new device holds Guid.Empty until a caller
        /// assigns GroupID.
        /// </summary>
        [Column] public Guid GroupID { get; set; }
        [Column] public int TypeID { get; set; }
        /// <summary>
        /// SnomedCode, DeviceIdentifier and Description are free string columns with no format
        /// checks in this class.
        /// </summary>
        [Column] public string SnomedCode { get; set; }
        [Column] public string DeviceIdentifier { get; set; }
        [Column] public string Description { get; set; }
        [Column] public DateTime? ImplantDate { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// This association has no DeleteOnNull, so setting Patient to null does not mark the
        /// device row for deletion.
        /// </summary>
        [Association(Name = "Patient_PatientImplantableDevice_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                // Same early return as the other setters: it applies when the value is unchanged
                // and the reference has already been loaded or assigned.
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Stores the new patient directly. This setter does not touch any collection on
                // the old or new patient.
                _Patient.Entity = value;
                // Copies the ID only for a non-null patient. Assigning null leaves the previous
                // PatientID value in place.
                if (value != null) { PatientID = value.ID; }
            }
        }

        /// <summary>
        /// EntityMapper.Copy copies this device's values onto target.
        /// </summary>
        public void Map(PatientImplantableDevice target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the submit-time change action for the device to EntityMapper.Stamp.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientVital")]
    public partial class PatientVital : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientVital>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Owning-patient reference for a vitals reading.
        /// </summary>
        private EntityRef<Patient> _Patient;

        public PatientVital()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public DateTime? VitalDate { get; set; }
        /// <summary>
        /// Height, Weight and BMI are separate nullable decimal columns. Nothing in this class
        /// computes BMI from the other two.
        /// </summary>
        [Column] public decimal? Height { get; set; }
        [Column] public decimal? Weight { get; set; }
        [Column] public decimal? BMI { get; set; }
        /// <summary>
        /// Systolic and Diastolic are independent nullable ints. A reading can carry one without
        /// the other.
        /// </summary>
        [Column] public int? Systolic { get; set; }
        [Column] public int? Diastolic { get; set; }
        [Column] public int? Pulse { get; set; }
        [Column] public decimal? Temperature { get; set; }
        [Column] public int? Respiration { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// Patient link with DeleteOnNull. A vital detached from its patient is deleted at submit.
        /// </summary>
        [Association(Name = "Patient_PatientVital_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Removes the reading from the old patient's PatientVitals, clearing the reference
                // first so the collection's callback ends at the early return.
                if (previous != null) { _Patient.Entity = null; previous.PatientVitals.Remove(this); }
                _Patient.Entity = value;
                // Adds the reading to the new patient's PatientVitals and copies the patient's ID
                // into PatientID.
                if (value != null) { value.PatientVitals.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Copies the vitals onto target via EntityMapper.Copy.
        /// </summary>
        public void Map(PatientVital target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// The change action for this reading goes to EntityMapper.Stamp when LINQ to SQL validates
        /// it on submit.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }

        // True when the height or weight differs from the other vital's.
        public bool IsHeightWeightChanged(PatientVital other)
        {
            // Also returns true when other is null or this vital has no saved ID (0 or less), so
            // an unsaved reading always counts as changed. Nullable comparison treats two nulls as
            // equal: Height 170 and 170 with Weight null and 72 gives true, while Height null and
            // null with Weight 70 and 70 gives false.
            return other == null || ID <= 0 || Height != other.Height || Weight != other.Weight;
        }
    }

    [Table(Name = "dbo.Dic_PatientClinicalEncounter")]
    public partial class PatientClinicalEncounter : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientClinicalEncounter>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Owning-patient reference for a clinical encounter row.
        /// </summary>
        private EntityRef<Patient> _Patient;

        public PatientClinicalEncounter()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        /// <summary>
        /// ScheduleID and ProviderID are plain nullable keys. No associations for them are declared
        /// here, so nothing loads or syncs those rows.
        /// </summary>
        [Column] public int? ScheduleID { get; set; }
        [Column] public int? ProviderID { get; set; }
        /// <summary>
        /// HIESettingIDs is a single string column. This class neither parses nor validates its
        /// contents.
        /// </summary>
        [Column] public string HIESettingIDs { get; set; }
        /// <summary>
        /// Both ends of the encounter range are optional. No check here requires From to come
        /// before To.
        /// </summary>
        [Column] public DateTime? ClinicalEncounterDateFrom { get; set; }
        [Column] public DateTime? ClinicalEncounterDateTo { get; set; }
        /// <summary>
        /// IsMedication, IsProblemList and IsAllergy are three independent flags, and any
        /// combination of them can be stored.
        /// </summary>
        [Column] public bool IsMedication { get; set; }
        [Column] public bool IsProblemList { get; set; }
        [Column] public bool IsAllergy { get; set; }
        [Column] public string Description { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// Patient association with DeleteOnNull. Clearing it makes the encounter a deletion
        /// candidate at submit.
        /// </summary>
        [Association(Name = "Patient_PatientClinicalEncounter_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Leaves the old patient's PatientClinicalEncounters after nulling the reference,
                // which guards against callback recursion.
                if (previous != null) { _Patient.Entity = null; previous.PatientClinicalEncounters.Remove(this); }
                _Patient.Entity = value;
                // Joins the new patient's PatientClinicalEncounters and takes its ID as PatientID.
                if (value != null) { value.PatientClinicalEncounters.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// EntityMapper.Copy carries this encounter's values onto target.
        /// </summary>
        public void Map(PatientClinicalEncounter target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the change action for this encounter to EntityMapper.Stamp during
        /// SubmitChanges.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientPastIllness")]
    public partial class PatientPastIllness : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientPastIllness>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Owning-patient reference for a past-illness row.
        /// </summary>
        private EntityRef<Patient> _Patient;

        public PatientPastIllness()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        /// <summary>
        /// Optional diagnosis key. A past illness can be stored with only Description.
        /// </summary>
        [Column] public int? DiagnosisCodeID { get; set; }
        /// <summary>
        /// DateIdentified and DateResolved are both nullable, and their order is not checked here.
        /// </summary>
        [Column] public DateTime? DateIdentified { get; set; }
        [Column] public DateTime? DateResolved { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// Required patient link with DeleteOnNull, so nulling Patient deletes this past illness on
        /// submit.
        /// </summary>
        [Association(Name = "Patient_PatientPastIllness_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Removes the illness from the previous patient's PatientPastIllnesses once the
                // reference is cleared.
                if (previous != null) { _Patient.Entity = null; previous.PatientPastIllnesses.Remove(this); }
                _Patient.Entity = value;
                // Adds the illness to the new patient's PatientPastIllnesses and copies the key.
                // The key stays 0 until the patient is inserted.
                if (value != null) { value.PatientPastIllnesses.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Copies this past illness onto target through EntityMapper.Copy.
        /// </summary>
        public void Map(PatientPastIllness target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Change action for the past illness passed to EntityMapper.Stamp on submit.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientPastSurgery")]
    public partial class PatientPastSurgery : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientPastSurgery>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Owning-patient reference for a past-surgery row.
        /// </summary>
        private EntityRef<Patient> _Patient;

        public PatientPastSurgery()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        /// <summary>
        /// Optional procedure key alongside free-text Description. SurgeryDate is optional too.
        /// </summary>
        [Column] public int? ProcedureCodeID { get; set; }
        [Column] public DateTime? SurgeryDate { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// Patient association with DeleteOnNull. A surgery detached from its patient is deleted at
        /// submit.
        /// </summary>
        [Association(Name = "Patient_PatientPastSurgery_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Detaches from the old patient's PatientPastSurgeries. The reference is nulled
                // before removal so the collection callback returns early.
                if (previous != null) { _Patient.Entity = null; previous.PatientPastSurgeries.Remove(this); }
                _Patient.Entity = value;
                // Registers with the new patient's PatientPastSurgeries and copies its ID.
                if (value != null) { value.PatientPastSurgeries.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// EntityMapper.Copy copies the surgery's values onto target.
        /// </summary>
        public void Map(PatientPastSurgery target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Submit hook forwarding the change action to EntityMapper.Stamp.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientSocialHistory")]
    public partial class PatientSocialHistory : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientSocialHistory>, IPatient
    {
        /// <summary>
        /// Owning-patient reference for a social-history row. This entity has no IsDeleted or
        /// IsWrongChart columns, so removal goes through the DeleteOnNull association rather than a
        /// flag.
        /// </summary>
        private EntityRef<Patient> _Patient;

        public PatientSocialHistory()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        /// <summary>
        /// Occupation, MaritalStatus and Comments are free strings with no lookup keys.
        /// </summary>
        [Column] public string Occupation { get; set; }
        [Column] public string MaritalStatus { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// DeleteOnNull: setting Patient to null deletes the social-history row outright at submit,
        /// since the row has no deletion flags.
        /// </summary>
        [Association(Name = "Patient_PatientSocialHistory_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Removes the row from the old patient's PatientSocialHistories after clearing the
                // reference.
                if (previous != null) { _Patient.Entity = null; previous.PatientSocialHistories.Remove(this); }
                _Patient.Entity = value;
                // Adds the row to the new patient's PatientSocialHistories and copies the
                // patient's ID.
                if (value != null) { value.PatientSocialHistories.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Copies the social history onto target via EntityMapper.Copy.
        /// </summary>
        public void Map(PatientSocialHistory target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the change action to EntityMapper.Stamp when the row is submitted.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientSmoking")]
    public partial class PatientSmoking : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientSmoking>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Owning-patient reference for a smoking-status row.
        /// </summary>
        private EntityRef<Patient> _Patient;

        public PatientSmoking()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        /// <summary>
        /// Nullable status key. A smoking row may be saved with only dates or comments.
        /// </summary>
        [Column] public int? StatusID { get; set; }
        /// <summary>
        /// StartDate and EndDate are optional, and nothing here orders them.
        /// </summary>
        [Column] public DateTime? StartDate { get; set; }
        [Column] public DateTime? EndDate { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// Patient link with DeleteOnNull. Detaching the row deletes it at submit.
        /// </summary>
        [Association(Name = "Patient_PatientSmoking_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Leaves the previous patient's PatientSmokings after nulling the reference, so a
                // detach callback ends at the early return.
                if (previous != null) { _Patient.Entity = null; previous.PatientSmokings.Remove(this); }
                _Patient.Entity = value;
                // Joins the new patient's PatientSmokings and takes its ID.
                if (value != null) { value.PatientSmokings.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Copies the smoking record onto target through EntityMapper.Copy.
        /// </summary>
        public void Map(PatientSmoking target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Change action for the smoking row handed to EntityMapper.Stamp on submit.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientDiet")]
    public partial class PatientDiet : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientDiet>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Owning-patient reference for a diet row. Diet, exercise, drinking and drug-use rows
        /// share the same column shape: free Description and Comments plus deletion flags.
        /// </summary>
        private EntityRef<Patient> _Patient;

        public PatientDiet()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        /// <summary>
        /// Free-text Description with no lookup key.
        /// </summary>
        [Column] public string Description { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// Required patient link with DeleteOnNull.
        /// </summary>
        [Association(Name = "Patient_PatientDiet_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Removes the diet row from the old patient's PatientDiets, clearing the reference
                // first.
                if (previous != null) { _Patient.Entity = null; previous.PatientDiets.Remove(this); }
                _Patient.Entity = value;
                // Adds the row to the new patient's PatientDiets and copies the patient's ID into
                // PatientID.
                if (value != null) { value.PatientDiets.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// EntityMapper.Copy carries the diet values onto target.
        /// </summary>
        public void Map(PatientDiet target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the change action to EntityMapper.Stamp during submit.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientExercise")]
    public partial class PatientExercise : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientExercise>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Owning-patient reference for an exercise row.
        /// </summary>
        private EntityRef<Patient> _Patient;

        public PatientExercise()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        /// <summary>
        /// Free-text Description. As with diet, there is no coded value.
        /// </summary>
        [Column] public string Description { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// Patient association with DeleteOnNull. Nulling Patient deletes the exercise row at
        /// submit.
        /// </summary>
        [Association(Name = "Patient_PatientExercise_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Detaches from the previous patient's PatientExercises after clearing the
                // reference.
                if (previous != null) { _Patient.Entity = null; previous.PatientExercises.Remove(this); }
                _Patient.Entity = value;
                // Attaches to the new patient's PatientExercises and copies its ID.
                if (value != null) { value.PatientExercises.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Copies the exercise row onto target via EntityMapper.Copy.
        /// </summary>
        public void Map(PatientExercise target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Submit hook passing the change action to EntityMapper.Stamp.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientDrinking")]
    public partial class PatientDrinking : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientDrinking>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Owning-patient reference for a drinking-history row.
        /// </summary>
        private EntityRef<Patient> _Patient;

        public PatientDrinking()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        /// <summary>
        /// Free-text Description and Comments only. No coded status is stored.
        /// </summary>
        [Column] public string Description { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// Required patient link with DeleteOnNull.
        /// </summary>
        [Association(Name = "Patient_PatientDrinking_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Removes the row from the old patient's PatientDrinkings once the reference is
                // nulled.
                if (previous != null) { _Patient.Entity = null; previous.PatientDrinkings.Remove(this); }
                _Patient.Entity = value;
                // Adds the row to the new patient's PatientDrinkings and takes its ID.
                if (value != null) { value.PatientDrinkings.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// EntityMapper.Copy copies this drinking row onto target.
        /// </summary>
        public void Map(PatientDrinking target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Change action for this row forwarded to EntityMapper.Stamp on submit.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientDrugUse")]
    public partial class PatientDrugUse : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientDrugUse>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Owning-patient reference for a drug-use row.
        /// </summary>
        private EntityRef<Patient> _Patient;

        public PatientDrugUse()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        /// <summary>
        /// Free-text Description and Comments, as in the diet, exercise and drinking rows.
        /// </summary>
        [Column] public string Description { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// Patient link with DeleteOnNull. A drug-use row detached from its patient is deleted at
        /// submit.
        /// </summary>
        [Association(Name = "Patient_PatientDrugUse_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Leaves the old patient's PatientDrugUses, nulling the reference first so the
                // collection callback returns early.
                if (previous != null) { _Patient.Entity = null; previous.PatientDrugUses.Remove(this); }
                _Patient.Entity = value;
                // Joins the new patient's PatientDrugUses and copies the patient's ID.
                if (value != null) { value.PatientDrugUses.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Copies the drug-use row onto target through EntityMapper.Copy.
        /// </summary>
        public void Map(PatientDrugUse target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the change action to EntityMapper.Stamp when LINQ to SQL validates the row.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientTextLabResult")]
    public partial class PatientTextLabResult : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientTextLabResult>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Three EntityRefs back the associations of a text lab result: the owning patient and two
        /// optional lookups, category and facility.
        /// </summary>
        private EntityRef<Patient> _Patient;
        /// <summary>
        /// Backing store for the optional TextLabCategory lookup. It is synced by key only, with no
        /// collection on the category side.
        /// </summary>
        private EntityRef<TextLabCategory> _TextLabCategory;
        /// <summary>
        /// Backing store for the optional LabFacility lookup, synced the same way as the category.
        /// </summary>
        private EntityRef<LabFacility> _LabFacility;

        /// <summary>
        /// Resets all three references to empty defaults. None counts as loaded or assigned until
        /// set.
        /// </summary>
        public PatientTextLabResult()
        {
            _Patient = default(EntityRef<Patient>);
            _TextLabCategory = default(EntityRef<TextLabCategory>);
            _LabFacility = default(EntityRef<LabFacility>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        /// <summary>
        /// TextLabCategoryID and LabFacilityID are nullable, so a result can be saved with neither
        /// lookup.
        /// </summary>
        [Column] public int? TextLabCategoryID { get; set; }
        [Column] public int? LabFacilityID { get; set; }
        [Column] public DateTime? OnDate { get; set; }
        [Column] public string Content { get; set; }
        [Column] public string Comments { get; set; }
        /// <summary>
        /// FromHL7 and HL7FileGroupID are stored side by side. Nothing here requires the group ID
        /// when the flag is set.
        /// </summary>
        [Column] public bool FromHL7 { get; set; }
        [Column] public Guid? HL7FileGroupID { get; set; }
        /// <summary>
        /// MultimediaID is a plain nullable key, with no association declared for it.
        /// </summary>
        [Column] public int? MultimediaID { get; set; }
        /// <summary>
        /// IsSigned defaults to false on a new result.
        /// </summary>
        [Column] public bool IsSigned { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// Required patient link with DeleteOnNull. Clearing Patient deletes the result on submit.
        /// </summary>
        [Association(Name = "Patient_PatientTextLabResult_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Removes the result from the old patient's PatientTextLabResults after clearing
                // the reference.
                if (previous != null) { _Patient.Entity = null; previous.PatientTextLabResults.Remove(this); }
                _Patient.Entity = value;
                // Adds the result to the new patient's PatientTextLabResults and copies its ID.
                if (value != null) { value.PatientTextLabResults.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Lookup association without DeleteOnNull. Clearing it nulls the key and keeps the result
        /// row.
        /// </summary>
        [Association(Name = "TextLabCategory_PatientTextLabResult_TextLabCategoryID", Storage = "_TextLabCategory", ThisKey = "TextLabCategoryID", OtherKey = "ID", IsForeignKey = true)]
        public TextLabCategory TextLabCategory
        {
            get { return _TextLabCategory.Entity; }
            set
            {
                TextLabCategory previous = _TextLabCategory.Entity;
                // Returns early when the same category is reassigned and the reference is already
                // loaded or assigned.
                if (previous == value && _TextLabCategory.HasLoadedOrAssignedValue) return;
                // Stores the category without touching any collection on the TextLabCategory side.
                _TextLabCategory.Entity = value;
                // Copies the category's ID, and the else branch sets TextLabCategoryID to null
                // when the category is cleared. For example, assigning a category with ID 5 stores
                // 5, and assigning null stores null.
                if (value != null) { TextLabCategoryID = value.ID; }
                else { TextLabCategoryID = null; }
            }
        }

        /// <summary>
        /// Optional facility lookup, which also has no DeleteOnNull.
        /// </summary>
        [Association(Name = "LabFacility_PatientTextLabResult_LabFacilityID", Storage = "_LabFacility", ThisKey = "LabFacilityID", OtherKey = "ID", IsForeignKey = true)]
        public LabFacility LabFacility
        {
            get { return _LabFacility.Entity; }
            set
            {
                LabFacility previous = _LabFacility.Entity;
                // The same-value guard used by every setter in this file.
                if (previous == value && _LabFacility.HasLoadedOrAssignedValue) return;
                _LabFacility.Entity = value;
                // Copies the facility ID, or nulls LabFacilityID when the facility is cleared.
                if (value != null) { LabFacilityID = value.ID; }
                else { LabFacilityID = null; }
            }
        }

        /// <summary>
        /// Copies the text lab result onto target via EntityMapper.Copy.
        /// </summary>
        public void Map(PatientTextLabResult target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the change action to EntityMapper.Stamp at submit.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientLabResult")]
    public partial class PatientLabResult : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientLabResult>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Reference to the owning patient of a lab result row.
        /// </summary>
        private EntityRef<Patient> _Patient;
        /// <summary>
        /// Optional reference to the LabName lookup, synced by key only.
        /// </summary>
        private EntityRef<LabName> _LabName;
        /// <summary>
        /// Reference to the parent result through ParentID. Results form a tree within the same
        /// table.
        /// </summary>
        private EntityRef<PatientLabResult> _Dic_PatientLabResult1;
        /// <summary>
        /// The child results whose ParentID equals this row's ID. This is the other end of the
        /// self-association.
        /// </summary>
        private EntitySet<PatientLabResult> _PatientLabResults;

        /// <summary>
        /// Sets up the child set first, then empties the three references, and stamps the dates
        /// last.
        /// </summary>
        public PatientLabResult()
        {
            // Adding a child to this set runs the first callback, which sets the child's
            // Dic_PatientLabResult1 to this result and so fills its ParentID. Removing a child
            // runs the second callback, which clears both.
            _PatientLabResults = new EntitySet<PatientLabResult>(x => x.Dic_PatientLabResult1 = this, x => x.Dic_PatientLabResult1 = null);
            _Patient = default(EntityRef<Patient>);
            _LabName = default(EntityRef<LabName>);
            _Dic_PatientLabResult1 = default(EntityRef<PatientLabResult>);
            // Reads DateTime.Now once and assigns it through the chain, so CreatedDate,
            // ModifiedDate and ReceivedDate get the identical local time of construction.
            CreatedDate = ModifiedDate = ReceivedDate = DateTime.Now;
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        /// <summary>
        /// Nullable, so a result with no ParentID is a root of the tree.
        /// </summary>
        [Column] public int? ParentID { get; set; }
        /// <summary>
        /// Optional LabNameID, kept in step by the LabName setter.
        /// </summary>
        [Column] public int? LabNameID { get; set; }
        [Column] public string Value { get; set; }
        [Column] public string Unit { get; set; }
        [Column] public string Range { get; set; }
        [Column] public string Flag { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime? ObservedDate { get; set; }
        [Column] public DateTime? ReportedDate { get; set; }
        /// <summary>
        /// LabResultType is a plain int with no enum or lookup here. It is 0 unless set.
        /// </summary>
        [Column] public int LabResultType { get; set; }
        /// <summary>
        /// Non-nullable Guid. It holds Guid.Empty unless a caller assigns GroupID.
        /// </summary>
        [Column] public Guid GroupID { get; set; }
        [Column] public Guid? HL7FileGroupID { get; set; }
        [Column] public bool FromHL7 { get; set; }
        /// <summary>
        /// LabFacilityID and OrderingProviderID are plain nullable keys with no associations
        /// declared in this class.
        /// </summary>
        [Column] public int? LabFacilityID { get; set; }
        [Column] public int? OrderingProviderID { get; set; }
        [Column] public string MedicalDirector { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// Patient association with DeleteOnNull. Detaching deletes the result at submit.
        /// </summary>
        [Association(Name = "Patient_PatientLabResult_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Removes the result from the previous patient's PatientLabResults after nulling
                // the reference.
                if (previous != null) { _Patient.Entity = null; previous.PatientLabResults.Remove(this); }
                _Patient.Entity = value;
                // Adds the result to the new patient's PatientLabResults and copies the patient's
                // ID.
                if (value != null) { value.PatientLabResults.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Optional lookup without DeleteOnNull. Clearing it nulls LabNameID and keeps the row.
        /// </summary>
        [Association(Name = "LabName_PatientLabResult_LabNameID", Storage = "_LabName", ThisKey = "LabNameID", OtherKey = "ID", IsForeignKey = true)]
        public LabName LabName
        {
            get { return _LabName.Entity; }
            set
            {
                LabName previous = _LabName.Entity;
                if (previous == value && _LabName.HasLoadedOrAssignedValue) return;
                _LabName.Entity = value;
                // Copies the lab name's ID, or sets LabNameID to null when the lab name is
                // cleared.
                if (value != null) { LabNameID = value.ID; }
                else { LabNameID = null; }
            }
        }

        /// <summary>
        /// Parent end of the self-association. It has no DeleteOnNull, so detaching a child from
        /// its parent nulls ParentID instead of deleting the child.
        /// </summary>
        [Association(Name = "PatientLabResult_PatientLabResult_ParentID", Storage = "_Dic_PatientLabResult1", ThisKey = "ParentID", OtherKey = "ID", IsForeignKey = true)]
        public PatientLabResult Dic_PatientLabResult1
        {
            get { return _Dic_PatientLabResult1.Entity; }
            set
            {
                PatientLabResult previous = _Dic_PatientLabResult1.Entity;
                if (previous == value && _Dic_PatientLabResult1.HasLoadedOrAssignedValue) return;
                // Clears the reference, then removes this result from the old parent's
                // PatientLabResults. The detach callback set up in the constructor assigns null
                // here, finds previous null and the reference assigned, and returns at once.
                if (previous != null) { _Dic_PatientLabResult1.Entity = null; previous.PatientLabResults.Remove(this); }
                _Dic_PatientLabResult1.Entity = value;
                // Adding to the new parent's set fires the attach callback, which assigns the same
                // parent and returns early. Clearing the parent sets ParentID to null. For
                // example, moving a child from parent 10 to parent 14 removes it from 10's set,
                // adds it to 14's set and stores ParentID 14.
                if (value != null) { value.PatientLabResults.Add(this); ParentID = value.ID; }
                else { ParentID = null; }
            }
        }

        /// <summary>
        /// Shares its Name with the parent-side association above, which pairs the two ends: this
        /// row's ID matches each child's ParentID.
        /// </summary>
        [Association(Name = "PatientLabResult_PatientLabResult_ParentID", Storage = "_PatientLabResults", ThisKey = "ID", OtherKey = "ParentID")]
        public EntitySet<PatientLabResult> PatientLabResults
        {
            get { return _PatientLabResults; }
            // Assign replaces the set's contents with the given results, running the detach
            // callback for children it drops and the attach callback for those it adds.
            set { _PatientLabResults.Assign(value); }
        }

        /// <summary>
        /// Copies this lab result onto target via EntityMapper.Copy.
        /// </summary>
        public void Map(PatientLabResult target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the change action for the result to EntityMapper.Stamp during submit.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientLabResultSignature")]
    public partial class PatientLabResultSignature : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientLabResultSignature>
    {

        /// <summary>
        /// This row records a signature of a lab result. It declares no associations:
        /// PatientLabResultID and ProviderID are plain keys, and nothing here loads the result or
        /// keeps a collection in step.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        /// <summary>
        /// Required key with no EntityRef behind it, so callers set it directly. It is 0 until
        /// assigned.
        /// </summary>
        [Column] public int PatientLabResultID { get; set; }
        [Column] public int ProviderID { get; set; }
        /// <summary>
        /// Non-nullable SignDate, which holds DateTime.MinValue until a caller sets it.
        /// </summary>
        [Column] public DateTime SignDate { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// EntityMapper.Copy copies the signature onto target.
        /// </summary>
        public void Map(PatientLabResultSignature target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the change action for the signature to EntityMapper.Stamp on submit.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientTeleHealth")]
    public partial class PatientTeleHealth : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientTeleHealth>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Owning-patient reference for a telehealth session row.
        /// </summary>
        private EntityRef<Patient> _Patient;
        /// <summary>
        /// Notes belonging to this session, linked by PatientTeleHealthID.
        /// </summary>
        private EntitySet<PatientTeleHealthNote> _PatientTeleHealthNotes;
        /// <summary>
        /// Attachments belonging to this session, linked by the same key.
        /// </summary>
        private EntitySet<PatientTeleHealthAttachment> _PatientTeleHealthAttachments;
        /// <summary>
        /// Participants belonging to this session, linked by the same key.
        /// </summary>
        private EntitySet<PatientTeleHealthParticipant> _PatientTeleHealthParticipants;

        /// <summary>
        /// Builds the three child sets before the patient reference, and each set's callbacks keep
        /// the child's PatientTeleHealth in step.
        /// </summary>
        public PatientTeleHealth()
        {
            // Adding a note sets its PatientTeleHealth to this session. Removing one sets it to
            // null, and because the note's association has DeleteOnNull, the note is deleted at
            // submit. The two lines after this one do the same for attachments and participants.
            _PatientTeleHealthNotes = new EntitySet<PatientTeleHealthNote>(x => x.PatientTeleHealth = this, x => x.PatientTeleHealth = null);
            _PatientTeleHealthAttachments = new EntitySet<PatientTeleHealthAttachment>(x => x.PatientTeleHealth = this, x => x.PatientTeleHealth = null);
            _PatientTeleHealthParticipants = new EntitySet<PatientTeleHealthParticipant>(x => x.PatientTeleHealth = this, x => x.PatientTeleHealth = null);
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public string UpdoxCallID { get; set; }
        [Column] public int? ProviderID { get; set; }
        [Column] public string Description { get; set; }
        /// <summary>
        /// CallTimeFrom and CallTimeTo are optional, and their order is not checked here.
        /// </summary>
        [Column] public DateTime? CallTimeFrom { get; set; }
        [Column] public DateTime? CallTimeTo { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// Patient link with DeleteOnNull. Nulling Patient deletes the session row at submit.
        /// </summary>
        [Association(Name = "Patient_PatientTeleHealth_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Removes the session from the old patient's PatientTeleHealths after clearing the
                // reference.
                if (previous != null) { _Patient.Entity = null; previous.PatientTeleHealths.Remove(this); }
                _Patient.Entity = value;
                // Adds the session to the new patient's PatientTeleHealths and copies the
                // patient's ID.
                if (value != null) { value.PatientTeleHealths.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Child end keyed by this session's ID against each note's PatientTeleHealthID.
        /// </summary>
        [Association(Name = "PatientTeleHealth_PatientTeleHealthNote_PatientTeleHealthID", Storage = "_PatientTeleHealthNotes", ThisKey = "ID", OtherKey = "PatientTeleHealthID")]
        public EntitySet<PatientTeleHealthNote> PatientTeleHealthNotes
        {
            get { return _PatientTeleHealthNotes; }
            // Assign swaps the whole set of notes, firing the constructor's callbacks for each
            // note dropped or added.
            set { _PatientTeleHealthNotes.Assign(value); }
        }

        [Association(Name = "PatientTeleHealth_PatientTeleHealthAttachment_PatientTeleHealthID", Storage = "_PatientTeleHealthAttachments", ThisKey = "ID", OtherKey = "PatientTeleHealthID")]
        public EntitySet<PatientTeleHealthAttachment> PatientTeleHealthAttachments
        {
            get { return _PatientTeleHealthAttachments; }
            set { _PatientTeleHealthAttachments.Assign(value); }
        }

        [Association(Name = "PatientTeleHealth_PatientTeleHealthParticipant_PatientTeleHealthID", Storage = "_PatientTeleHealthParticipants", ThisKey = "ID", OtherKey = "PatientTeleHealthID")]
        public EntitySet<PatientTeleHealthParticipant> PatientTeleHealthParticipants
        {
            get { return _PatientTeleHealthParticipants; }
            set { _PatientTeleHealthParticipants.Assign(value); }
        }

        /// <summary>
        /// Copies this session onto target via EntityMapper.Copy.
        /// </summary>
        public void Map(PatientTeleHealth target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the change action to EntityMapper.Stamp when the session is submitted.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientTeleHealthNote")]
    public partial class PatientTeleHealthNote : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientTeleHealthNote>
    {
        /// <summary>
        /// Reference to the owning telehealth session.
        /// </summary>
        private EntityRef<PatientTeleHealth> _PatientTeleHealth;

        public PatientTeleHealthNote()
        {
            _PatientTeleHealth = default(EntityRef<PatientTeleHealth>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        /// <summary>
        /// Required key to the session. The PatientTeleHealth setter fills it from the session's
        /// ID.
        /// </summary>
        [Column] public int PatientTeleHealthID { get; set; }
        [Column] public string Notes { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// DeleteOnNull: a note detached from its session is deleted at submit rather than left
        /// with no parent.
        /// </summary>
        [Association(Name = "PatientTeleHealth_PatientTeleHealthNote_PatientTeleHealthID", Storage = "_PatientTeleHealth", ThisKey = "PatientTeleHealthID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public PatientTeleHealth PatientTeleHealth
        {
            get { return _PatientTeleHealth.Entity; }
            set
            {
                PatientTeleHealth previous = _PatientTeleHealth.Entity;
                if (previous == value && _PatientTeleHealth.HasLoadedOrAssignedValue) return;
                // Clears the reference and then leaves the old session's PatientTeleHealthNotes.
                // The session's detach callback assigns null, finds nothing changed and returns.
                if (previous != null) { _PatientTeleHealth.Entity = null; previous.PatientTeleHealthNotes.Remove(this); }
                _PatientTeleHealth.Entity = value;
                // Joining the new session's set fires its attach callback, which assigns the same
                // session and returns early. The session's ID is then copied.
                if (value != null) { value.PatientTeleHealthNotes.Add(this); PatientTeleHealthID = value.ID; }
            }
        }

        /// <summary>
        /// EntityMapper.Copy carries the note onto target.
        /// </summary>
        public void Map(PatientTeleHealthNote target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Change action for the note forwarded to EntityMapper.Stamp on submit.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientTeleHealthAttachment")]
    public partial class PatientTeleHealthAttachment : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientTeleHealthAttachment>
    {
        /// <summary>
        /// Reference to the owning telehealth session of an attachment.
        /// </summary>
        private EntityRef<PatientTeleHealth> _PatientTeleHealth;

        public PatientTeleHealthAttachment()
        {
            _PatientTeleHealth = default(EntityRef<PatientTeleHealth>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientTeleHealthID { get; set; }
        /// <summary>
        /// AttachmentID is stored as a string, apart from the integer primary key ID.
        /// </summary>
        [Column] public string AttachmentID { get; set; }
        [Column] public string FileName { get; set; }
        [Column] public string MimeType { get; set; }
        /// <summary>
        /// Content is the file's bytes as a LINQ to SQL Binary, held in the row itself with
        /// FileName and MimeType.
        /// </summary>
        [Column] public Binary Content { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// Required session link with DeleteOnNull.
        /// </summary>
        [Association(Name = "PatientTeleHealth_PatientTeleHealthAttachment_PatientTeleHealthID", Storage = "_PatientTeleHealth", ThisKey = "PatientTeleHealthID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public PatientTeleHealth PatientTeleHealth
        {
            get { return _PatientTeleHealth.Entity; }
            set
            {
                PatientTeleHealth previous = _PatientTeleHealth.Entity;
                if (previous == value && _PatientTeleHealth.HasLoadedOrAssignedValue) return;
                // Leaves the old session's PatientTeleHealthAttachments after nulling the
                // reference, so the detach callback returns early.
                if (previous != null) { _PatientTeleHealth.Entity = null; previous.PatientTeleHealthAttachments.Remove(this); }
                _PatientTeleHealth.Entity = value;
                // Joins the new session's attachments and copies the session's ID into
                // PatientTeleHealthID.
                if (value != null) { value.PatientTeleHealthAttachments.Add(this); PatientTeleHealthID = value.ID; }
            }
        }

        /// <summary>
        /// Copies the attachment onto target via EntityMapper.Copy.
        /// </summary>
        public void Map(PatientTeleHealthAttachment target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the change action for the attachment to EntityMapper.Stamp.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientTeleHealthParticipant")]
    public partial class PatientTeleHealthParticipant : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientTeleHealthParticipant>
    {
        /// <summary>
        /// Reference to the owning telehealth session of a participant.
        /// </summary>
        private EntityRef<PatientTeleHealth> _PatientTeleHealth;

        public PatientTeleHealthParticipant()
        {
            _PatientTeleHealth = default(EntityRef<PatientTeleHealth>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientTeleHealthID { get; set; }
        /// <summary>
        /// Category, ParticipantID and Name are free strings. ParticipantID is text, not a key into
        /// another table here.
        /// </summary>
        [Column] public string Category { get; set; }
        [Column] public string ParticipantID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// DeleteOnNull: removing a participant from its session deletes the row at submit.
        /// </summary>
        [Association(Name = "PatientTeleHealth_PatientTeleHealthParticipant_PatientTeleHealthID", Storage = "_PatientTeleHealth", ThisKey = "PatientTeleHealthID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public PatientTeleHealth PatientTeleHealth
        {
            get { return _PatientTeleHealth.Entity; }
            set
            {
                PatientTeleHealth previous = _PatientTeleHealth.Entity;
                if (previous == value && _PatientTeleHealth.HasLoadedOrAssignedValue) return;
                // Removes the participant from the old session's PatientTeleHealthParticipants
                // once the reference is cleared.
                if (previous != null) { _PatientTeleHealth.Entity = null; previous.PatientTeleHealthParticipants.Remove(this); }
                _PatientTeleHealth.Entity = value;
                // Adds the participant to the new session's set and copies the session's ID.
                if (value != null) { value.PatientTeleHealthParticipants.Add(this); PatientTeleHealthID = value.ID; }
            }
        }

        /// <summary>
        /// EntityMapper.Copy copies the participant onto target.
        /// </summary>
        public void Map(PatientTeleHealthParticipant target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Change action for the participant passed to EntityMapper.Stamp on submit.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientChiefComplaint")]
    public partial class PatientChiefComplaint : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientChiefComplaint>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Owning-patient reference for a chief-complaint row.
        /// </summary>
        private EntityRef<Patient> _Patient;
        /// <summary>
        /// HPI rows of this complaint, linked by PatientChiefComplaintID.
        /// </summary>
        private EntitySet<PatientChiefComplaintHPI> _PatientChiefComplaintHPIs;
        /// <summary>
        /// Review rows of this complaint, linked by a key column spelled PatientChiefComplainID.
        /// </summary>
        private EntitySet<PatientChiefComplaintReview> _PatientChiefComplaintReviews;

        /// <summary>
        /// Creates both child sets with callbacks that set or clear each child's
        /// PatientChiefComplaint.
        /// </summary>
        public PatientChiefComplaint()
        {
            // The HPI and review associations both have DeleteOnNull, so removing a child from
            // either set deletes it at submit.
            _PatientChiefComplaintHPIs = new EntitySet<PatientChiefComplaintHPI>(x => x.PatientChiefComplaint = this, x => x.PatientChiefComplaint = null);
            _PatientChiefComplaintReviews = new EntitySet<PatientChiefComplaintReview>(x => x.PatientChiefComplaint = this, x => x.PatientChiefComplaint = null);
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public int? ChiefComplaintID { get; set; }
        /// <summary>
        /// ComplaintDate is required. It holds DateTime.MinValue until assigned.
        /// </summary>
        [Column] public DateTime ComplaintDate { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// Patient link with DeleteOnNull.
        /// </summary>
        [Association(Name = "Patient_PatientChiefComplaint_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Removes the complaint from the old patient's PatientChiefComplaints after
                // nulling the reference.
                if (previous != null) { _Patient.Entity = null; previous.PatientChiefComplaints.Remove(this); }
                _Patient.Entity = value;
                // Adds the complaint to the new patient's PatientChiefComplaints and copies the
                // patient's ID.
                if (value != null) { value.PatientChiefComplaints.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Keyed from this complaint's ID to each HPI row's PatientChiefComplaintID.
        /// </summary>
        [Association(Name = "PatientChiefComplaint_PatientChiefComplaintHPI_PatientChiefComplaintID", Storage = "_PatientChiefComplaintHPIs", ThisKey = "ID", OtherKey = "PatientChiefComplaintID")]
        public EntitySet<PatientChiefComplaintHPI> PatientChiefComplaintHPIs
        {
            get { return _PatientChiefComplaintHPIs; }
            // Assign replaces the HPI rows wholesale, detaching those dropped and attaching those
            // added through the constructor callbacks.
            set { _PatientChiefComplaintHPIs.Assign(value); }
        }

        /// <summary>
        /// OtherKey and the association Name use the spelling PatientChiefComplainID. They must
        /// match the column property on PatientChiefComplaintReview exactly for the mapping to
        /// resolve.
        /// </summary>
        [Association(Name = "PatientChiefComplaint_PatientChiefComplaintReview_PatientChiefComplainID", Storage = "_PatientChiefComplaintReviews", ThisKey = "ID", OtherKey = "PatientChiefComplainID")]
        public EntitySet<PatientChiefComplaintReview> PatientChiefComplaintReviews
        {
            get { return _PatientChiefComplaintReviews; }
            // Assign replaces the review rows in the same way as the HPI set.
            set { _PatientChiefComplaintReviews.Assign(value); }
        }

        /// <summary>
        /// Copies the complaint onto target via EntityMapper.Copy.
        /// </summary>
        public void Map(PatientChiefComplaint target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the change action to EntityMapper.Stamp at submit.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientChiefComplaintHPI")]
    public partial class PatientChiefComplaintHPI : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientChiefComplaintHPI>
    {
        /// <summary>
        /// Reference to the owning chief complaint of an HPI row.
        /// </summary>
        private EntityRef<PatientChiefComplaint> _PatientChiefComplaint;

        public PatientChiefComplaintHPI()
        {
            _PatientChiefComplaint = default(EntityRef<PatientChiefComplaint>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientChiefComplaintID { get; set; }
        /// <summary>
        /// HPIID is a plain required int with no association to the HPI class. The second Map
        /// overload is the one in this class that sets it from an HPI object.
        /// </summary>
        [Column] public int HPIID { get; set; }
        /// <summary>
        /// Data is a free string for this HPI entry.
        /// </summary>
        [Column] public string Data { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// DeleteOnNull: detaching the row from its complaint deletes it at submit.
        /// </summary>
        [Association(Name = "PatientChiefComplaint_PatientChiefComplaintHPI_PatientChiefComplaintID", Storage = "_PatientChiefComplaint", ThisKey = "PatientChiefComplaintID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public PatientChiefComplaint PatientChiefComplaint
        {
            get { return _PatientChiefComplaint.Entity; }
            set
            {
                PatientChiefComplaint previous = _PatientChiefComplaint.Entity;
                if (previous == value && _PatientChiefComplaint.HasLoadedOrAssignedValue) return;
                // Clears the reference and then leaves the old complaint's
                // PatientChiefComplaintHPIs. The complaint's detach callback then finds nothing to
                // change.
                if (previous != null) { _PatientChiefComplaint.Entity = null; previous.PatientChiefComplaintHPIs.Remove(this); }
                _PatientChiefComplaint.Entity = value;
                // Joins the new complaint's HPI set, whose attach callback returns early, and
                // copies the complaint's ID.
                if (value != null) { value.PatientChiefComplaintHPIs.Add(this); PatientChiefComplaintID = value.ID; }
            }
        }

        /// <summary>
        /// Plain copy onto target by EntityMapper.Copy. HPIID is left to whatever that copy writes.
        /// </summary>
        public void Map(PatientChiefComplaintHPI target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the change action for the HPI row to EntityMapper.Stamp.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }

        // Copies the values onto target and points it at the HPI of the dictionary.
        public void Map(PatientChiefComplaintHPI target, HPI hpi)
        {
            // Copy runs first so the HPIID assignment below wins over any value the copy wrote.
            EntityMapper.Copy(this, target);
            // With an HPI whose ID is 42, target.HPIID becomes 42. With hpi null, target gets this
            // row's own HPIID, for example 7, so a null argument keeps the source's link.
            target.HPIID = hpi != null ? hpi.ID : HPIID;
        }
    }

    [Table(Name = "dbo.Dic_PatientChiefComplaintReview")]
    public partial class PatientChiefComplaintReview : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientChiefComplaintReview>
    {
        /// <summary>
        /// Reference to the owning chief complaint of a review row.
        /// </summary>
        private EntityRef<PatientChiefComplaint> _PatientChiefComplaint;

        public PatientChiefComplaintReview()
        {
            _PatientChiefComplaint = default(EntityRef<PatientChiefComplaint>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        /// <summary>
        /// The key keeps the spelling PatientChiefComplainID, which the association attributes
        /// below and on the complaint both reference.
        /// </summary>
        [Column] public int PatientChiefComplainID { get; set; }
        /// <summary>
        /// Optional CustomFieldID with a free Value string. No association to a custom-field row is
        /// declared.
        /// </summary>
        [Column] public int? CustomFieldID { get; set; }
        [Column] public string Value { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// DeleteOnNull: a review detached from its complaint is deleted at submit.
        /// </summary>
        [Association(Name = "PatientChiefComplaint_PatientChiefComplaintReview_PatientChiefComplainID", Storage = "_PatientChiefComplaint", ThisKey = "PatientChiefComplainID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public PatientChiefComplaint PatientChiefComplaint
        {
            get { return _PatientChiefComplaint.Entity; }
            set
            {
                PatientChiefComplaint previous = _PatientChiefComplaint.Entity;
                if (previous == value && _PatientChiefComplaint.HasLoadedOrAssignedValue) return;
                // Removes the review from the old complaint's PatientChiefComplaintReviews after
                // clearing the reference.
                if (previous != null) { _PatientChiefComplaint.Entity = null; previous.PatientChiefComplaintReviews.Remove(this); }
                _PatientChiefComplaint.Entity = value;
                // Adds the review to the new complaint's reviews and copies the complaint's ID
                // into PatientChiefComplainID.
                if (value != null) { value.PatientChiefComplaintReviews.Add(this); PatientChiefComplainID = value.ID; }
            }
        }

        /// <summary>
        /// EntityMapper.Copy copies the review onto target.
        /// </summary>
        public void Map(PatientChiefComplaintReview target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the change action for the review to EntityMapper.Stamp.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_HPI")]
    public partial class HPI : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<HPI>
    {

        /// <summary>
        /// Row of the HPI lookup table. It has no associations, and the complaint's HPI rows refer
        /// to it only by HPIID.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Code { get; set; }
        /// <summary>
        /// Inactive is a stored flag. Nothing in this class filters on it.
        /// </summary>
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// Copies the lookup row onto target via EntityMapper.Copy.
        /// </summary>
        public void Map(HPI target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the change action for the lookup row to EntityMapper.Stamp on submit.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientClinicalAssessment")]
    public partial class PatientClinicalAssessment : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientClinicalAssessment>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Owning-patient reference for a clinical assessment.
        /// </summary>
        private EntityRef<Patient> _Patient;
        /// <summary>
        /// System rows of this assessment, linked by PatientClinicalAssessmentID.
        /// </summary>
        private EntitySet<PatientClinicalAssessmentSystem> _PatientClinicalAssessmentSystems;

        /// <summary>
        /// Creates the child set before resetting the patient reference.
        /// </summary>
        public PatientClinicalAssessment()
        {
            // Adding a system row sets its PatientClinicalAssessment to this assessment. Removing
            // one sets it to null, which deletes the row at submit through its DeleteOnNull
            // association.
            _PatientClinicalAssessmentSystems = new EntitySet<PatientClinicalAssessmentSystem>(x => x.PatientClinicalAssessment = this, x => x.PatientClinicalAssessment = null);
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        /// <summary>
        /// Optional ClinicalAssessmentID, with no association declared for it.
        /// </summary>
        [Column] public int? ClinicalAssessmentID { get; set; }
        /// <summary>
        /// Optional AssessmentDate.
        /// </summary>
        [Column] public DateTime? AssessmentDate { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// Patient link with DeleteOnNull.
        /// </summary>
        [Association(Name = "Patient_PatientClinicalAssessment_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Leaves the old patient's PatientClinicalAssessments after clearing the
                // reference.
                if (previous != null) { _Patient.Entity = null; previous.PatientClinicalAssessments.Remove(this); }
                _Patient.Entity = value;
                // Joins the new patient's PatientClinicalAssessments and copies the patient's ID.
                if (value != null) { value.PatientClinicalAssessments.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Keyed from this assessment's ID to each system row's PatientClinicalAssessmentID.
        /// </summary>
        [Association(Name = "PatientClinicalAssessment_PatientClinicalAssessmentSystem_PatientClinicalAssessmentID", Storage = "_PatientClinicalAssessmentSystems", ThisKey = "ID", OtherKey = "PatientClinicalAssessmentID")]
        public EntitySet<PatientClinicalAssessmentSystem> PatientClinicalAssessmentSystems
        {
            get { return _PatientClinicalAssessmentSystems; }
            // Assign replaces the system rows, running the detach and attach callbacks for each
            // row that changes.
            set { _PatientClinicalAssessmentSystems.Assign(value); }
        }

        /// <summary>
        /// Copies the assessment onto target via EntityMapper.Copy.
        /// </summary>
        public void Map(PatientClinicalAssessment target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the change action to EntityMapper.Stamp at submit.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientClinicalAssessmentSystem")]
    public partial class PatientClinicalAssessmentSystem : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientClinicalAssessmentSystem>
    {
        /// <summary>
        /// Reference to the owning clinical assessment of a system row.
        /// </summary>
        private EntityRef<PatientClinicalAssessment> _PatientClinicalAssessment;

        public PatientClinicalAssessmentSystem()
        {
            _PatientClinicalAssessment = default(EntityRef<PatientClinicalAssessment>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientClinicalAssessmentID { get; set; }
        /// <summary>
        /// Optional key for the system, next to a required int SystemType that has no enum here.
        /// </summary>
        [Column] public int? ClinicalAssessmentSystemID { get; set; }
        /// <summary>
        /// SystemType is 0 unless set.
        /// </summary>
        [Column] public int SystemType { get; set; }
        [Column] public string Value { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// DeleteOnNull: a system row detached from its assessment is deleted at submit.
        /// </summary>
        [Association(Name = "PatientClinicalAssessment_PatientClinicalAssessmentSystem_PatientClinicalAssessmentID", Storage = "_PatientClinicalAssessment", ThisKey = "PatientClinicalAssessmentID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public PatientClinicalAssessment PatientClinicalAssessment
        {
            get { return _PatientClinicalAssessment.Entity; }
            set
            {
                PatientClinicalAssessment previous = _PatientClinicalAssessment.Entity;
                if (previous == value && _PatientClinicalAssessment.HasLoadedOrAssignedValue) return;
                // Clears the reference, then leaves the old assessment's set. The assessment's
                // detach callback then returns at the early check.
                if (previous != null) { _PatientClinicalAssessment.Entity = null; previous.PatientClinicalAssessmentSystems.Remove(this); }
                _PatientClinicalAssessment.Entity = value;
                // Joins the new assessment's set, whose attach callback returns early, and copies
                // the assessment's ID.
                if (value != null) { value.PatientClinicalAssessmentSystems.Add(this); PatientClinicalAssessmentID = value.ID; }
            }
        }

        /// <summary>
        /// EntityMapper.Copy copies the system row onto target.
        /// </summary>
        public void Map(PatientClinicalAssessmentSystem target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the change action for the system row to EntityMapper.Stamp.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientFamilyMember")]
    public partial class PatientFamilyMember : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientFamilyMember>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Owning-patient reference for a family-member row.
        /// </summary>
        private EntityRef<Patient> _Patient;
        /// <summary>
        /// Condition rows for this family member, linked by FamilyMemberID.
        /// </summary>
        private EntitySet<PatientFamilyMemberCondition> _PatientFamilyMemberConditions;

        /// <summary>
        /// Creates the condition set before resetting the patient reference.
        /// </summary>
        public PatientFamilyMember()
        {
            // Adding a condition points its PatientFamilyMember at this member. Removing one
            // clears that reference, and the condition's DeleteOnNull association then deletes the
            // row at submit.
            _PatientFamilyMemberConditions = new EntitySet<PatientFamilyMemberCondition>(x => x.PatientFamilyMember = this, x => x.PatientFamilyMember = null);
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public string Name { get; set; }
        /// <summary>
        /// RelationshipID and MemberStatusID are optional keys with no associations here.
        /// </summary>
        [Column] public int? RelationshipID { get; set; }
        [Column] public int? MemberStatusID { get; set; }
        [Column] public DateTime? Birthday { get; set; }
        /// <summary>
        /// Sex is stored as a nullable byte. No mapping of its values is defined in this class.
        /// </summary>
        [Column] public byte? Sex { get; set; }
        [Column] public string Narrative { get; set; }
        /// <summary>
        /// ResponsiblePartyFlag defaults to false.
        /// </summary>
        [Column] public bool ResponsiblePartyFlag { get; set; }
        /// <summary>
        /// ReferencedPatientID is a plain optional key. No association links it to a patient row.
        /// </summary>
        [Column] public int? ReferencedPatientID { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// Patient link with DeleteOnNull.
        /// </summary>
        [Association(Name = "Patient_PatientFamilyMember_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Removes the member from the old patient's PatientFamilyMembers after nulling the
                // reference.
                if (previous != null) { _Patient.Entity = null; previous.PatientFamilyMembers.Remove(this); }
                _Patient.Entity = value;
                // Adds the member to the new patient's PatientFamilyMembers and copies the
                // patient's ID.
                if (value != null) { value.PatientFamilyMembers.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Keyed from this member's ID to each condition's FamilyMemberID.
        /// </summary>
        [Association(Name = "PatientFamilyMember_PatientFamilyMemberCondition_FamilyMemberID", Storage = "_PatientFamilyMemberConditions", ThisKey = "ID", OtherKey = "FamilyMemberID")]
        public EntitySet<PatientFamilyMemberCondition> PatientFamilyMemberConditions
        {
            get { return _PatientFamilyMemberConditions; }
            // Assign replaces the conditions, detaching dropped rows and attaching added ones
            // through the constructor callbacks.
            set { _PatientFamilyMemberConditions.Assign(value); }
        }

        /// <summary>
        /// Copies the family member onto target via EntityMapper.Copy.
        /// </summary>
        public void Map(PatientFamilyMember target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the change action to EntityMapper.Stamp at submit.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }

        // Whether other rows still point at the member (its conditions, or a patient's responsible party).
        public bool HasAttached(IGetSequenceNumber dc)
        {
            // Returns false without querying when ID is 0 or less, since an unsaved member has no
            // rows pointing at it. Otherwise it checks conditions with this FamilyMemberID whose
            // IsDeleted is false, and only if none are found does it check for any
            // PatientResponsibleParty row with the same FamilyMemberID. For example, member 12
            // with one deleted condition and one responsible party for 12 gives true.
            return ID > 0 && (dc.GetEntities<PatientFamilyMemberCondition>().Any(x => x.FamilyMemberID == ID && !x.IsDeleted)
                || dc.GetEntities<PatientResponsibleParty>().Any(x => x.FamilyMemberID == ID));
        }
    }

    [Table(Name = "dbo.Dic_PatientFamilyMemberCondition")]
    public partial class PatientFamilyMemberCondition : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientFamilyMemberCondition>, IDeletableEntity
    {
        /// <summary>
        /// Reference to the owning family member of a condition row.
        /// </summary>
        private EntityRef<PatientFamilyMember> _PatientFamilyMember;
        /// <summary>
        /// Reference to the DiagnosisCode row named by ConditionID, synced by key only.
        /// </summary>
        private EntityRef<DiagnosisCode> _DiagnosisCode;

        public PatientFamilyMemberCondition()
        {
            _PatientFamilyMember = default(EntityRef<PatientFamilyMember>);
            _DiagnosisCode = default(EntityRef<DiagnosisCode>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        /// <summary>
        /// Required key to the family member, filled by the PatientFamilyMember setter.
        /// </summary>
        [Column] public int FamilyMemberID { get; set; }
        /// <summary>
        /// ConditionID is a required int that the DiagnosisCode setter fills. It is 0 until set.
        /// </summary>
        [Column] public int ConditionID { get; set; }
        [Column] public DateTime? OnsetDate { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        /// <summary>
        /// HasAttached on PatientFamilyMember skips conditions with IsDeleted set. Flagging a
        /// condition therefore stops it counting without removing the row.
        /// </summary>
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// DeleteOnNull: a condition detached from its family member is deleted at submit.
        /// </summary>
        [Association(Name = "PatientFamilyMember_PatientFamilyMemberCondition_FamilyMemberID", Storage = "_PatientFamilyMember", ThisKey = "FamilyMemberID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public PatientFamilyMember PatientFamilyMember
        {
            get { return _PatientFamilyMember.Entity; }
            set
            {
                PatientFamilyMember previous = _PatientFamilyMember.Entity;
                if (previous == value && _PatientFamilyMember.HasLoadedOrAssignedValue) return;
                // Leaves the old member's PatientFamilyMemberConditions after clearing the
                // reference. The member's detach callback then returns early.
                if (previous != null) { _PatientFamilyMember.Entity = null; previous.PatientFamilyMemberConditions.Remove(this); }
                _PatientFamilyMember.Entity = value;
                // Joins the new member's conditions, whose attach callback returns early, and
                // copies the member's ID into FamilyMemberID.
                if (value != null) { value.PatientFamilyMemberConditions.Add(this); FamilyMemberID = value.ID; }
            }
        }

        /// <summary>
        /// Lookup association without DeleteOnNull. No collection on DiagnosisCode is kept in step
        /// with it.
        /// </summary>
        [Association(Name = "DiagnosisCode_PatientFamilyMemberCondition_ConditionID", Storage = "_DiagnosisCode", ThisKey = "ConditionID", OtherKey = "ID", IsForeignKey = true)]
        public DiagnosisCode DiagnosisCode
        {
            get { return _DiagnosisCode.Entity; }
            set
            {
                DiagnosisCode previous = _DiagnosisCode.Entity;
                // Same-value guard, applied once the reference is loaded or assigned.
                if (previous == value && _DiagnosisCode.HasLoadedOrAssignedValue) return;
                _DiagnosisCode.Entity = value;
                // Copies the code's ID into ConditionID. Because ConditionID is not nullable,
                // assigning null leaves the previous ConditionID as it was.
                if (value != null) { ConditionID = value.ID; }
            }
        }

        /// <summary>
        /// EntityMapper.Copy copies the condition onto target.
        /// </summary>
        public void Map(PatientFamilyMemberCondition target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the change action for the condition to EntityMapper.Stamp.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientOrder")]
    public partial class PatientOrder : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientOrder>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Optional patient reference of an order. Unlike the other patient links here, PatientID
        /// is nullable.
        /// </summary>
        private EntityRef<Patient> _Patient;
        /// <summary>
        /// Optional reference to the order's template, synced by key only.
        /// </summary>
        private EntityRef<OrderTemplate> _OrderTemplate;
        /// <summary>
        /// Custom-field values of this order, linked by PatientOrderID.
        /// </summary>
        private EntitySet<PatientOrderCustomField> _PatientOrderCustomFields;

        /// <summary>
        /// Creates the custom-field set, then resets both references.
        /// </summary>
        public PatientOrder()
        {
            // Adding a custom field points its PatientOrder at this order. Removing one clears it,
            // and the field's DeleteOnNull association then deletes it at submit.
            _PatientOrderCustomFields = new EntitySet<PatientOrderCustomField>(x => x.PatientOrder = this, x => x.PatientOrder = null);
            _Patient = default(EntityRef<Patient>);
            _OrderTemplate = default(EntityRef<OrderTemplate>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        /// <summary>
        /// Nullable, so an order can exist with no patient at all.
        /// </summary>
        [Column] public int? PatientID { get; set; }
        [Column] public int? OrderTemplateID { get; set; }
        [Column] public int? ScheduleID { get; set; }
        [Column] public int? ProviderID { get; set; }
        /// <summary>
        /// StatusID is a required int, 0 until set.
        /// </summary>
        [Column] public int StatusID { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// No DeleteOnNull here: clearing Patient keeps the order and stores a null PatientID.
        /// </summary>
        [Association(Name = "Patient_PatientOrder_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Removes the order from the old patient's PatientOrders after clearing the
                // reference.
                if (previous != null) { _Patient.Entity = null; previous.PatientOrders.Remove(this); }
                _Patient.Entity = value;
                // Adds the order to the new patient's PatientOrders and copies the patient's ID.
                // The else branch stores null when the patient is cleared.
                if (value != null) { value.PatientOrders.Add(this); PatientID = value.ID; }
                else { PatientID = null; }
            }
        }

        /// <summary>
        /// Optional template lookup without DeleteOnNull, synced by key only.
        /// </summary>
        [Association(Name = "OrderTemplate_PatientOrder_OrderTemplateID", Storage = "_OrderTemplate", ThisKey = "OrderTemplateID", OtherKey = "ID", IsForeignKey = true)]
        public OrderTemplate OrderTemplate
        {
            get { return _OrderTemplate.Entity; }
            set
            {
                OrderTemplate previous = _OrderTemplate.Entity;
                if (previous == value && _OrderTemplate.HasLoadedOrAssignedValue) return;
                _OrderTemplate.Entity = value;
                // Copies the template's ID, or nulls OrderTemplateID when the template is cleared.
                if (value != null) { OrderTemplateID = value.ID; }
                else { OrderTemplateID = null; }
            }
        }

        /// <summary>
        /// Keyed from this order's ID to each custom field's PatientOrderID.
        /// </summary>
        [Association(Name = "PatientOrder_PatientOrderCustomField_PatientOrderID", Storage = "_PatientOrderCustomFields", ThisKey = "ID", OtherKey = "PatientOrderID")]
        public EntitySet<PatientOrderCustomField> PatientOrderCustomFields
        {
            get { return _PatientOrderCustomFields; }
            // Assign replaces the custom fields, running the detach and attach callbacks for each
            // one that changes.
            set { _PatientOrderCustomFields.Assign(value); }
        }

        /// <summary>
        /// Copies the order onto target via EntityMapper.Copy.
        /// </summary>
        public void Map(PatientOrder target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the change action for the order to EntityMapper.Stamp at submit.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientOrderCustomField")]
    public partial class PatientOrderCustomField : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientOrderCustomField>
    {
        /// <summary>
        /// Reference to the owning order of a custom-field value.
        /// </summary>
        private EntityRef<PatientOrder> _PatientOrder;

        public PatientOrderCustomField()
        {
            _PatientOrder = default(EntityRef<PatientOrder>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientOrderID { get; set; }
        /// <summary>
        /// CustomTabFieldID is a required plain int with no association, next to a free Value
        /// string.
        /// </summary>
        [Column] public int CustomTabFieldID { get; set; }
        [Column] public string Value { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// DeleteOnNull: a custom field detached from its order is deleted at submit.
        /// </summary>
        [Association(Name = "PatientOrder_PatientOrderCustomField_PatientOrderID", Storage = "_PatientOrder", ThisKey = "PatientOrderID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public PatientOrder PatientOrder
        {
            get { return _PatientOrder.Entity; }
            set
            {
                PatientOrder previous = _PatientOrder.Entity;
                if (previous == value && _PatientOrder.HasLoadedOrAssignedValue) return;
                // Clears the reference, then leaves the old order's PatientOrderCustomFields. The
                // order's detach callback then returns at the early check.
                if (previous != null) { _PatientOrder.Entity = null; previous.PatientOrderCustomFields.Remove(this); }
                _PatientOrder.Entity = value;
                // Joins the new order's set, whose attach callback returns early, and copies the
                // order's ID into PatientOrderID.
                if (value != null) { value.PatientOrderCustomFields.Add(this); PatientOrderID = value.ID; }
            }
        }

        /// <summary>
        /// EntityMapper.Copy copies the custom field onto target.
        /// </summary>
        public void Map(PatientOrderCustomField target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Forwards the change action for the custom field to EntityMapper.Stamp during submit.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }
}
