// Table dbo.HL7SequenceMappingCrossReference: value translation rows of a sequence mapping.
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.HL7SequenceMappingCrossReference")]
    public partial class HL7SequenceMappingCrossReference
    {
        private EntityRef<HL7SegmentSequenceMapping> _SequenceMapping;

        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public int SequenceMappingID { get; set; }

        /// <summary>
        /// DeleteOnNull: detaching a cross reference from its mapping deletes it on submit.
        /// </summary>
        [Association(Name = "HL7SegmentSequenceMapping_HL7SequenceMappingCrossReference", Storage = "_SequenceMapping", ThisKey = "SequenceMappingID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public HL7SegmentSequenceMapping SequenceMapping
        {
            get { return _SequenceMapping.Entity; }
            set
            {
                HL7SegmentSequenceMapping previous = _SequenceMapping.Entity;
                // Returns early when nothing changes, except on the first assignment.
                if (previous == value && _SequenceMapping.HasLoadedOrAssignedValue)
                {
                    return;
                }
                if (previous != null)
                {
                    // Cleared before Remove: the remove callback of CrossReferences sets
                    // SequenceMapping to null and re-enters this setter. The setter then finds
                    // previous and value both null with a value assigned and returns.
                    _SequenceMapping.Entity = null;
                    previous.CrossReferences.Remove(this);
                }
                _SequenceMapping.Entity = value;
                if (value != null)
                {
                    // Adding fires the add callback, which sets SequenceMapping to value again;
                    // the early return stops the loop because the reference is already stored.
                    value.CrossReferences.Add(this);
                    SequenceMappingID = value.ID;
                }
                else
                {
                    SequenceMappingID = default(int);
                }
            }
        }
    }
}
