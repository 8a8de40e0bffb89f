// What the HL7 standard trees hand on when the user double-clicks a segment or a field.
using System;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess.Entities;

namespace MelriRel.HL7Connector.Forms
{
    public class HL7SystemSegmentTreeListEventArgs : EventArgs
    {
        public HL7SystemSegmentTreeListEventArgs(HL7SystemSegment segment)
        {
            Segment = segment;
        }

        public HL7SystemSegment Segment { get; }
    }

    public class HL7SequenceTreeListEventArgs : EventArgs
    {
        public HL7SequenceTreeListEventArgs(HL7HierarchicalSystemField field)
        {
            Field = field;
        }

        public HL7HierarchicalSystemField Field { get; }
    }
}
