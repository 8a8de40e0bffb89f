// Which field of each Lytec person/organisation type feeds which PersOrg property.
using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.DataAccess.LytecEntities
{
    /// <summary>
    /// Gives, for one Lytec record type, the FieldID that each shared person/organisation property
    /// is read from. Code that fills names, addresses, phones and e-mails can then use one set of
    /// properties for any type. The implementations hold no state: each property returns a static
    /// FieldID object.
    /// </summary>
    public interface IPersOrgColumn
    {
        FieldID Code { get; }
        FieldID FirstName { get; }
        FieldID LastName { get; }
        FieldID MiddleInitial { get; }
        FieldID FullTitle { get; }
        FieldID AddressLine1 { get; }
        FieldID AddressLine2 { get; }
        FieldID City { get; }
        FieldID State { get; }
        FieldID ZipCode { get; }
        FieldID ZipCodeExt { get; }
        FieldID HomePhone { get; }
        FieldID OfficePhone { get; }
        FieldID OfficePhoneExt { get; }
        FieldID Fax { get; }
        FieldID MobilePhone { get; }
        FieldID PagerPhone { get; }
        FieldID OtherPhone { get; }
        FieldID HomeEmail { get; }
        FieldID WorkEmail { get; }
        FieldID Inactive { get; }
    }

    // A column set read from one of LytecFieldIDSets' arrays (same order as LytecPersOrgFieldIDs.Create).
    public abstract class LytecPersOrgColumn : IPersOrgColumn
    {
        /// <summary>
        /// The field array of one type from LytecFieldIDSets, held by reference, so this object and
        /// LytecFieldIDSets share one array; index i holds the field numbered i + 1 in
        /// LytecPersOrgFieldIDs.Create.
        /// </summary>
        private readonly FieldID[] _f;

        /// <summary>
        /// The array must have at least 21 entries in Create's order. Nothing is checked here, so a
        /// short array fails only when a property past its end is read, with
        /// IndexOutOfRangeException.
        /// </summary>
        protected LytecPersOrgColumn(FieldID[] fields)
        {
            _f = fields;
        }

        /// <summary>
        /// Index 0 is field number 1, so for attorneys (group 103) Code has ID 103 * 1000 + 1 =
        /// 103001.
        /// </summary>
        public virtual FieldID Code => _f[0];
        public virtual FieldID FirstName => _f[1];
        public virtual FieldID LastName => _f[2];
        public virtual FieldID MiddleInitial => _f[3];
        public virtual FieldID FullTitle => _f[4];
        public virtual FieldID AddressLine1 => _f[5];
        public virtual FieldID AddressLine2 => _f[6];
        public virtual FieldID City => _f[7];
        public virtual FieldID State => _f[8];
        public virtual FieldID ZipCode => _f[9];
        public virtual FieldID ZipCodeExt => _f[10];
        public virtual FieldID HomePhone => _f[11];
        public virtual FieldID OfficePhone => _f[12];
        public virtual FieldID OfficePhoneExt => _f[13];
        public virtual FieldID Fax => _f[14];
        public virtual FieldID MobilePhone => _f[15];
        public virtual FieldID PagerPhone => _f[16];
        public virtual FieldID OtherPhone => _f[17];
        public virtual FieldID HomeEmail => _f[18];
        public virtual FieldID WorkEmail => _f[19];
        /// <summary>
        /// The last of the 21 entries, field number 21, e.g. ID 103021 for attorneys.
        /// </summary>
        public virtual FieldID Inactive => _f[20];
    }

    /// <summary>
    /// Each of these six classes only picks one array from LytecFieldIDSets; the private
    /// constructor makes Instance the only object of its class.
    /// </summary>
    public class LytecAttorneyColumn : LytecPersOrgColumn
    {
        public static readonly LytecAttorneyColumn Instance = new LytecAttorneyColumn();
        private LytecAttorneyColumn() : base(LytecFieldIDSets.Attorney) { }
    }

    public class LytecEmployerColumn : LytecPersOrgColumn
    {
        public static readonly LytecEmployerColumn Instance = new LytecEmployerColumn();
        private LytecEmployerColumn() : base(LytecFieldIDSets.Employer) { }
    }

    public class LytecFacilityColumn : LytecPersOrgColumn
    {
        public static readonly LytecFacilityColumn Instance = new LytecFacilityColumn();
        private LytecFacilityColumn() : base(LytecFieldIDSets.Facility) { }
    }

    public class LytecInsuranceCompanyColumn : LytecPersOrgColumn
    {
        public static readonly LytecInsuranceCompanyColumn Instance = new LytecInsuranceCompanyColumn();
        private LytecInsuranceCompanyColumn() : base(LytecFieldIDSets.InsuranceCompany) { }
    }

    public class LytecLocationColumn : LytecPersOrgColumn
    {
        public static readonly LytecLocationColumn Instance = new LytecLocationColumn();
        private LytecLocationColumn() : base(LytecFieldIDSets.Location) { }
    }

    public class ReferringPhysicianColumn : LytecPersOrgColumn
    {
        public static readonly ReferringPhysicianColumn Instance = new ReferringPhysicianColumn();
        private ReferringPhysicianColumn() : base(LytecFieldIDSets.ReferringPhysician) { }
    }

    /// <summary>
    /// Providers are not built from a LytecFieldIDSets array but point at ProviderFieldID fields;
    /// ZipCodeExt, State and Inactive are among the ones declared for the Lytec sync.
    /// </summary>
    public class LytecProviderColumn : IPersOrgColumn
    {
        /// <summary>
        /// The class has no private constructor, but it holds no state, so any instance answers the
        /// same as Instance.
        /// </summary>
        public static readonly LytecProviderColumn Instance = new LytecProviderColumn();
        public FieldID Code => ProviderFieldID.Code;
        public FieldID FirstName => ProviderFieldID.FirstName;
        public FieldID LastName => ProviderFieldID.LastName;
        public FieldID MiddleInitial => ProviderFieldID.MiddleInitial;
        public FieldID FullTitle => ProviderFieldID.FullTitle;
        public FieldID AddressLine1 => ProviderFieldID.AddressLine1;
        public FieldID AddressLine2 => ProviderFieldID.AddressLine2;
        /// <summary>
        /// Maps to CityName, the one property whose ProviderFieldID name differs from the
        /// interface's.
        /// </summary>
        public FieldID City => ProviderFieldID.CityName;
        public FieldID State => ProviderFieldID.State;
        public FieldID ZipCode => ProviderFieldID.ZipCode;
        public FieldID ZipCodeExt => ProviderFieldID.ZipCodeExt;
        public FieldID HomePhone => ProviderFieldID.HomePhone;
        public FieldID OfficePhone => ProviderFieldID.OfficePhone;
        public FieldID OfficePhoneExt => ProviderFieldID.OfficePhoneExt;
        public FieldID Fax => ProviderFieldID.Fax;
        public FieldID MobilePhone => ProviderFieldID.MobilePhone;
        public FieldID PagerPhone => ProviderFieldID.PagerPhone;
        public FieldID OtherPhone => ProviderFieldID.OtherPhone;
        public FieldID HomeEmail => ProviderFieldID.HomeEmail;
        public FieldID WorkEmail => ProviderFieldID.WorkEmail;
        public FieldID Inactive => ProviderFieldID.Inactive;
    }

    /// <summary>
    /// Patients map to PatientFieldID fields, including the Lytec ones numbered from 1201, for all
    /// but one property.
    /// </summary>
    public class LytecPatientCoumn : IPersOrgColumn
    {
        public static readonly LytecPatientCoumn Instance = new LytecPatientCoumn();
        /// <summary>
        /// The one property taken from ExcelPatientFieldID; every other property here returns a
        /// PatientFieldID.
        /// </summary>
        public FieldID Code => ExcelPatientFieldID.Code;
        public FieldID FirstName => PatientFieldID.FirstName;
        public FieldID LastName => PatientFieldID.LastName;
        public FieldID MiddleInitial => PatientFieldID.MiddleInitial;
        public FieldID FullTitle => PatientFieldID.FullTitle;
        public FieldID AddressLine1 => PatientFieldID.AddressLine1;
        public FieldID AddressLine2 => PatientFieldID.AddressLine2;
        public FieldID City => PatientFieldID.City;
        public FieldID State => PatientFieldID.State;
        public FieldID ZipCode => PatientFieldID.ZipCode;
        public FieldID ZipCodeExt => PatientFieldID.ZipCodeExt;
        public FieldID HomePhone => PatientFieldID.HomePhone;
        public FieldID OfficePhone => PatientFieldID.OfficePhone;
        public FieldID OfficePhoneExt => PatientFieldID.OfficePhoneExt;
        public FieldID Fax => PatientFieldID.Fax;
        public FieldID MobilePhone => PatientFieldID.MobilePhone;
        public FieldID PagerPhone => PatientFieldID.PagerPhone;
        public FieldID OtherPhone => PatientFieldID.OtherPhone;
        public FieldID HomeEmail => PatientFieldID.HomeEmail;
        public FieldID WorkEmail => PatientFieldID.WorkEmail;
        public FieldID Inactive => PatientFieldID.Inactive;
    }
}
