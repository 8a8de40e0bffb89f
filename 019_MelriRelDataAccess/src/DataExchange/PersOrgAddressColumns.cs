// The address lines, maiden name and previous address of a person, which the C-CDA and Lytec exchange read and write.
using System.Data.Linq.Mapping;

namespace MelriRel.DataAccess.Entities
{
    public partial class PersOrg
    {
        [Column] public string AddressLine1 { get; set; }
        [Column] public string AddressLine2 { get; set; }
        [Column] public string MaidenName { get; set; }
        [Column] public string PreviousMiddleName { get; set; }
        [Column] public string PreviousAddress1 { get; set; }
        [Column] public string PreviousAddress2 { get; set; }
        [Column] public string PreviousCityName { get; set; }
        [Column] public int? PreviousStateID { get; set; }
        [Column] public string PreviousZipCode { get; set; }
        [Column] public string PreviousZipCodeExt { get; set; }
    }
}
