// Table dbo.Gui_CCCustomTabField: the custom field (data type) a chief-complaint template uses for each HPI.
using System.Data.Linq.Mapping;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.Gui_CCCustomTabField")]
    public partial class CCCustomTabField : IIDEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int ChiefComplaintID { get; set; }
        [Column] public int HPIID { get; set; }
        [Column] public int DataTypeID { get; set; }
        [Column] public int SortNumber { get; set; }
    }
}
