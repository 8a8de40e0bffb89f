/*
 * Reads a value by sequence ID from the segment bound to a named identifier node. The identifier
 * passed in is a name key; the static GetSegment resolves it against the shared identifier set,
 * and GetFieldsNode reuses that lookup.
 */
using System.Collections.Generic;
using System.Linq;

using HL7Lib.Base;
using WinApp.DataHelpers;

using MelriRel.DataAccess.BizEntities;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    public class GetSegmentSequenceValueNode : BaseNode, IGetValueNode, INode
    {
        private readonly SegmentOrFieldIdentifierNode _segmentIdentifier;
        private readonly string _sequence;
        private readonly HashSet<SegmentOrFieldIdentifierNode> _segmentIdentiferNodes;

        public GetSegmentSequenceValueNode(ConditionalExpressionData data,
                                            HashSet<SegmentOrFieldIdentifierNode> segmentIdentiferNodes,
                                            SegmentOrFieldIdentifierNode segmentIdentifier,
                                            string sequence,
                                            bool ofThisGroup)
            : base(data)
        {
            _segmentIdentifier = segmentIdentifier;
            // Surrounding quotes, spaces and brackets are stripped, so "[ABC-3]" becomes ABC-3.
            _sequence = sequence?.Trim('"', ' ', '[' , ']');
            _segmentIdentiferNodes = segmentIdentiferNodes;

            if (ofThisGroup)
            {
                // RemoveOfThisGroup receives the raw argument, so the trimming above does not
                // apply to this result.
                _sequence = SequenceOfThisGroupNode.RemoveOfThisGroup(sequence);
            }
        }

        public override NodeResult Eval()
        {
            // A missing identifier, a blank sequence or an unbound identifier gives an empty
            // string, while a bound segment without that sequence gives null.
            if (_segmentIdentifier == null || _sequence.IsBlank())
            {
                return NodeResult.True(string.Empty);
            }

            var segment = GetSegment(_segmentIdentiferNodes, _segmentIdentifier);
            if (segment != null)
            {
                return NodeResult.True(segment.GetByID(_sequence)?.Value);
            }

            return NodeResult.True(string.Empty);
        }

        public static Segment GetSegment(HashSet<SegmentOrFieldIdentifierNode> segmentIdentiferNodes, SegmentOrFieldIdentifierNode segmentIdentifier)
        {
            // Case-insensitive name match, keeping only nodes currently bound to a Segment; null
            // when none is bound.
            return segmentIdentiferNodes.Where(x => x.HasSameIdentifierName(segmentIdentifier))
                                        .Where(x => x.Segment != null)
                                        .ToList()
                                        .FirstOrDefault()
                                        ?.Segment;
        }
    }
}
