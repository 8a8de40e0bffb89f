// LINQ to SQL mappings of the practice database, patient and clinical records: PatientEntities.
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
    [Table(Name = "dbo.Dic_Patient")]
    public partial class Patient : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<Patient>, IDeletableEntity
    {
        /// <summary>
        /// Single related rows for the patient's type, code and person record. They start unloaded
        /// (see the constructor) and are read and written only through the PatientType, PatientCode
        /// and PersOrg properties.
        /// </summary>
        private EntityRef<PatientType> _PatientType;
        private EntityRef<PatientCode> _PatientCode;
        private EntityRef<PersOrg> _PersOrg;
        /// <summary>
        /// One EntitySet per child table keyed by PatientID. Each is created in the constructor
        /// with handlers that point the child back at this patient, and the public properties
        /// expose the same instances for the object's whole life.
        /// </summary>
        private EntitySet<PatientResponsibleParty> _PatientResponsibleParties;
        private EntitySet<PatientAllergy> _PatientAllergies;
        private EntitySet<PatientAmendment> _PatientAmendment;
        private EntitySet<PatientProblem> _PatientProblems;
        private EntitySet<PatientMedication> _PatientMedications;
        private EntitySet<PatientImmunization> _PatientImmunizations;
        private EntitySet<PatientVital> _PatientVitals;
        private EntitySet<PatientClinicalEncounter> _PatientClinicalEncounters;
        private EntitySet<PatientPastIllness> _PatientPastIllnesses;
        private EntitySet<PatientPastSurgery> _PatientPastSurgeries;
        private EntitySet<PatientSocialHistory> _PatientSocialHistories;
        private EntitySet<PatientSmoking> _PatientSmokings;
        private EntitySet<PatientDiet> _PatientDiets;
        private EntitySet<PatientExercise> _PatientExercises;
        private EntitySet<PatientDrinking> _PatientDrinkings;
        private EntitySet<PatientDrugUse> _PatientDrugUses;
        private EntitySet<PatientTextLabResult> _PatientTextLabResults;
        private EntitySet<PatientLabResult> _PatientLabResults;
        private EntitySet<PatientTeleHealth> _PatientTeleHealths;
        private EntitySet<PatientChiefComplaint> _PatientChiefComplaints;
        private EntitySet<PatientClinicalAssessment> _PatientClinicalAssessments;
        private EntitySet<PatientFamilyMember> _PatientFamilyMembers;
        private EntitySet<PatientOrder> _PatientOrders;
        private EntitySet<PatientCarePlan> _PatientCarePlans;
        private EntitySet<PatientCarePlanEducation> _PatientCarePlanEducations;
        private EntitySet<PatientCarePlanInstruction> _PatientCarePlanInstructions;
        private EntitySet<PatientCarePlanProvider> _PatientCarePlanProviders;
        private EntitySet<PatientCarePlanReferral> _PatientCarePlanReferrals;
        private EntitySet<PatientHMTemplate> _PatientHMTemplates;
        private EntitySet<PatientHMRecord> _PatientHMRecords;
        private EntitySet<PatientNote> _PatientNotes;

        /// <summary>
        /// Builds every child set with its handlers, leaves the three single references unloaded,
        /// then stamps the dates. LINQ to SQL runs this for each row it reads, so the work is
        /// repeated for every loaded patient.
        /// </summary>
        public Patient()
        {
            // The first handler runs when a child is added to the set and sets its Patient to
            // this; the second runs on removal and sets it to null. For a responsible party, that
            // null also marks the row for deletion on the next SubmitChanges under DeleteOnNull,
            // so removing it from this set deletes the row rather than orphaning it.
            _PatientResponsibleParties = new EntitySet<PatientResponsibleParty>(x => x.Patient = this, x => x.Patient = null);
            _PatientAllergies = new EntitySet<PatientAllergy>(x => x.Patient = this, x => x.Patient = null);
            _PatientAmendment = new EntitySet<PatientAmendment>(x => x.Patient = this, x => x.Patient = null);
            _PatientProblems = new EntitySet<PatientProblem>(x => x.Patient = this, x => x.Patient = null);
            _PatientMedications = new EntitySet<PatientMedication>(x => x.Patient = this, x => x.Patient = null);
            _PatientImmunizations = new EntitySet<PatientImmunization>(x => x.Patient = this, x => x.Patient = null);
            _PatientVitals = new EntitySet<PatientVital>(x => x.Patient = this, x => x.Patient = null);
            _PatientClinicalEncounters = new EntitySet<PatientClinicalEncounter>(x => x.Patient = this, x => x.Patient = null);
            _PatientPastIllnesses = new EntitySet<PatientPastIllness>(x => x.Patient = this, x => x.Patient = null);
            _PatientPastSurgeries = new EntitySet<PatientPastSurgery>(x => x.Patient = this, x => x.Patient = null);
            _PatientSocialHistories = new EntitySet<PatientSocialHistory>(x => x.Patient = this, x => x.Patient = null);
            _PatientSmokings = new EntitySet<PatientSmoking>(x => x.Patient = this, x => x.Patient = null);
            _PatientDiets = new EntitySet<PatientDiet>(x => x.Patient = this, x => x.Patient = null);
            _PatientExercises = new EntitySet<PatientExercise>(x => x.Patient = this, x => x.Patient = null);
            _PatientDrinkings = new EntitySet<PatientDrinking>(x => x.Patient = this, x => x.Patient = null);
            _PatientDrugUses = new EntitySet<PatientDrugUse>(x => x.Patient = this, x => x.Patient = null);
            _PatientTextLabResults = new EntitySet<PatientTextLabResult>(x => x.Patient = this, x => x.Patient = null);
            _PatientLabResults = new EntitySet<PatientLabResult>(x => x.Patient = this, x => x.Patient = null);
            _PatientTeleHealths = new EntitySet<PatientTeleHealth>(x => x.Patient = this, x => x.Patient = null);
            _PatientChiefComplaints = new EntitySet<PatientChiefComplaint>(x => x.Patient = this, x => x.Patient = null);
            _PatientClinicalAssessments = new EntitySet<PatientClinicalAssessment>(x => x.Patient = this, x => x.Patient = null);
            _PatientFamilyMembers = new EntitySet<PatientFamilyMember>(x => x.Patient = this, x => x.Patient = null);
            _PatientOrders = new EntitySet<PatientOrder>(x => x.Patient = this, x => x.Patient = null);
            _PatientCarePlans = new EntitySet<PatientCarePlan>(x => x.Patient = this, x => x.Patient = null);
            _PatientCarePlanEducations = new EntitySet<PatientCarePlanEducation>(x => x.Patient = this, x => x.Patient = null);
            _PatientCarePlanInstructions = new EntitySet<PatientCarePlanInstruction>(x => x.Patient = this, x => x.Patient = null);
            _PatientCarePlanProviders = new EntitySet<PatientCarePlanProvider>(x => x.Patient = this, x => x.Patient = null);
            _PatientCarePlanReferrals = new EntitySet<PatientCarePlanReferral>(x => x.Patient = this, x => x.Patient = null);
            _PatientHMTemplates = new EntitySet<PatientHMTemplate>(x => x.Patient = this, x => x.Patient = null);
            _PatientHMRecords = new EntitySet<PatientHMRecord>(x => x.Patient = this, x => x.Patient = null);
            // Notes are the last of the thirty-one child sets, and every one uses the same add and
            // remove handlers. Adding a child table means a field above, a line here and an
            // association property below.
            _PatientNotes = new EntitySet<PatientNote>(x => x.Patient = this, x => x.Patient = null);
            // default(EntityRef<T>) is an empty, unloaded reference. HasLoadedOrAssignedValue
            // stays false until a value is loaded or assigned, and the setters below rely on that.
            _PatientType = default(EntityRef<PatientType>);
            _PatientCode = default(EntityRef<PatientCode>);
            _PersOrg = default(EntityRef<PersOrg>);
            // Both dates start at the same local time when the object is built. LINQ to SQL also
            // uses this constructor when it reads a row and then overwrites the column values, so
            // loaded patients keep their stored dates and only new ones get the current time.
            CreatedDate = ModifiedDate = DateTime.Now;
        }

        /// <summary>
        /// Generated by the database. For a new patient it is 0 until SubmitChanges runs, and that
        /// 0 is the value the responsible party setter copies into PatientID before then.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        /// <summary>
        /// Not nullable, so setting PersOrg to null leaves this ID unchanged; only a non-null
        /// person record rewrites it.
        /// </summary>
        [Column] public int PersOrgID { get; set; }
        [Column] public int? PatientTypeID { get; set; }
        [Column] public bool IsNoFamilyMember { get; set; }
        [Column] public DateTime? IsNoFamilyMemberModifiedDate { get; set; }
        [Column] public bool ImmunizationReporting { get; set; }
        [Column] public int? PhotoMediaID { get; set; }
        /// <summary>
        /// The insurance, guarantor, employer, attorney, location, facility, provider and physician
        /// IDs here are plain columns with no association on this class, so the object model
        /// neither loads nor links the rows they name.
        /// </summary>
        [Column] public int? PrimaryInsuranceContractID { get; set; }
        [Column] public int? SecondaryInsuranceContractID { get; set; }
        [Column] public int? TertiaryInsuranceContractID { get; set; }
        [Column] public int? QuaternaryInsuranceContractID { get; set; }
        [Column] public int? GuarantorID { get; set; }
        [Column] public int? EmployerID { get; set; }
        [Column] public int? AttorneyID { get; set; }
        [Column] public int? LocationID { get; set; }
        [Column] public int? FacilityID { get; set; }
        [Column] public int? ProviderID { get; set; }
        [Column] public int? ReferringPhysicianID { get; set; }
        [Column] public int? PatientCodeID { get; set; }
        [Column] public DateTime? LastVisitDate { get; set; }
        [Column] public string Notes { get; set; }
        [Column] public DateTime? Birthday { get; set; }
        /// <summary>
        /// Hour of birth, added to Birthday by CombinedBirthday; a null hour counts as hour 0.
        /// </summary>
        [Column] public int? BirthdayHour { get; set; }
        [Column] public string SSN { get; set; }
        [Column] public byte? Sex { get; set; }
        [Column] public int? IsHispanic { get; set; }
        [Column] public int? MaritalStatusID { get; set; }
        [Column] public string RaceIDs { get; set; }
        [Column] public int? PreferredLanguageID { get; set; }
        [Column] public DateTime? NewPatientDate { get; set; }
        [Column] public DateTime? InitialVisitDate { get; set; }
        /// <summary>
        /// CreatedDate and ModifiedDate are non-nullable, and the constructor's initial value means
        /// a new patient never carries DateTime.MinValue in them.
        /// </summary>
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        [Association(Name = "PatientType_Patient_PatientTypeID", Storage = "_PatientType", ThisKey = "PatientTypeID", OtherKey = "ID", IsForeignKey = true)]
        public PatientType PatientType
        {
            get { return _PatientType.Entity; }
            set
            {
                PatientType previous = _PatientType.Entity;
                // Returns early when the same type is assigned again after one has been loaded or
                // set, so a repeated assignment does not rewrite PatientTypeID. Reading
                // _PatientType.Entity first loads a deferred value, so the comparison sees the
                // stored type.
                if (previous == value && _PatientType.HasLoadedOrAssignedValue) return;
                _PatientType.Entity = value;
                // A null type clears PatientTypeID, while a new type that has not been saved yet
                // copies its ID of 0.
                if (value != null) { PatientTypeID = value.ID; }
                else { PatientTypeID = null; }
            }
        }

        [Association(Name = "PatientCode_Patient_PatientCodeID", Storage = "_PatientCode", ThisKey = "PatientCodeID", OtherKey = "ID", IsForeignKey = true)]
        public PatientCode PatientCode
        {
            get { return _PatientCode.Entity; }
            set
            {
                PatientCode previous = _PatientCode.Entity;
                // Same rule as PatientType: an unchanged, already loaded code is a no-op, and null
                // clears PatientCodeID.
                if (previous == value && _PatientCode.HasLoadedOrAssignedValue) return;
                _PatientCode.Entity = value;
                if (value != null) { PatientCodeID = value.ID; }
                else { PatientCodeID = null; }
            }
        }

        [Association(Name = "PersOrg_Patient_PersOrgID", Storage = "_PersOrg", ThisKey = "PersOrgID", OtherKey = "ID", IsForeignKey = true)]
        public PersOrg PersOrg
        {
            get { return _PersOrg.Entity; }
            set
            {
                PersOrg previous = _PersOrg.Entity;
                if (previous == value && _PersOrg.HasLoadedOrAssignedValue) return;
                _PersOrg.Entity = value;
                // There is no else branch here. PersOrgID is a non-nullable int, so a null person
                // record leaves the old ID in place while PersOrg itself reads null.
                if (value != null) { PersOrgID = value.ID; }
            }
        }

        /// <summary>
        /// Links ID here to PatientID on the child. This side has no IsForeignKey, so the child's
        /// own Patient association carries the key.
        /// </summary>
        [Association(Name = "Patient_PatientResponsibleParty_PatientID", Storage = "_PatientResponsibleParties", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientResponsibleParty> PatientResponsibleParties
        {
            get { return _PatientResponsibleParties; }
            // Assign replaces the contents of the existing set instead of swapping the instance,
            // so the constructor's add and remove handlers keep firing for the items moved in and
            // out.
            set { _PatientResponsibleParties.Assign(value); }
        }

        [Association(Name = "Patient_PatientAllergy_PatientID", Storage = "_PatientAllergies", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientAllergy> PatientAllergies
        {
            get { return _PatientAllergies; }
            set { _PatientAllergies.Assign(value); }
        }

        [Association(Name = "Patient_PatientAmendment_PatientID", Storage = "_PatientAmendment", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientAmendment> PatientAmendment
        {
            get { return _PatientAmendment; }
            set { _PatientAmendment.Assign(value); }
        }

        [Association(Name = "Patient_PatientProblem_PatientID", Storage = "_PatientProblems", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientProblem> PatientProblems
        {
            get { return _PatientProblems; }
            set { _PatientProblems.Assign(value); }
        }

        [Association(Name = "Patient_PatientMedication_PatientID", Storage = "_PatientMedications", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientMedication> PatientMedications
        {
            get { return _PatientMedications; }
            set { _PatientMedications.Assign(value); }
        }

        [Association(Name = "Patient_PatientImmunization_PatientID", Storage = "_PatientImmunizations", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientImmunization> PatientImmunizations
        {
            get { return _PatientImmunizations; }
            set { _PatientImmunizations.Assign(value); }
        }

        [Association(Name = "Patient_PatientVital_PatientID", Storage = "_PatientVitals", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientVital> PatientVitals
        {
            get { return _PatientVitals; }
            set { _PatientVitals.Assign(value); }
        }

        [Association(Name = "Patient_PatientClinicalEncounter_PatientID", Storage = "_PatientClinicalEncounters", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientClinicalEncounter> PatientClinicalEncounters
        {
            get { return _PatientClinicalEncounters; }
            set { _PatientClinicalEncounters.Assign(value); }
        }

        [Association(Name = "Patient_PatientPastIllness_PatientID", Storage = "_PatientPastIllnesses", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientPastIllness> PatientPastIllnesses
        {
            get { return _PatientPastIllnesses; }
            set { _PatientPastIllnesses.Assign(value); }
        }

        [Association(Name = "Patient_PatientPastSurgery_PatientID", Storage = "_PatientPastSurgeries", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientPastSurgery> PatientPastSurgeries
        {
            get { return _PatientPastSurgeries; }
            set { _PatientPastSurgeries.Assign(value); }
        }

        [Association(Name = "Patient_PatientSocialHistory_PatientID", Storage = "_PatientSocialHistories", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientSocialHistory> PatientSocialHistories
        {
            get { return _PatientSocialHistories; }
            set { _PatientSocialHistories.Assign(value); }
        }

        [Association(Name = "Patient_PatientSmoking_PatientID", Storage = "_PatientSmokings", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientSmoking> PatientSmokings
        {
            get { return _PatientSmokings; }
            set { _PatientSmokings.Assign(value); }
        }

        [Association(Name = "Patient_PatientDiet_PatientID", Storage = "_PatientDiets", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientDiet> PatientDiets
        {
            get { return _PatientDiets; }
            set { _PatientDiets.Assign(value); }
        }

        [Association(Name = "Patient_PatientExercise_PatientID", Storage = "_PatientExercises", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientExercise> PatientExercises
        {
            get { return _PatientExercises; }
            set { _PatientExercises.Assign(value); }
        }

        [Association(Name = "Patient_PatientDrinking_PatientID", Storage = "_PatientDrinkings", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientDrinking> PatientDrinkings
        {
            get { return _PatientDrinkings; }
            set { _PatientDrinkings.Assign(value); }
        }

        [Association(Name = "Patient_PatientDrugUse_PatientID", Storage = "_PatientDrugUses", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientDrugUse> PatientDrugUses
        {
            get { return _PatientDrugUses; }
            set { _PatientDrugUses.Assign(value); }
        }

        [Association(Name = "Patient_PatientTextLabResult_PatientID", Storage = "_PatientTextLabResults", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientTextLabResult> PatientTextLabResults
        {
            get { return _PatientTextLabResults; }
            set { _PatientTextLabResults.Assign(value); }
        }

        [Association(Name = "Patient_PatientLabResult_PatientID", Storage = "_PatientLabResults", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientLabResult> PatientLabResults
        {
            get { return _PatientLabResults; }
            set { _PatientLabResults.Assign(value); }
        }

        [Association(Name = "Patient_PatientTeleHealth_PatientID", Storage = "_PatientTeleHealths", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientTeleHealth> PatientTeleHealths
        {
            get { return _PatientTeleHealths; }
            set { _PatientTeleHealths.Assign(value); }
        }

        [Association(Name = "Patient_PatientChiefComplaint_PatientID", Storage = "_PatientChiefComplaints", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientChiefComplaint> PatientChiefComplaints
        {
            get { return _PatientChiefComplaints; }
            set { _PatientChiefComplaints.Assign(value); }
        }

        [Association(Name = "Patient_PatientClinicalAssessment_PatientID", Storage = "_PatientClinicalAssessments", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientClinicalAssessment> PatientClinicalAssessments
        {
            get { return _PatientClinicalAssessments; }
            set { _PatientClinicalAssessments.Assign(value); }
        }

        [Association(Name = "Patient_PatientFamilyMember_PatientID", Storage = "_PatientFamilyMembers", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientFamilyMember> PatientFamilyMembers
        {
            get { return _PatientFamilyMembers; }
            set { _PatientFamilyMembers.Assign(value); }
        }

        [Association(Name = "Patient_PatientOrder_PatientID", Storage = "_PatientOrders", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientOrder> PatientOrders
        {
            get { return _PatientOrders; }
            set { _PatientOrders.Assign(value); }
        }

        [Association(Name = "Patient_PatientCarePlan_PatientID", Storage = "_PatientCarePlans", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientCarePlan> PatientCarePlans
        {
            get { return _PatientCarePlans; }
            set { _PatientCarePlans.Assign(value); }
        }

        [Association(Name = "Patient_PatientCarePlanEducation_PatientID", Storage = "_PatientCarePlanEducations", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientCarePlanEducation> PatientCarePlanEducations
        {
            get { return _PatientCarePlanEducations; }
            set { _PatientCarePlanEducations.Assign(value); }
        }

        [Association(Name = "Patient_PatientCarePlanInstruction_PatientID", Storage = "_PatientCarePlanInstructions", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientCarePlanInstruction> PatientCarePlanInstructions
        {
            get { return _PatientCarePlanInstructions; }
            set { _PatientCarePlanInstructions.Assign(value); }
        }

        [Association(Name = "Patient_PatientCarePlanProvider_PatientID", Storage = "_PatientCarePlanProviders", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientCarePlanProvider> PatientCarePlanProviders
        {
            get { return _PatientCarePlanProviders; }
            set { _PatientCarePlanProviders.Assign(value); }
        }

        [Association(Name = "Patient_PatientCarePlanReferral_PatientID", Storage = "_PatientCarePlanReferrals", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientCarePlanReferral> PatientCarePlanReferrals
        {
            get { return _PatientCarePlanReferrals; }
            set { _PatientCarePlanReferrals.Assign(value); }
        }

        [Association(Name = "Patient_PatientHMTemplate_PatientID", Storage = "_PatientHMTemplates", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientHMTemplate> PatientHMTemplates
        {
            get { return _PatientHMTemplates; }
            set { _PatientHMTemplates.Assign(value); }
        }

        [Association(Name = "Patient_PatientHMRecord_PatientID", Storage = "_PatientHMRecords", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientHMRecord> PatientHMRecords
        {
            get { return _PatientHMRecords; }
            set { _PatientHMRecords.Assign(value); }
        }

        [Association(Name = "Patient_PatientNote_PatientID", Storage = "_PatientNotes", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientNote> PatientNotes
        {
            get { return _PatientNotes; }
            set { _PatientNotes.Assign(value); }
        }

        public void Map(Patient target, IGetSequenceNumber dc)
        {
            // Copies this patient's values into target through EntityMapper.Copy; dc is taken to
            // fit IMapEntity<Patient> but is not passed on.
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            // LINQ to SQL looks up a method with this name and a ChangeAction parameter, even a
            // private one, and calls it for each pending insert, update or delete during
            // SubmitChanges. The action is handed to EntityMapper.Stamp along with the entity.
            EntityMapper.Stamp(this, action);
        }

        // The birthday with its hour, where one was given.
        public DateTime? CombinedBirthday { get { return Birthday.HasValue ? Birthday.Value.Date.AddHours(BirthdayHour ?? 0) : (DateTime?)null; } }
        /// <summary>
        /// Address, city and zip come from PersOrg. Each returns null rather than throwing when no
        /// person record is loaded or assigned.
        /// </summary>
        public string GetAddress() { return PersOrg?.AddressLine; }
        public string GetCityName() { return PersOrg?.CityName; }
        /// <summary>
        /// withExt is passed straight to PersOrg.GetZipCode.
        /// </summary>
        public string GetZipCode(bool withExt) { return PersOrg?.GetZipCode(withExt); }
        /// <summary>
        /// Read-only here; it returns whatever PersOrg.Name holds, or null without a person record.
        /// </summary>
        public string Name { get { return PersOrg?.Name; } }
        /// <summary>
        /// Setting Code, FirstName or LastName on a patient with no person record first creates one
        /// with IsPerson true. It is assigned through the PersOrg setter, which copies its ID (0
        /// until saved) into PersOrgID, and later setters reuse that record.
        /// </summary>
        public string Code { get { return PersOrg?.Code; } set { (PersOrg ?? (PersOrg = new PersOrg { IsPerson = true })).Code = value; } }
        public string FirstName { get { return PersOrg?.FirstName; } set { (PersOrg ?? (PersOrg = new PersOrg { IsPerson = true })).FirstName = value; } }
        public string LastName { get { return PersOrg?.LastName; } set { (PersOrg ?? (PersOrg = new PersOrg { IsPerson = true })).LastName = value; } }
        // Keeps the latest encounter start as the patient's last visit.
        public void UpdateLastVisitDate(PatientClinicalEncounter encounter)
        {
            // Only a later start moves LastVisitDate forward. With a stored date, an encounter
            // starting a day earlier leaves it alone and one starting a day later replaces it. A
            // null encounter, or one with no start, changes nothing, and an empty LastVisitDate
            // takes any start.
            if (encounter?.ClinicalEncounterDateFrom != null && (LastVisitDate == null || encounter.ClinicalEncounterDateFrom > LastVisitDate))
            {
                LastVisitDate = encounter.ClinicalEncounterDateFrom;
            }
        }
    }

    [Table(Name = "dbo.Dic_PatientResponsibleParty")]
    public partial class PatientResponsibleParty : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientResponsibleParty>, IPatient
    {
        /// <summary>
        /// The owning patient, kept in step with Patient.PatientResponsibleParties by the setter
        /// below and by the set's handlers in the Patient constructor.
        /// </summary>
        private EntityRef<Patient> _Patient;

        public PatientResponsibleParty()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        /// <summary>
        /// Copied from the patient by the Patient setter; setting PatientID directly does not
        /// change the loaded Patient reference.
        /// </summary>
        [Column] public int PatientID { get; set; }
        [Column] public int TypeID { get; set; }
        [Column] public int? GuarantorID { get; set; }
        [Column] public int? FamilyMemberID { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// DeleteOnNull tells LINQ to SQL to delete this row when its Patient is set to null, which
        /// is also what removing it from the patient's set does.
        /// </summary>
        [Association(Name = "Patient_PatientResponsibleParty_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                // This early return ends the round trip between the two sides. When the patient's
                // set calls back into this setter with the value already in place, nothing more
                // happens.
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                // The reference is cleared before the row leaves the old patient's set. That set's
                // remove handler sets Patient to null, finds null already stored, and returns at
                // once.
                if (previous != null) { _Patient.Entity = null; previous.PatientResponsibleParties.Remove(this); }
                _Patient.Entity = value;
                // Adding to the new patient's set triggers its add handler, which sets Patient to
                // this same value and stops at the early return. PatientID then takes the
                // patient's current ID, which is 0 if it is not yet saved.
                if (value != null) { value.PatientResponsibleParties.Add(this); PatientID = value.ID; }
            }
        }

        public void Map(PatientResponsibleParty target, IGetSequenceNumber dc)
        {
            // Copies through EntityMapper.Copy; dc is unused, as in the other Map methods here.
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            // Runs for each pending change of this row during SubmitChanges, just as on Patient.
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientType")]
    public partial class PatientType : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientType>
    {

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        /// <summary>
        /// Inactive is a plain bool column, so a new type reads false until it is set.
        /// </summary>
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(PatientType target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientCode")]
    public partial class PatientCode : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientCode>
    {

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        /// <summary>
        /// Inactive is a plain bool column here too, false for a new code.
        /// </summary>
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(PatientCode target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientChartAccess")]
    public partial class PatientChartAccess : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientChartAccess>
    {

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        /// <summary>
        /// This class has no association to Patient. PatientID is set directly, and nothing ties
        /// the row to a Patient object.
        /// </summary>
        [Column] public int PatientID { get; set; }
        /// <summary>
        /// A delimited list of user GUIDs, read back with GetUserIDCollection.
        /// </summary>
        [Column] public string RestrictedUserIDs { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(PatientChartAccess target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }

        // Reads the comma separated user IDs; blanks and malformed entries are skipped.
        public static IList<Guid> GetUserIDCollection(string restrictedUserIDs)
        {
            var ids = new List<Guid>();
            // Splits on commas and semicolons and drops empty pieces, and a null argument is
            // treated as empty. For a value holding one valid GUID, a blank and the word none, the
            // result has one entry; repeated GUIDs are each kept, in their original order.
            foreach (var part in (restrictedUserIDs ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Guid id;
                // Each piece is trimmed before TryParse, so spaces around an entry do not make it
                // fail.
                if (Guid.TryParse(part.Trim(), out id)) ids.Add(id);
            }
            // Always a new list, even for a null or empty input.
            return ids;
        }
    }

    [Table(Name = "dbo.Dic_PatientEmergencyAccess")]
    public partial class PatientEmergencyAccess : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientEmergencyAccess>, IPatient
    {
        private EntityRef<Patient> _Patient;

        public PatientEmergencyAccess()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public string Reason { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public DateTime AccessDate { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        [Association(Name = "Patient_PatientEmergencyAccess_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                _Patient.Entity = value;
                // Unlike PatientResponsibleParty, this setter only stores the patient and copies
                // its ID. Patient has no set of emergency access rows to update, and assigning
                // null leaves PatientID unchanged.
                if (value != null) { PatientID = value.ID; }
            }
        }

        public void Map(PatientEmergencyAccess target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientReviews")]
    public partial class PatientReviews : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientReviews>, IPatient
    {
        private EntityRef<Patient> _Patient;

        public PatientReviews()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public string ReviewType { get; set; }
        [Column] public DateTime DateReviewed { get; set; }
        [Column] public string Description { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        [Association(Name = "Patient_PatientReviews_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                _Patient.Entity = value;
                // Same one-sided setter as PatientEmergencyAccess: PatientID follows a non-null
                // patient and is left as it is for null.
                if (value != null) { PatientID = value.ID; }
            }
        }

        public void Map(PatientReviews target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientWarning")]
    public partial class PatientWarning : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientWarning>, IDeletableEntity, IPatient
    {
        private EntityRef<Patient> _Patient;

        public PatientWarning()
        {
            _Patient = default(EntityRef<Patient>);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public string Content { get; set; }
        [Column] public int DisplayID { get; set; }
        [Column] public bool IsReOccuring { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
        /// <summary>
        /// IsDeleted, DeleteDate, DeleteReason and IsWrongChart match the same four columns on
        /// Patient.
        /// </summary>
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
        [Column] public bool IsWrongChart { get; set; }

        [Association(Name = "Patient_PatientWarning_PatientID", Storage = "_Patient", ThisKey = "PatientID", OtherKey = "ID", IsForeignKey = true)]
        public Patient Patient
        {
            get { return _Patient.Entity; }
            set
            {
                Patient previous = _Patient.Entity;
                if (previous == value && _Patient.HasLoadedOrAssignedValue) return;
                _Patient.Entity = value;
                // Patient keeps no set of warnings, so only this side holds the link, and null
                // leaves PatientID as it was.
                if (value != null) { PatientID = value.ID; }
            }
        }

        public void Map(PatientWarning target, IGetSequenceNumber dc)
        {
            // Copies via EntityMapper.Copy with dc unused.
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            // Runs for each pending change of a warning during SubmitChanges and hands the action
            // to EntityMapper.Stamp, like every entity in this file.
            EntityMapper.Stamp(this, action);
        }
    }
}
