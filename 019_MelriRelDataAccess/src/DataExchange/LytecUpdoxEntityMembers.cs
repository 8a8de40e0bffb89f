// What the Lytec sync and the Updox portal read and write on the practice entities: names, contracts, associations, licences, pharmacies.
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using MelriRel.DataAccess.Enums;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    public partial class PersOrg
    {
        // The name as it is shown and matched (e.g. "Smith, John MD" or a company name).
        [Column] public string FullTitle { get; set; }
    }

    public partial class Patient
    {
        /// <summary>
        /// LINQ to SQL reference holders behind the association properties below; the setters keep
        /// each one in step with its ID column.
        /// </summary>
        private EntityRef<PatientAssociation> _PatientAssociation;
        private EntityRef<SimpleContact> _PrimaryEmergencyContact;
        private EntityRef<InsuranceContract> _PrimaryInsuranceContract;
        private EntityRef<InsuranceContract> _SecondaryInsuranceContract;
        private EntityRef<InsuranceContract> _TertiaryInsuranceContract;
        private EntityRef<Location> _Location;

        /// <summary>
        /// Nullable foreign keys: null means the patient has no association or no primary emergency
        /// contact.
        /// </summary>
        [Column] public int? PatientAssociationID { get; set; }
        [Column] public int? PrimaryEmergencyContactID { get; set; }

        /// <summary>
        /// The attribute maps the reference onto PatientAssociationID and the target's ID; the
        /// setter stores the entity and copies its ID, so assigning null clears the key as well.
        /// </summary>
        [Association(Name = "PatientAssociation_Patient_PatientAssociationID", Storage = "_PatientAssociation", ThisKey = "PatientAssociationID", OtherKey = "ID", IsForeignKey = true)]
        public PatientAssociation PatientAssociation
        {
            get { return _PatientAssociation.Entity; }
            set { _PatientAssociation.Entity = value; PatientAssociationID = value?.ID; }
        }

        [Association(Name = "SimpleContact_Patient_PrimaryEmergencyContactID", Storage = "_PrimaryEmergencyContact", ThisKey = "PrimaryEmergencyContactID", OtherKey = "ID", IsForeignKey = true)]
        public SimpleContact PrimaryEmergencyContact
        {
            get { return _PrimaryEmergencyContact.Entity; }
            set { _PrimaryEmergencyContact.Entity = value; PrimaryEmergencyContactID = value?.ID; }
        }

        /// <summary>
        /// The three insurance slots map onto separate key columns in the same way, so each slot
        /// may hold a different contract or none at all.
        /// </summary>
        [Association(Name = "InsuranceContract_Patient_PrimaryInsuranceContractID", Storage = "_PrimaryInsuranceContract", ThisKey = "PrimaryInsuranceContractID", OtherKey = "ID", IsForeignKey = true)]
        public InsuranceContract PrimaryInsuranceContract
        {
            get { return _PrimaryInsuranceContract.Entity; }
            set { _PrimaryInsuranceContract.Entity = value; PrimaryInsuranceContractID = value?.ID; }
        }

        [Association(Name = "InsuranceContract_Patient_SecondaryInsuranceContractID", Storage = "_SecondaryInsuranceContract", ThisKey = "SecondaryInsuranceContractID", OtherKey = "ID", IsForeignKey = true)]
        public InsuranceContract SecondaryInsuranceContract
        {
            get { return _SecondaryInsuranceContract.Entity; }
            set { _SecondaryInsuranceContract.Entity = value; SecondaryInsuranceContractID = value?.ID; }
        }

        [Association(Name = "InsuranceContract_Patient_TertiaryInsuranceContractID", Storage = "_TertiaryInsuranceContract", ThisKey = "TertiaryInsuranceContractID", OtherKey = "ID", IsForeignKey = true)]
        public InsuranceContract TertiaryInsuranceContract
        {
            get { return _TertiaryInsuranceContract.Entity; }
            set { _TertiaryInsuranceContract.Entity = value; TertiaryInsuranceContractID = value?.ID; }
        }

        [Association(Name = "Location_Patient_LocationID", Storage = "_Location", ThisKey = "LocationID", OtherKey = "ID", IsForeignKey = true)]
        public Location Location
        {
            get { return _Location.Entity; }
            set { _Location.Entity = value; LocationID = value?.ID; }
        }

        // The marital status by name ("Married", ...), null when none is set.
        public string MaritalStatus => MaritalStatusEntity.GetName(MaritalStatusID);
    }

    public partial class InsuranceContract
    {
        private EntityRef<InsuranceCompany> _InsuranceCompany;

        [Column] public string ContractNumber { get; set; }
        [Column] public string GroupName { get; set; }
        [Column] public bool AcceptAssignment { get; set; }
        // The insured's relationship to the patient (RelationshipEntity).
        [Column] public int? RelationshipID { get; set; }
        /// <summary>
        /// Null when no co-pay is recorded, unlike AcceptAssignment, which is always true or false.
        /// </summary>
        [Column] public decimal? Co_Pay { get; set; }

        [Association(Name = "InsuranceCompany_InsuranceContract_InsuranceCompanyID", Storage = "_InsuranceCompany", ThisKey = "InsuranceCompanyID", OtherKey = "ID", IsForeignKey = true)]
        public InsuranceCompany InsuranceCompany
        {
            get { return _InsuranceCompany.Entity; }
            set { _InsuranceCompany.Entity = value; InsuranceCompanyID = value?.ID; }
        }
    }

    public partial class InsuranceCompany
    {
        private EntityRef<PersOrg> _PersOrg;

        /// <summary>
        /// The insurer's name and address come from this PersOrg; a null key leaves the company
        /// without one.
        /// </summary>
        [Column] public int? PersOrgID { get; set; }

        [Association(Name = "PersOrg_InsuranceCompany_PersOrgID", Storage = "_PersOrg", ThisKey = "PersOrgID", OtherKey = "ID", IsForeignKey = true)]
        public PersOrg PersOrg
        {
            get { return _PersOrg.Entity; }
            set { _PersOrg.Entity = value; PersOrgID = value?.ID; }
        }
    }

    public partial class Pharmacy
    {
        private EntityRef<PersOrg> _PersOrg;

        [Column] public int? PersOrgID { get; set; }
        [Column] public string MainStorePhone { get; set; }

        [Association(Name = "PersOrg_Pharmacy_PersOrgID", Storage = "_PersOrg", ThisKey = "PersOrgID", OtherKey = "ID", IsForeignKey = true)]
        public PersOrg PersOrg
        {
            get { return _PersOrg.Entity; }
            set { _PersOrg.Entity = value; PersOrgID = value?.ID; }
        }

        /// <summary>
        /// A pharmacy with no PersOrg passes a null state ID on to US_State.GetStateName.
        /// </summary>
        public string GetStateName() => US_State.GetStateName(PersOrg?.StateID);

        /// <summary>
        /// Null when there is no PersOrg; otherwise the PersOrg formats the zip, with or without
        /// the extension.
        /// </summary>
        public string GetZipCode(bool withExt) => PersOrg?.GetZipCode(withExt);
    }

    public partial class Provider
    {
        private EntityRef<ProviderLicense> _ProviderLicense;
        private EntityRef<Location> _Location;

        [Column] public int? ProviderLicenseID { get; set; }
        /// <summary>
        /// Not nullable: every provider carries a type ID, 0 if it was never set.
        /// </summary>
        [Column] public int ProviderTypeID { get; set; }
        [Column] public int? LocationID { get; set; }

        [Association(Name = "ProviderLicense_Provider_ProviderLicenseID", Storage = "_ProviderLicense", ThisKey = "ProviderLicenseID", OtherKey = "ID", IsForeignKey = true)]
        public ProviderLicense ProviderLicense
        {
            get { return _ProviderLicense.Entity; }
            set { _ProviderLicense.Entity = value; ProviderLicenseID = value?.ID; }
        }

        [Association(Name = "Location_Provider_LocationID", Storage = "_Location", ThisKey = "LocationID", OtherKey = "ID", IsForeignKey = true)]
        public Location Location
        {
            get { return _Location.Entity; }
            set { _Location.Entity = value; LocationID = value?.ID; }
        }
    }

    public partial class DiagnosisCode
    {
        // The ICD-9 code under the name the Lytec sync maps it by.
        public string ICDCode { get { return ICD9Code; } set { ICD9Code = value; } }

        [Column] public string ICD10Description { get; set; }
    }

    public partial class PatientCode
    {
        [Column] public string Description { get; set; }
    }

    public partial class PatientType
    {
        [Column] public string Description { get; set; }
    }

    public partial class PatientCarePlan
    {
        // The plan's treatments, one per line.
        public string GetTreamtPlans()
        {
            // Treatments stay in collection order; null, empty or whitespace entries are dropped,
            // and a plan with none gives an empty string.
            return string.Join(Environment.NewLine, PatientCarePlanTreatments.Select(x => x.Treatment).Where(x => !string.IsNullOrWhiteSpace(x)));
        }
    }

    public static class LocationExtensions
    {
        // The location's address on one line ("1 Main St, Suite 2, Springfield, IL 62701"), null without a location.
        public static string GetAddress(this Location location)
        {
            if (location == null)
            {
                return null;
            }
            // The linked PersOrg takes precedence: when it exists, the location's own address
            // columns are ignored, even if the PersOrg's are blank.
            var p = location.PersOrg;
            var parts = p != null
                ? new[] { p.AddressLine1 ?? p.AddressLine, p.AddressLine2, p.CityName, (US_State.GetStateCode(p.StateID) + " " + p.ZipCode).Trim() }
                : new[] { location.Address1, location.Address2, location.City, ((location.State ?? "") + " " + location.ZipCode).Trim() };
            return string.Join(", ", parts.Where(x => !string.IsNullOrWhiteSpace(x)));
        }
    }
}
