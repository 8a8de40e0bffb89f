// Table dbo.Com_Valueset: codes of the quality measure value sets (CQM), used to build QRDA reports.
using System.Data.Linq.Mapping;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.Com_Valueset")]
    public partial class Valueset
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        /// <summary>
        /// Nullable; ValuesetDAO.GetCQMs returns each distinct value, including null when some row
        /// has none.
        /// </summary>
        [Column]
        public int? CQM { get; set; }

        [Column]
        public string MeasureTitle { get; set; }

        /// <summary>
        /// ValuesetDAO matches this column by prefix, not equality.
        /// </summary>
        [Column]
        public string QualityDataElement { get; set; }

        [Column]
        public string ValueSetOID { get; set; }

        /// <summary>
        /// Matched exactly, against a concept or a CPT code.
        /// </summary>
        [Column]
        public string Code { get; set; }

        [Column]
        public string Description { get; set; }

        /// <summary>
        /// Holds names in the form GetCodeSystemName returns, for example "SNOMEDCT".
        /// </summary>
        [Column]
        public string CodeSystem { get; set; }

        /// <summary>
        /// ValuesetDAO.GetCodeSystemOID reads the first one it finds for a code system.
        /// </summary>
        [Column]
        public string CodeSystemOID { get; set; }
    }
}

namespace MelriRel.DataAccess
{
    using System.Linq;
    using MelriRel.DataAccess.Entities;

    public partial interface IDataContextWrapper
    {
        IQueryable<Valueset> Valuesets { get; }
    }

    public partial class DataContextWrapper
    {
        public IQueryable<Valueset> Valuesets => GetEntities<Valueset>();
    }
}
