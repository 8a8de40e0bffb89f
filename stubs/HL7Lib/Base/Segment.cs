// Stands in for HL7Lib (not served by any registry): segments and segment collections.
using System.Collections.Generic;
using System.Linq;

namespace HL7Lib.Base
{
    public class Segment
    {
        public string Name { get; }
        public HL7Message Message { get; internal set; }
        public FieldCollection Fields { get; }
        public int GroupID { get; set; }

        internal Segment(string name)
        {
            Name = name;
            Fields = new FieldCollection(this);
        }

        // Every repetition of the field; a field the segment does not have yet is added empty.
        public IList<Field> GetFields(int index)
        {
            int last = Fields.Select(x => x.Index ?? 0).DefaultIfEmpty(0).Max();
            for (int i = last + 1; i <= index; i++)
            {
                Fields.Add(new Field(i));
            }
            return Fields.Where(x => x.Index == index).ToList();
        }

        public Field GetSingleField(int index)
        {
            return GetFields(index).FirstOrDefault();
        }

        // IDs like "PID-3", "PID-3-1" or "PID-3-4-2", read from the first repetition; null when the segment has no such part.
        public Component GetByID(string id)
        {
            var componentID = new ComponentID(id);
            Field field = Fields.FirstOrDefault(x => x.Index == componentID.FieldIndex);
            if (field == null || componentID.ComponentIndex > field.Components.Count)
            {
                return null;
            }
            return componentID.SubComponentIndex == null
                ? field.GetComponent(componentID.ComponentIndex)
                : field.GetComponent(componentID.ComponentIndex, componentID.SubComponentIndex.Value);
        }

        public bool AreValuesEmpty()
        {
            return Fields.Where(x => Name != "MSH" || x.Index > 2)
                .SelectMany(x => x.Components)
                .SelectMany(x => x.SubComponents ?? new List<Component> { x })
                .All(x => string.IsNullOrEmpty(x.Value));
        }
    }

    // A segment the message does not hold, standing where one is defined.
    public class EmptySegment : Segment
    {
        public EmptySegment(string name)
            : base(name)
        {
        }
    }

    public class SegmentCollection : List<Segment>
    {
        public SegmentCollection()
        {
        }

        public SegmentCollection(params Segment[] segments)
            : base(segments)
        {
        }

        public SegmentCollection(IEnumerable<Segment> segments)
            : base(segments)
        {
        }

        // Gives the segments one new group ID, taken from the message's counter.
        public void IncrementGroupID(HL7Message message)
        {
            int groupID = message.NextGroupID();
            foreach (Segment segment in this)
            {
                segment.GroupID = groupID;
            }
        }
    }
}
