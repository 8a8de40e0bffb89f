// LINQ to SQL mappings of the practice database, patient and clinical records: HMEntities.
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
    [Table(Name = "dbo.Dic_PatientHMTemplate")]
    public partial class PatientHMTemplate : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientHMTemplate>, IPatient
    {
        /// <summary>
        /// Holds the patient reference lazily; its HasLoadedOrAssignedValue flag lets the Patient
        /// setter tell a first assignment apart from re-setting the same value.
        /// </summary>
        private EntityRef<Patient> _Patient;
        private EntityRef<HMTemplate> _HMTemplate;

        public PatientHMTemplate()
        {
            // A default EntityRef starts neither loaded nor assigned, so the first Patient or
            // HMTemplate assignment always runs, even when that value is null.
            _Patient = default(EntityRef<Patient>);
            _HMTemplate = default(EntityRef<HMTemplate>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public int TemplatedID { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// Because of DeleteOnNull, setting Patient to null marks this row for deletion on the next
        /// SubmitChanges, not just an orphaned foreign key.
        /// </summary>
        [Association(Name = "Patient_PatientHMTemplate_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                // Returns early when the same patient is set again after a load or assignment, so
                // the row is not added to the patient's collection twice.
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // Clears the reference before removing this row from the old patient's collection,
                // so any detach callback that sets Patient back to null finds null already
                // assigned and returns at the check above.
                if (previous != null) { _Patient.Entity = null; previous.PatientHMTemplates.Remove(this); }
                _Patient.Entity = value;
                // Links both sides and copies the key from value.ID at assignment time; setting
                // null leaves PatientID at its old value.
                if (value != null) { value.PatientHMTemplates.Add(this); PatientID = value.ID; }
            }
        }

        /// <summary>
        /// Unlike Patient, this link has no DeleteOnNull and updates no collection on HMTemplate,
        /// which keeps only its details; setting null keeps the last TemplatedID.
        /// </summary>
        [Association(Name = "HMTemplate_PatientHMTemplate_TemplatedID", Storage = "_HMTemplate", ThisKey = "TemplatedID", OtherKey = "ID", IsForeignKey = true)]
        public HMTemplate HMTemplate
        {
            get { return _HMTemplate.Entity; }
            set
            {
                HMTemplate previous = _HMTemplate.Entity;
                if (previous == value && _HMTemplate.HasLoadedOrAssignedValue) return;
                _HMTemplate.Entity = value;
                if (value != null) { TemplatedID = value.ID; }
            }
        }

        /// <summary>
        /// Copies this row's values onto target through EntityMapper.Copy.
        /// </summary>
        public void Map(PatientHMTemplate target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// LINQ to SQL finds OnValidate by name and calls it during SubmitChanges for each pending
        /// insert, update or delete, so the entity and that action reach EntityMapper.Stamp before
        /// the row is written.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientHMRecord")]
    public partial class PatientHMRecord : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientHMRecord>, IPatient
    {
        private EntityRef<Patient> _Patient;

        public PatientHMRecord()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public int ItemTypeID { get; set; }
        [Column] public int ItemID { get; set; }
        [Column] public int? HMDetailID { get; set; }
        [Column] public int? EntityID { get; set; }
        [Column] public DateTime OperationDate { get; set; }
        [Column] public string Value { get; set; }
        [Column] public bool IsInactivate { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        [Association(Name = "Patient_PatientHMRecord_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                // Same early return as the other setters: a repeated assignment of an already
                // loaded patient changes nothing.
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                if (previous != null) { _Patient.Entity = null; previous.PatientHMRecords.Remove(this); }
                _Patient.Entity = value;
                // Joins the new patient's PatientHMRecords and copies its ID into PatientID;
                // setting null leaves the old PatientID, while DeleteOnNull makes SubmitChanges
                // delete the row.
                if (value != null) { value.PatientHMRecords.Add(this); PatientID = value.ID; }
            }
        }

        public void Map(PatientHMRecord target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// Passes each pending change of a health-maintenance record to EntityMapper.Stamp; the
        /// action says whether the row is being inserted, updated or deleted.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientHMAlert")]
    public partial class PatientHMAlert : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientHMAlert>, IPatient
    {
        private EntityRef<Patient> _Patient;

        public PatientHMAlert()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public int ItemTypeID { get; set; }
        [Column] public int ItemID { get; set; }
        [Column] public int? HMDetailID { get; set; }
        [Column] public string AlertText { get; set; }
        [Column] public bool IsDismissed { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// Alerts have no DeleteOnNull and are not added to any collection on Patient, so this
        /// setter only swaps the reference and copies PatientID; setting null keeps the old
        /// PatientID.
        /// </summary>
        [Association(Name = "Patient_PatientHMAlert_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                _Patient.Entity = value;
                // Only the key is copied here, so an alert moved to another patient is not added
                // to any collection on that patient object.
                if (value != null) { PatientID = value.ID; }
            }
        }

        public void Map(PatientHMAlert target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Gui_HMTemplate")]
    public partial class HMTemplate : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<HMTemplate>
    {
        private EntitySet<HMTemplateDetail> _HMTemplateDetails;

        public HMTemplate()
        {
            // The callbacks keep both sides in step: adding a detail sets detail.HMTemplate to
            // this template, and removing one sets it to null. For example, when the
            // HMTemplateDetail setter has already stored this template and then calls Add, the
            // callback sets the same value again, and the setter's early return ends the loop.
            _HMTemplateDetails = new EntitySet<HMTemplateDetail>(x => x.HMTemplate = this, x => x.HMTemplate = null);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Code { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public string Description { get; set; }
        [Column] public int? TriggerDiagnosisCodeID { get; set; }
        [Column] public int? TriggerMedicationID { get; set; }
        [Column] public int? TriggerLabNameID { get; set; }
        [Column] public bool IsVital { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        [Association(Name = "HMTemplate_HMTemplateDetail_TemplateID", Storage = "_HMTemplateDetails", ThisKey = "ID", OtherKey = "TemplateID")]
        public EntitySet<HMTemplateDetail> HMTemplateDetails
        {
            get { return _HMTemplateDetails; }
            // Assign replaces the set's contents with value, so the add and remove callbacks run
            // for each detail that comes in or leaves.
            set { _HMTemplateDetails.Assign(value); }
        }

        public void Map(HMTemplate target, IGetSequenceNumber dc)
        {
            // Copies this template's values onto target through EntityMapper.Copy.
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Gui_HMTemplateDetail")]
    public partial class HMTemplateDetail : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<HMTemplateDetail>
    {
        private EntityRef<HMTemplate> _HMTemplate;

        public HMTemplateDetail()
        {
            _HMTemplate = default(EntityRef<HMTemplate>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int TemplateID { get; set; }
        [Column] public int ItemTypeID { get; set; }
        [Column] public int HMItemNameID { get; set; }
        [Column] public string ItemText { get; set; }
        [Column] public string TriggerName { get; set; }
        [Column] public string RuleText { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// With DeleteOnNull, a detail whose template is set to null, or which is removed from
        /// HMTemplateDetails and so nulled by the callback, is deleted on the next SubmitChanges.
        /// </summary>
        [Association(Name = "HMTemplate_HMTemplateDetail_TemplateID", Storage = "_HMTemplate", ThisKey = "TemplateID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public HMTemplate HMTemplate
        {
            get { return _HMTemplate.Entity; }
            set
            {
                HMTemplate previous = _HMTemplate.Entity;
                if (previous == value && _HMTemplate.HasLoadedOrAssignedValue) return;
                // The reference is cleared before Remove because Remove runs the detach callback
                // from the HMTemplate constructor, which sets HMTemplate to null; that re-entry
                // finds null already assigned and returns.
                if (previous != null) { _HMTemplate.Entity = null; previous.HMTemplateDetails.Remove(this); }
                _HMTemplate.Entity = value;
                // Add runs the attach callback, which sets HMTemplate back to value; since value
                // is already stored, the setter returns at once. TemplateID is then copied from
                // value.ID as it stands at this moment.
                if (value != null) { value.HMTemplateDetails.Add(this); TemplateID = value.ID; }
            }
        }

        public void Map(HMTemplateDetail target, IGetSequenceNumber dc)
        {
            // Copies this detail's values onto target through EntityMapper.Copy.
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientNote")]
    public partial class PatientNote : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientNote>, IDeletableEntity, IPatient
    {
        private EntityRef<Patient> _Patient;

        public PatientNote()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public bool IsNote { get; set; }
        [Column] public int? NoteID { get; set; }
        /// <summary>
        /// Nullable, so a note can be saved without a session value.
        /// </summary>
        [Column] public Guid? Session { get; set; }
        [Column] public DateTime? NoteDate { get; set; }
        [Column] public int? ProviderID { get; set; }
        /// <summary>
        /// Unlike ProviderID, SignStatusID is not nullable and is stored as 0 unless it is set.
        /// </summary>
        [Column] public int SignStatusID { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        /// <summary>
        /// IsDeleted, DeleteDate and DeleteReason are plain columns; changing them updates the row,
        /// while setting Patient to null makes LINQ to SQL delete it.
        /// </summary>
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        /// <summary>
        /// Setting Patient to null deletes this note on the next SubmitChanges, because of
        /// DeleteOnNull.
        /// </summary>
        [Association(Name = "Patient_PatientNote_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // As in the other setters, the reference is cleared before leaving the old
                // patient's PatientNotes, so a callback that sets Patient to null meets the early
                // return.
                if (previous != null) { _Patient.Entity = null; previous.PatientNotes.Remove(this); }
                _Patient.Entity = value;
                // Adds the note to the new patient's PatientNotes and copies that patient's ID
                // into PatientID, so the key and the object reference match.
                if (value != null) { value.PatientNotes.Add(this); PatientID = value.ID; }
            }
        }

        public void Map(PatientNote target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }
}
