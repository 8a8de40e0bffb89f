/*
 * Returns the fields at one index of the segment bound to a named identifier, resolved through
 * GetSegmentSequenceValueNode.GetSegment. Every path returns a list of fields, empty when the
 * message or segment is missing, no segment is bound or GetFields returns null, which lets
 * ForEachNode cast it.
 */
using System.Collections.Generic;

using WinApp.DataHelpers;

using MelriRel.DataAccess.BizEntities;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    public class GetFieldsNode : BaseNode, IGetValueNode, INode
    {
        private readonly SegmentOrFieldIdentifierNode _segment;
        private readonly int _index;
        private readonly HashSet<SegmentOrFieldIdentifierNode> _segmentIdentiferNodes;

        public GetFieldsNode(ConditionalExpressionData data, HashSet<SegmentOrFieldIdentifierNode> segmentIdentiferNodes, SegmentOrFieldIdentifierNode segment, string index)
            : base(data)
        {
            _segment = segment;
            _segmentIdentiferNodes = segmentIdentiferNodes;

            _index = NumericHelper.GetInt(index);
            // Index is one-based; values below 1 become 1.
            _index = _index <= 1 ? 1 : _index;
        }

        public override NodeResult Eval()
        {
            if (_data.NullMessageOrSegment)
            {
                return NodeResult.True(new List<HL7Lib.Base.Field>());
            }
            return NodeResult.True(GetSegmentSequenceValueNode.GetSegment(_segmentIdentiferNodes, _segment)?.GetFields(_index) ?? new List<HL7Lib.Base.Field>());
        }
    }
}
