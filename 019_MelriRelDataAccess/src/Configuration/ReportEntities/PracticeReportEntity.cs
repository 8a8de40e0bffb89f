// The practice's name, address and phones as printed report headers show them.
using System.Linq;
using WinApp.Objects;

namespace MelriRel.DataAccess.ReportEntities
{
    public class PracticeReportEntity
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string TaxID { get; set; }

        // Empty fields when the database has no practice row yet.
        public static PracticeReportEntity CreateInstance(IDataContextWrapper dc)
        {
            // Ordering by ID picks the lowest-ID practice, so the header stays the same however
            // many practice rows exist; null when there are none.
            var practice = dc.Practices.OrderBy(x => x.ID).FirstOrDefault();
            // With no practice, persOrg is null and every field below becomes null, except State,
            // which gets whatever US_State.GetStateName returns for a null ID.
            var persOrg = practice?.PersOrg;
            return new PracticeReportEntity
            {
                Name = practice?.Name,
                TaxID = practice?.TaxID,
                Address = persOrg?.AddressLine,
                City = persOrg?.CityName,
                State = US_State.GetStateName(persOrg?.StateID),
                ZipCode = persOrg?.ZipCode,
                Phone = persOrg?.GetOfficePhone(),
                Fax = persOrg?.GetFax()
            };
        }
    }
}
