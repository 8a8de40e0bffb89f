// A patient's links to providers, physicians, facility, attorney, employer and pharmacies (dbo.Dic_PatientAssociation), and the emergency contact (dbo.Com_SimpleContact).
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.Dic_PatientAssociation")]
    public partial class PatientAssociation : IIDEntity
    {
        /// <summary>
        /// Each EntityRef holds one related row, either loaded on demand or set through the
        /// matching property below; the properties read and write only its Entity.
        /// </summary>
        private EntityRef<Provider> _Provider;
        private EntityRef<ReferringPhysician> _ReferringPhysician;
        /// <summary>
        /// PCP points at the same ReferringPhysician table as _ReferringPhysician but through the
        /// PCPID column, so the two associations are told apart only by ThisKey and their Name.
        /// </summary>
        private EntityRef<ReferringPhysician> _PCP;
        private EntityRef<Facility> _Facility;
        private EntityRef<Attorney> _Attorney;
        private EntityRef<Employer> _Employer;
        private EntityRef<Pharmacy> _Pharmacy;
        private EntityRef<Pharmacy> _SecondPharmacy;

        /// <summary>
        /// Filled in by the database on insert; LINQ to SQL copies the new value back after
        /// SubmitChanges.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int? ProviderID { get; set; }
        [Column] public int? ReferringPhysicianID { get; set; }
        [Column] public int? PCPID { get; set; }
        [Column] public DateTime? LastSeenByPCP { get; set; }
        [Column] public int? FacilityID { get; set; }
        [Column] public int? AttorneyID { get; set; }
        [Column] public int? EmployerID { get; set; }
        [Column] public int? PharmacyID { get; set; }
        [Column] public int? SecondPharmacyID { get; set; }

        [Association(Name = "Provider_PatientAssociation_ProviderID", Storage = "_Provider", ThisKey = "ProviderID", OtherKey = "ID", IsForeignKey = true)]
        public Provider Provider
        {
            get { return _Provider.Entity; }
            // The setter copies the provider's current ID into ProviderID, and clears ProviderID
            // when given null. A provider not yet saved still has ID 0 at this moment, so
            // ProviderID reads 0 right after such an assignment.
            set { _Provider.Entity = value; ProviderID = value?.ID; }
        }

        [Association(Name = "ReferringPhysician_PatientAssociation_ReferringPhysicianID", Storage = "_ReferringPhysician", ThisKey = "ReferringPhysicianID", OtherKey = "ID", IsForeignKey = true)]
        public ReferringPhysician ReferringPhysician
        {
            get { return _ReferringPhysician.Entity; }
            set { _ReferringPhysician.Entity = value; ReferringPhysicianID = value?.ID; }
        }

        // The primary care physician, one of the referring physicians.
        [Association(Name = "ReferringPhysician_PatientAssociation_PCPID", Storage = "_PCP", ThisKey = "PCPID", OtherKey = "ID", IsForeignKey = true)]
        public ReferringPhysician PCP
        {
            get { return _PCP.Entity; }
            // Same pattern as Provider: null clears PCPID, and no check is made against the
            // previous value, so assigning the same physician again still rewrites PCPID.
            set { _PCP.Entity = value; PCPID = value?.ID; }
        }

        [Association(Name = "Facility_PatientAssociation_FacilityID", Storage = "_Facility", ThisKey = "FacilityID", OtherKey = "ID", IsForeignKey = true)]
        public Facility Facility
        {
            get { return _Facility.Entity; }
            set { _Facility.Entity = value; FacilityID = value?.ID; }
        }

        [Association(Name = "Attorney_PatientAssociation_AttorneyID", Storage = "_Attorney", ThisKey = "AttorneyID", OtherKey = "ID", IsForeignKey = true)]
        public Attorney Attorney
        {
            get { return _Attorney.Entity; }
            set { _Attorney.Entity = value; AttorneyID = value?.ID; }
        }

        [Association(Name = "Employer_PatientAssociation_EmployerID", Storage = "_Employer", ThisKey = "EmployerID", OtherKey = "ID", IsForeignKey = true)]
        public Employer Employer
        {
            get { return _Employer.Entity; }
            set { _Employer.Entity = value; EmployerID = value?.ID; }
        }

        [Association(Name = "Pharmacy_PatientAssociation_PharmacyID", Storage = "_Pharmacy", ThisKey = "PharmacyID", OtherKey = "ID", IsForeignKey = true)]
        public Pharmacy Pharmacy
        {
            get { return _Pharmacy.Entity; }
            set { _Pharmacy.Entity = value; PharmacyID = value?.ID; }
        }

        [Association(Name = "Pharmacy_PatientAssociation_SecondPharmacyID", Storage = "_SecondPharmacy", ThisKey = "SecondPharmacyID", OtherKey = "ID", IsForeignKey = true)]
        public Pharmacy SecondPharmacy
        {
            get { return _SecondPharmacy.Entity; }
            // SecondPharmacy is a second association to the Pharmacy table, keyed by
            // SecondPharmacyID, with the same copy-or-clear rule for its ID.
            set { _SecondPharmacy.Entity = value; SecondPharmacyID = value?.ID; }
        }

        // True when nothing is linked, so the row need not be kept.
        public bool IsDefaultValues
        {
            get
            {
                // All nine nullable columns must be null. For example, a row with only
                // LastSeenByPCP set is not default, even though it links to nobody.
                return ProviderID == null && ReferringPhysicianID == null && PCPID == null && LastSeenByPCP == null && FacilityID == null
                    && AttorneyID == null && EmployerID == null && PharmacyID == null && SecondPharmacyID == null;
            }
        }
    }

    // A contact known only by name, phone and notes (a patient's emergency contact).
    [Table(Name = "dbo.Com_SimpleContact")]
    public partial class SimpleContact : IIDEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Phone { get; set; }
        [Column] public string Notes { get; set; }

        public static SimpleContact CreateInstance()
        {
            // A fresh instance has Name, Phone and Notes all null, so its IsDefaultValues is true
            // until one of them gets text.
            return new SimpleContact();
        }

        public bool IsDefaultValues
        {
            // Whitespace counts as empty: a Name of three spaces, with Phone and Notes null, still
            // reports default values.
            get { return string.IsNullOrWhiteSpace(Name) && string.IsNullOrWhiteSpace(Phone) && string.IsNullOrWhiteSpace(Notes); }
        }
    }

    // A provider's identifiers and licences (dbo.Dic_ProviderLicense).
    [Table(Name = "dbo.Dic_ProviderLicense")]
    public partial class ProviderLicense : IIDEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string UPIN { get; set; }
        [Column] public string NPI { get; set; }
        [Column] public string GroupNPI { get; set; }
        [Column] public string DEANumber { get; set; }
        [Column] public string SSN { get; set; }
        /// <summary>
        /// SignatureOnFile is a plain bool column, so a new license reads false until it is set.
        /// </summary>
        [Column] public bool SignatureOnFile { get; set; }
        [Column] public string StateLicense1 { get; set; }
        [Column] public string StateLicense2 { get; set; }
        [Column] public string Other1 { get; set; }
    }

    // The kind of record a PersOrg row holds (PersOrg.TypeID).
    public enum PersOrgType
    {
        /// <summary>
        /// Each member carries an explicit number matching stored TypeID values. Reordering the
        /// members keeps those numbers, but changing a number would make existing rows read as a
        /// different type.
        /// </summary>
        Attorney = 1,
        Employer = 2,
        Facility = 3,
        Patient = 4,
        Provider = 5,
        ReferringPhysician = 6,
        Location = 7,
        Business = 8
    }
}
