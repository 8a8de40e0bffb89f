// Table dbo.HL7SegmentSequenceMapping: binds a field (sequence) of a connection segment to an internal field.
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.HL7SegmentSequenceMapping")]
    public partial class HL7SegmentSequenceMapping
    {
        private EntityRef<HL7ConnectionSegment> _Segment;
        private EntitySet<HL7SequenceMappingCrossReference> _CrossReferences;

        public HL7SegmentSequenceMapping()
        {
            // The callbacks keep both ends in step: adding a cross reference to the set points its
            // SequenceMapping at this mapping, and removing it sets that to null.
            _CrossReferences = new EntitySet<HL7SequenceMappingCrossReference>(x => x.SequenceMapping = this, x => x.SequenceMapping = null);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public int SegmentID { get; set; }

        // The internal field's ID as text ("120", or "120_7" for a nested field).
        [Column]
        public string InternalFieldID { get; set; }

        /// <summary>
        /// With DeleteOnNull, setting Segment to null makes LINQ to SQL delete this mapping on
        /// submit.
        /// </summary>
        [Association(Name = "HL7ConnectionSegment_HL7SegmentSequenceMapping", Storage = "_Segment", ThisKey = "SegmentID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public HL7ConnectionSegment Segment
        {
            get { return _Segment.Entity; }
            set
            {
                HL7ConnectionSegment previous = _Segment.Entity;
                // The HasLoadedOrAssignedValue test lets a first assignment through even when it
                // equals the still unloaded value.
                if (previous == value && _Segment.HasLoadedOrAssignedValue)
                {
                    return;
                }
                if (previous != null)
                {
                    // Cleared before Remove, so any re-entry of this setter from the segment's set
                    // sees previous and value both null with a value assigned and returns at once.
                    _Segment.Entity = null;
                    previous.SequenceMappings.Remove(this);
                }
                _Segment.Entity = value;
                if (value != null)
                {
                    value.SequenceMappings.Add(this);
                    SegmentID = value.ID;
                }
                else
                {
                    // Zeroing the foreign key matches the detached state that DeleteOnNull
                    // deletes.
                    SegmentID = default(int);
                }
            }
        }

        [Association(Name = "HL7SegmentSequenceMapping_HL7SequenceMappingCrossReference", Storage = "_CrossReferences", ThisKey = "ID", OtherKey = "SequenceMappingID")]
        public EntitySet<HL7SequenceMappingCrossReference> CrossReferences
        {
            get { return _CrossReferences; }
            // Assign replaces the contents, so the callbacks above fire for each row added or
            // removed.
            set { _CrossReferences.Assign(value); }
        }
    }
}
