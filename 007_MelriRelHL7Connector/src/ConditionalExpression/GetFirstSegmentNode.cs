/*
 * Finds the first message segment whose target sequence value equals a predicate value, ignoring
 * case. The predicate value comes from the current segment when it is of the predicate's segment
 * type, otherwise from the first match anywhere in the message. No match, or a missing message or
 * segment, yields a success holding null.
 */
using System.Linq;

using HL7Lib.Base;
using WinApp.DataHelpers;

using MelriRel.DataAccess.BizEntities;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    public class GetFirstSegmentNode : BaseNode
    {
        private readonly string _targetSequence;
        private readonly string _targetSegmentName;
        private readonly string _predicateSequence;

        public GetFirstSegmentNode(ConditionalExpressionData data, string targetSequence, string predicateSequence)
            : base(data)
        {
            // Brackets are stripped and the segment name is the text before the first hyphen:
            // "[ABC-2]" gives target ABC-2 and name ABC.
            _targetSequence = targetSequence.Trim('[', ']');
            _targetSegmentName = _targetSequence.Split('-')[0]?.Trim();
            _predicateSequence = predicateSequence.Trim('[', ']');
        }

        public override NodeResult Eval()
        {
            if (_data.NullMessageOrSegment)
            {
                return NodeResult.True(null);
            }

            if (_data.Segment.Name == new ComponentID(_predicateSequence).SegmentName)
            {
                var predicateValue = _data.Segment.GetByID(_predicateSequence)?.Value;
                NodeResult? NodeResult = GetNodeResult(predicateValue);
                if (NodeResult != null)
                {
                    return NodeResult.Value;
                }
            }
            else
            {
                // Only the first message-wide match is used as the predicate value.
                var components = _data.Message.GetByID(_predicateSequence);
                if (components.Count > 0)
                {
                    NodeResult? NodeResult = GetNodeResult(components[0]?.Value);
                    if (NodeResult != null)
                    {
                        return NodeResult.Value;
                    }
                }
            }
            
            return NodeResult.True(null);
        }

        private NodeResult? GetNodeResult(string predicateValue)
        {
            // Segments are scanned in message order with null entries skipped; returning null here
            // falls through to the null-holding success.
            foreach (var segment in _data.Message.Segments.Where(x => x != null))
            {
                if (segment.Name == _targetSegmentName)
                {
                    if ((segment.GetByID(_targetSequence)?.Value).EqualsIgnoreCase(predicateValue))
                    {
                        return NodeResult.True(segment);
                    }
                }
            }
            return null;
        }
    }
}
