// Table dbo.HL7ActiveComputer: the computer whose HL7 connector currently serves the practice.
using System;
using System.Data.Linq.Mapping;

namespace MelriRel.DataAccess
{
    [Table(Name = "dbo.HL7ActiveComputer")]
    public partial class HL7ActiveComputer
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public string ComputerName { get; set; }

        [Column]
        public string HL7ConnectorVersion { get; set; }

        [Column]
        public DateTime ModifiedDate { get; set; }
    }
}
