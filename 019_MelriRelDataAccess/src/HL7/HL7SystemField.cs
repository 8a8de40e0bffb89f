// Tables dbo.HL7SystemField and dbo.HL7SystemDataType: the HL7 standard's segment fields and their data-type components.
using System.Data.Linq.Mapping;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.HL7SystemField")]
    public partial class HL7SystemField
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public string SegmentCode { get; set; }

        [Column]
        public int Sequence { get; set; }

        [Column]
        public string Description { get; set; }

        // The data type (e.g. XPN) whose components the field has.
        [Column]
        public string DataType { get; set; }
    }

    [Table(Name = "dbo.HL7SystemDataType")]
    public partial class HL7SystemDataType
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        // The data type this row is a component of.
        [Column]
        public string DataType { get; set; }

        [Column]
        public int Sequence { get; set; }

        [Column]
        public string Description { get; set; }
    }
}
