// A patient's contact data read through the patient (kept on its PersOrg record), and the sex spelled out, as the exchange documents write them.
namespace MelriRel.DataAccess.Entities
{
    public partial class Patient
    {
        public string MiddleName { get { return PersOrg?.MiddleInitial?.ToString(); } set { (PersOrg ?? (PersOrg = new PersOrg { IsPerson = true })).MiddleInitial = string.IsNullOrWhiteSpace(value) ? (char?)null : value.Trim()[0]; } }
        public string HomePhone { get { return PersOrg?.HomePhone; } set { Po.HomePhone = value; } }
        public string MobilePhone { get { return PersOrg?.MobilePhone; } set { Po.MobilePhone = value; } }
        public string OfficePhone { get { return PersOrg?.OfficePhone; } set { Po.OfficePhone = value; } }
        public string PagerPhone { get { return PersOrg?.PagerPhone; } set { Po.PagerPhone = value; } }
        public string OtherPhone { get { return PersOrg?.OtherPhone; } set { Po.OtherPhone = value; } }
        public string Fax { get { return PersOrg?.Fax; } set { Po.Fax = value; } }
        public string HomeEmail { get { return PersOrg?.HomeEmail; } set { Po.HomeEmail = value; } }
        public string WorkEmail { get { return PersOrg?.WorkEmail; } set { Po.WorkEmail = value; } }
        // The patient list reads AddressLine, the views AddressLine1: a new first line goes to both.
        public string AddressLine1 { get { return PersOrg?.AddressLine1 ?? PersOrg?.AddressLine; } set { Po.AddressLine1 = Po.AddressLine = value; } }
        public string AddressLine2 { get { return PersOrg?.AddressLine2; } set { Po.AddressLine2 = value; } }
        public string City { get { return PersOrg?.CityName; } set { Po.CityName = value; } }
        public string ZipCode { get { return PersOrg?.ZipCode; } set { Po.ZipCode = value; } }
        public string MaidenName { get { return PersOrg?.MaidenName; } set { Po.MaidenName = value; } }

        private PersOrg Po => PersOrg ?? (PersOrg = new PersOrg { IsPerson = true });

        // "Male", "Female" or "Unknown" from the stored SexEntity ID.
        public string SexName => Enums.SexEntity.GetName(Sex) ?? Enums.SexEntity.Unknown.Name;
    }
}
