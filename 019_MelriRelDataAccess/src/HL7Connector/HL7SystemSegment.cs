// View dbo.HL7SystemSegment: the segments and segment groups the HL7 standard defines for each message type and version.
using System.Data.Linq.Mapping;
using System.Linq;
using HL7Lib;
using MelriRel.DataAccess.Entities;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.HL7SystemSegment")]
    public partial class HL7SystemSegment
    {
        // MessageCode$Version$Code$OrderNumber, e.g. "A01$2.5$PID$3".
        [Column(IsPrimaryKey = true)] public string SegmentID { get; set; }
        [Column] public string ParentSegmentID { get; set; }
        [Column] public string MessageCode { get; set; }
        [Column] public string Version { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Description { get; set; }
        [Column] public int SegmentType { get; set; }
        [Column] public bool IsRepeating { get; set; }
        /// <summary>
        /// OrderNumber is also the last part of SegmentID, as in the example on that key.
        /// </summary>
        [Column] public int OrderNumber { get; set; }

        /// <summary>
        /// The stored int is cast straight to HL7SegmentType. A number with no enum member still
        /// casts without error, and IsSegment is then false for it.
        /// </summary>
        public HL7SegmentType SegmentType_X => (HL7SegmentType)SegmentType;

        public bool IsSegment => SegmentType_X == HL7SegmentType.Segment;
    }
}

namespace MelriRel.DataAccess
{
    public partial interface IDataContextWrapper
    {
        IQueryable<HL7SystemSegment> HL7SystemSegments { get; }
    }

    public partial class DataContextWrapper
    {
        /// <summary>
        /// This property calls GetEntities on each read instead of keeping a query.
        /// </summary>
        public IQueryable<HL7SystemSegment> HL7SystemSegments => GetEntities<HL7SystemSegment>();
    }
}
