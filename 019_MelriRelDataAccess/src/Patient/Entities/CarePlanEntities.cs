// LINQ to SQL mappings of the practice database, patient and clinical records: CarePlanEntities.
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
    [Table(Name = "dbo.Dic_PatientCarePlan")]
    public partial class PatientCarePlan : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientCarePlan>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// Holds the Patient that LINQ to SQL loads or that is assigned through the Patient
        /// property. The setter below keeps this reference, PatientID and the patient's
        /// PatientCarePlans collection in step.
        /// </summary>
        private EntityRef<Patient> _Patient;
        /// <summary>
        /// Child rows keyed by PatientCarePlanID. Each set is created once in the constructor, and
        /// the property setters only refill it.
        /// </summary>
        private EntitySet<PatientCarePlanGoal> _PatientCarePlanGoals;
        private EntitySet<PatientCarePlanTreatment> _PatientCarePlanTreatments;
        private EntitySet<PatientCarePlanHealthConcern> _PatientCarePlanHealthConcerns;

        public PatientCarePlan()
        {
            // Each EntitySet gets two actions. Adding a child sets its PatientCarePlan to this
            // plan, and removing one sets it to null. Because the child's association has
            // DeleteOnNull, removing a goal, treatment or health concern from these sets deletes
            // that row on SubmitChanges rather than leaving an orphan.
            _PatientCarePlanGoals = new EntitySet<PatientCarePlanGoal>(x => x.PatientCarePlan = this, x => x.PatientCarePlan = null);
            _PatientCarePlanTreatments = new EntitySet<PatientCarePlanTreatment>(x => x.PatientCarePlan = this, x => x.PatientCarePlan = null);
            _PatientCarePlanHealthConcerns = new EntitySet<PatientCarePlanHealthConcern>(x => x.PatientCarePlan = this, x => x.PatientCarePlan = null);
            // A default EntityRef has nothing loaded or assigned, so the first assignment to
            // Patient always runs through the setter, even when the value is null.
            _Patient = default(EntityRef<Patient>);
        }

        /// <summary>
        /// Database-generated: the ID is 0 until the row is inserted. A plan that is still new
        /// therefore hands ID 0 to any child's PatientCarePlanID at the moment the child is
        /// attached.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public DateTime Date { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Assessment { get; set; }
        [Column] public string Summary { get; set; }
        [Column] public int? CarePlanProviderID { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// DeleteOnNull: setting Patient to null marks this care plan for deletion at submit.
        /// PatientID is left unchanged in that case, because it is only written when the value is
        /// not null.
        /// </summary>
        [Association(Name = "Patient_PatientCarePlan_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                // Returns early when the same patient is already loaded or assigned. This is also
                // what ends the round trip when the patient's collection calls back into this
                // setter.
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Clears the reference before removing this plan from the old patient's
                // collection. The collection's callback then finds null already in place and
                // returns at the guard above instead of recursing.
                if (previous != null) { _Patient.Entity = null; previous.PatientCarePlans.Remove(this); }
                _Patient.Entity = value;
                // The reference is stored before Add, so the collection's callback sees the same
                // patient and stops at the guard. PatientID is then copied from the patient's ID
                // as it stands now.
                if (value != null) { value.PatientCarePlans.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// One plan to many goals: this plan's ID is matched against each goal's PatientCarePlanID.
        /// </summary>
        [Association(Name = "PatientCarePlan_PatientCarePlanGoal_PatientCarePlanID", Storage = "_PatientCarePlanGoals", ThisKey = "ID", OtherKey = "PatientCarePlanID")]
        public EntitySet<PatientCarePlanGoal> PatientCarePlanGoals
        {
            get { return _PatientCarePlanGoals; }
            // Assign refills the set created in the constructor instead of replacing it, so the
            // add and remove actions set up there stay attached.
            set { _PatientCarePlanGoals.Assign(value); }
        }

        [Association(Name = "PatientCarePlan_PatientCarePlanTreatment_PatientCarePlanID", Storage = "_PatientCarePlanTreatments", ThisKey = "ID", OtherKey = "PatientCarePlanID")]
        public EntitySet<PatientCarePlanTreatment> PatientCarePlanTreatments
        {
            get { return _PatientCarePlanTreatments; }
            set { _PatientCarePlanTreatments.Assign(value); }
        }

        [Association(Name = "PatientCarePlan_PatientCarePlanHealthConcern_PatientCarePlanID", Storage = "_PatientCarePlanHealthConcerns", ThisKey = "ID", OtherKey = "PatientCarePlanID")]
        public EntitySet<PatientCarePlanHealthConcern> PatientCarePlanHealthConcerns
        {
            get { return _PatientCarePlanHealthConcerns; }
            set { _PatientCarePlanHealthConcerns.Assign(value); }
        }

        /// <summary>
        /// Field values are copied onto target through EntityMapper.Copy. The same Map shape
        /// repeats in every entity in this file.
        /// </summary>
        public void Map(PatientCarePlan target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// LINQ to SQL calls a method named OnValidate with a ChangeAction for each changed entity
        /// during SubmitChanges. EntityMapper.Stamp runs there, so renaming this method or changing
        /// its parameter would silently stop the stamping.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientCarePlanGoal")]
    public partial class PatientCarePlanGoal : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientCarePlanGoal>, IPatient
    {
        private EntityRef<Patient> _Patient;
        private EntityRef<PatientCarePlan> _PatientCarePlan;

        public PatientCarePlanGoal()
        {
            _Patient = default(EntityRef<Patient>);
            _PatientCarePlan = default(EntityRef<PatientCarePlan>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public int PatientCarePlanID { get; set; }
        [Column] public string Goal { get; set; }
        [Column] public DateTime? TargetDate { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// Without DeleteOnNull, and without touching any collection on the patient: clearing
        /// Patient neither deletes the goal nor changes PatientID.
        /// </summary>
        [Association(Name = "Patient_PatientCarePlanGoal_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                _Patient.Entity = value;
                // PatientID is written only from this setter. Attaching the goal to a plan does
                // not fill it, so the plan's PatientID and the goal's must be set separately to
                // agree.
                if (value != null) { PatientID = value.ID; }
            }
        }

        /// <summary>
        /// DeleteOnNull: a goal whose plan is set to null, including through removal from the
        /// plan's goal set, is deleted at submit.
        /// </summary>
        [Association(Name = "PatientCarePlan_PatientCarePlanGoal_PatientCarePlanID", Storage = "_PatientCarePlan", ThisKey = "PatientCarePlanID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public PatientCarePlan PatientCarePlan
        {
            get { return _PatientCarePlan.Entity; }
            set
            {
                PatientCarePlan previous = _PatientCarePlan.Entity;
                if (previous == value && _PatientCarePlan.HasLoadedOrAssignedValue) return;
                // Detaches the goal from the old plan's set before assigning the new plan, so a
                // goal moved between plans is never listed in both. The set's remove action sees
                // null already stored and returns at the guard.
                if (previous != null) { _PatientCarePlan.Entity = null; previous.PatientCarePlanGoals.Remove(this); }
                _PatientCarePlan.Entity = value;
                // The plan is stored first so the set's add action finds it already assigned and
                // returns. PatientCarePlanID is then copied from the plan's current ID, which is 0
                // for a plan not yet inserted.
                if (value != null) { value.PatientCarePlanGoals.Add(this); PatientCarePlanID = value.ID; }
            }
        }

        public void Map(PatientCarePlanGoal target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Stamps the goal through EntityMapper at submit, in the same way as the care plan.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientCarePlanTreatment")]
    public partial class PatientCarePlanTreatment : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientCarePlanTreatment>, IPatient
    {
        private EntityRef<Patient> _Patient;
        private EntityRef<PatientCarePlan> _PatientCarePlan;

        public PatientCarePlanTreatment()
        {
            _Patient = default(EntityRef<Patient>);
            _PatientCarePlan = default(EntityRef<PatientCarePlan>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public int PatientCarePlanID { get; set; }
        [Column] public string Treatment { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// Same pattern as the goal's Patient: no DeleteOnNull, and no collection on the patient is
        /// changed.
        /// </summary>
        [Association(Name = "Patient_PatientCarePlanTreatment_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                _Patient.Entity = value;
                if (value != null) { PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Mirrors the goal's PatientCarePlan association. Removing the treatment from the plan's
        /// PatientCarePlanTreatments nulls this reference, so the row is deleted at submit.
        /// </summary>
        [Association(Name = "PatientCarePlan_PatientCarePlanTreatment_PatientCarePlanID", Storage = "_PatientCarePlan", ThisKey = "PatientCarePlanID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public PatientCarePlan PatientCarePlan
        {
            get { return _PatientCarePlan.Entity; }
            set
            {
                PatientCarePlan previous = _PatientCarePlan.Entity;
                if (previous == value && _PatientCarePlan.HasLoadedOrAssignedValue) return;
                // Removes the treatment from the old plan's set only after the reference is
                // cleared, which stops the remove action from re-entering this setter.
                if (previous != null) { _PatientCarePlan.Entity = null; previous.PatientCarePlanTreatments.Remove(this); }
                _PatientCarePlan.Entity = value;
                if (value != null) { value.PatientCarePlanTreatments.Add(this); PatientCarePlanID = value.ID; }
            }
        }

        public void Map(PatientCarePlanTreatment target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientCarePlanHealthConcern")]
    public partial class PatientCarePlanHealthConcern : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientCarePlanHealthConcern>, IPatient
    {
        private EntityRef<Patient> _Patient;
        private EntityRef<PatientCarePlan> _PatientCarePlan;

        public PatientCarePlanHealthConcern()
        {
            _Patient = default(EntityRef<Patient>);
            _PatientCarePlan = default(EntityRef<PatientCarePlan>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public int PatientCarePlanID { get; set; }
        [Column] public string HealthConcern { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// As with goals and treatments, PatientID follows only this setter, not the plan the
        /// health concern belongs to.
        /// </summary>
        [Association(Name = "Patient_PatientCarePlanHealthConcern_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                _Patient.Entity = value;
                if (value != null) { PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Removal from PatientCarePlanHealthConcerns nulls this reference and, through
        /// DeleteOnNull, deletes the health concern at submit.
        /// </summary>
        [Association(Name = "PatientCarePlan_PatientCarePlanHealthConcern_PatientCarePlanID", Storage = "_PatientCarePlan", ThisKey = "PatientCarePlanID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public PatientCarePlan PatientCarePlan
        {
            get { return _PatientCarePlan.Entity; }
            set
            {
                PatientCarePlan previous = _PatientCarePlan.Entity;
                if (previous == value && _PatientCarePlan.HasLoadedOrAssignedValue) return;
                if (previous != null) { _PatientCarePlan.Entity = null; previous.PatientCarePlanHealthConcerns.Remove(this); }
                _PatientCarePlan.Entity = value;
                // The plan is assigned before Add so the add action stops at the guard.
                // PatientCarePlanID is then taken from the plan's current ID.
                if (value != null) { value.PatientCarePlanHealthConcerns.Add(this); PatientCarePlanID = value.ID; }
            }
        }

        public void Map(PatientCarePlanHealthConcern target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientCarePlanEducation")]
    public partial class PatientCarePlanEducation : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientCarePlanEducation>, IDeletableEntity, IPatient
    {
        /// <summary>
        /// The Education, Instruction, Provider and Referral records hang directly off the patient
        /// with no parent plan. Each keeps its own matching collection on Patient.
        /// </summary>
        private EntityRef<Patient> _Patient;

        public PatientCarePlanEducation()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public DateTime Date { get; set; }
        [Column] public string Summary { get; set; }
        [Column] public string Detail { get; set; }
        [Column] public string Url { get; set; }
        [Column] public int? SourceID { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// DeleteOnNull: setting Patient to null deletes this education record at submit.
        /// </summary>
        [Association(Name = "Patient_PatientCarePlanEducation_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Same ordering as the care plan's Patient setter: clear the reference, then
                // remove from PatientCarePlanEducations, so the callback finds null and stops.
                if (previous != null) { _Patient.Entity = null; previous.PatientCarePlanEducations.Remove(this); }
                _Patient.Entity = value;
                if (value != null) { value.PatientCarePlanEducations.Add(this); PatientID = value.ID; }
            }
        }

        public void Map(PatientCarePlanEducation target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientCarePlanInstruction")]
    public partial class PatientCarePlanInstruction : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientCarePlanInstruction>, IDeletableEntity, IPatient
    {
        private EntityRef<Patient> _Patient;

        public PatientCarePlanInstruction()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public DateTime? Date { get; set; }
        [Column] public string Instruction { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public int? CarePlanProviderID { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// DeleteOnNull ties the instruction's lifetime to its patient reference: clearing the
        /// reference deletes the row at submit.
        /// </summary>
        [Association(Name = "Patient_PatientCarePlanInstruction_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                if (previous != null) { _Patient.Entity = null; previous.PatientCarePlanInstructions.Remove(this); }
                _Patient.Entity = value;
                // The patient is stored before Add so the collection's callback returns at the
                // guard, and PatientID then follows the patient's current ID.
                if (value != null) { value.PatientCarePlanInstructions.Add(this); PatientID = value.ID; }
            }
        }

        public void Map(PatientCarePlanInstruction target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientCarePlanProvider")]
    public partial class PatientCarePlanProvider : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientCarePlanProvider>, IDeletableEntity, IPatient
    {
        private EntityRef<Patient> _Patient;

        public PatientCarePlanProvider()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public int MemberType { get; set; }
        [Column] public int? MemberID { get; set; }
        [Column] public string Name { get; set; }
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
        /// DeleteOnNull: clearing Patient deletes the provider record at submit. Removing it from
        /// the patient's PatientCarePlanProviders does the same if that collection's remove action
        /// clears this reference.
        /// </summary>
        [Association(Name = "Patient_PatientCarePlanProvider_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Detaches the provider from the old patient's collection after clearing the
                // reference, so the old and new patients never both list it.
                if (previous != null) { _Patient.Entity = null; previous.PatientCarePlanProviders.Remove(this); }
                _Patient.Entity = value;
                if (value != null) { value.PatientCarePlanProviders.Add(this); PatientID = value.ID; }
            }
        }

        public void Map(PatientCarePlanProvider target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientCarePlanReferral")]
    public partial class PatientCarePlanReferral : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientCarePlanReferral>, IDeletableEntity, IPatient
    {
        private EntityRef<Patient> _Patient;

        public PatientCarePlanReferral()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public DateTime? Date { get; set; }
        [Column] public int? ReferringPhysicianID { get; set; }
        [Column] public string Reason { get; set; }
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
        /// Same lifetime rule as the other patient-level records: setting Patient to null deletes
        /// the referral at submit, and PatientID keeps its old value.
        /// </summary>
        [Association(Name = "Patient_PatientCarePlanReferral_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                if (previous != null) { _Patient.Entity = null; previous.PatientCarePlanReferrals.Remove(this); }
                _Patient.Entity = value;
                // The patient is assigned before Add so the collection's callback stops at the
                // guard. PatientID is copied from the patient's ID, which is 0 while that patient
                // is still uninserted.
                if (value != null) { value.PatientCarePlanReferrals.Add(this); PatientID = value.ID; }
            }
        }

        public void Map(PatientCarePlanReferral target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// EntityMapper.Stamp runs here as each referral is inserted, updated or deleted during
        /// SubmitChanges, as in every entity in this file.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }
}
