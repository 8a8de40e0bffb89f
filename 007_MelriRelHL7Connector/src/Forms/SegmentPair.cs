// An imported segment with the new segment made from it, so parent links can be carried over to the new segments.
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;

namespace MelriRel.HL7Connector.Forms
{
    public class SegmentPair
    {
        public SegmentPair(HL7ConnectionSegment source, HL7ConnectionSegment target)
        {
            Source = source;
            Target = target;
        }

        public HL7ConnectionSegment Source { get; }
        public HL7ConnectionSegment Target { get; }

        // Points each new segment at the new copy of its source's parent; a parent outside the new segments is dropped.
        public static void ProcessParentSegment(IList<SegmentPair> pairs, IEnumerable<HL7ConnectionSegment> newSegments)
        {
            var targets = newSegments.ToList();
            foreach (var pair in pairs)
            {
                var parent = pair.Source.ParentSegment;
                var parentPair = pairs.FirstOrDefault(x => x.Source == parent
                    || (parent == null && pair.Source.ParentSegmentID != null && x.Source.ID == pair.Source.ParentSegmentID));
                pair.Target.ParentSegment = parentPair != null && targets.Contains(parentPair.Target) ? parentPair.Target : null;
            }
        }
    }
}
