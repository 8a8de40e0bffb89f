// A patient's contact data read through the patient (kept on its PersOrg record), and the sex spelled out, as the exchange documents write them.
namespace MelriRel.DataAccess.Entities
{
    public partial class Patient
    {
        public string MiddleName { get { return PersOrg?.MiddleInitial?.ToString(); } set { (PersOrg ?? (PersOrg = new PersOrg { IsPerson = true })).MiddleInitial = string.IsNullOrWhiteSpace(value) ? (char?)null : value.Trim()[0]; } }
        public string HomePhone => PersOrg?.HomePhone;
        public string MobilePhone => PersOrg?.MobilePhone;
        public string OfficePhone => PersOrg?.OfficePhone;
        public string Fax => PersOrg?.Fax;
        public string HomeEmail => PersOrg?.HomeEmail;
        public string AddressLine1 => PersOrg?.AddressLine1 ?? PersOrg?.AddressLine;
        public string AddressLine2 => PersOrg?.AddressLine2;

        // "Male", "Female" or "Unknown" from the stored SexEntity ID.
        public string SexName => Enums.SexEntity.GetName(Sex) ?? Enums.SexEntity.Unknown.Name;
    }
}
