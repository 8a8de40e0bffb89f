/*
 * Event data for a segment being parsed, carrying its segment node, the patient and the message
 * traversal, all fixed at construction.
 */
using System;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.HL7;

namespace MelriRel.HL7Connector.Core
{
    public class SegmentParsingEventArgs : EventArgs
    {
        public SegmentNode SegmentNode { get; private set; }

        public MessageTraverse Traverse { get; private set; }

        public Patient Patient { get; private set; }

        /// <summary>
        /// The only value a handler can change; it starts false until set.
        /// </summary>
        public bool Canceled { get; set; }

        public SegmentParsingEventArgs(SegmentNode segmentNode, Patient patient, MessageTraverse traverse)
        {
            SegmentNode = segmentNode;
            Traverse = traverse;
            Patient = patient;
        }

    }
}
