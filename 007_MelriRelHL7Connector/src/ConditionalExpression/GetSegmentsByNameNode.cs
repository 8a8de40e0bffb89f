/*
 * Lists every message segment whose name equals the given name, in message order, after trimming
 * spaces and quotes from that name. The comparison is ordinal and case-sensitive; a missing
 * message or segment gives an empty list.
 */
using System.Collections.Generic;
using System.Linq;

using HL7Lib.Base;
using WinApp.DataHelpers;

using MelriRel.DataAccess.BizEntities;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    public class GetSegmentsByNameNode : BaseNode, IGetValueNode, INode
    {
        private readonly string _segmentName;

        public GetSegmentsByNameNode(ConditionalExpressionData data, string segmentName)
            : base(data)
        {
            _segmentName = segmentName?.Trim(' ', '"');
        }

        public override NodeResult Eval()
        {
            if (_data.NullMessageOrSegment)
            {
                return NodeResult.True(new List<Segment>());
            }
            return NodeResult.True(_data.Message.Segments.Where(x => x.Name == _segmentName).ToList());
        }
    }
}
