// Table dbo.HL7ConnectionSegment: a segment of a connection's message layout, optionally nested under a parent segment.
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.HL7ConnectionSegment")]
    public partial class HL7ConnectionSegment
    {
        /// <summary>
        /// These are the Storage fields named in the Association attributes. LINQ to SQL reads and
        /// fills them directly, bypassing the property setters.
        /// </summary>
        private EntityRef<HL7Connection> _Connection;
        private EntityRef<HL7ConnectionSegment> _ParentSegment;
        private EntitySet<HL7SegmentSequenceMapping> _SequenceMappings;

        public HL7ConnectionSegment()
        {
            // Mappings added here get Segment set to this segment; removed ones get null.
            _SequenceMappings = new EntitySet<HL7SegmentSequenceMapping>(x => x.Segment = this, x => x.Segment = null);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public int ConnectionID { get; set; }

        [Column]
        public int? ParentSegmentID { get; set; }

        /// <summary>
        /// DeleteOnNull means that setting Connection to null, including through
        /// HL7Connection.Segments.Remove, deletes this segment on submit instead of orphaning it.
        /// </summary>
        [Association(Name = "HL7Connection_HL7ConnectionSegment", Storage = "_Connection", ThisKey = "ConnectionID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public HL7Connection Connection
        {
            get { return _Connection.Entity; }
            set
            {
                HL7Connection previous = _Connection.Entity;
                // This early return ends the back-and-forth with HL7Connection's add callback,
                // which assigns Connection again when the segment joins Segments. The
                // HasLoadedOrAssignedValue test lets the very first assignment through even when
                // both values are null.
                if (previous == value && _Connection.HasLoadedOrAssignedValue)
                {
                    return;
                }
                if (previous != null)
                {
                    // Cleared first so that Remove's callback, which sets Connection to null,
                    // finds previous already null and returns at the check above.
                    _Connection.Entity = null;
                    previous.Segments.Remove(this);
                }
                _Connection.Entity = value;
                if (value != null)
                {
                    // The add callback sets Connection to value again, which now returns early
                    // because the reference already matches.
                    value.Segments.Add(this);
                    // For an unsaved connection this is 0; the ID is set only after insert.
                    ConnectionID = value.ID;
                }
                else
                {
                    // ConnectionID is not nullable, so detaching leaves 0 rather than null.
                    ConnectionID = default(int);
                }
            }
        }

        [Association(Name = "HL7ConnectionSegment_HL7ConnectionSegment", Storage = "_ParentSegment", ThisKey = "ParentSegmentID", OtherKey = "ID", IsForeignKey = true)]
        public HL7ConnectionSegment ParentSegment
        {
            get { return _ParentSegment.Entity; }
            set
            {
                _ParentSegment.Entity = value;
                // Gives null for no parent, or 0 when the parent segment has not been saved yet.
                // There is no child set on the parent to keep in step.
                ParentSegmentID = value?.ID;
            }
        }

        [Association(Name = "HL7ConnectionSegment_HL7SegmentSequenceMapping", Storage = "_SequenceMappings", ThisKey = "ID", OtherKey = "SegmentID")]
        public EntitySet<HL7SegmentSequenceMapping> SequenceMappings
        {
            get { return _SequenceMappings; }
            // Assign replaces the contents, running the add and remove callbacks set up in the
            // constructor.
            set { _SequenceMappings.Assign(value); }
        }
    }
}
