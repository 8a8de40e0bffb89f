/*
 * Runs a statement block once per item from one of two sources: the message segments from a
 * GetSegmentsByNameNode, or the fields from a GetFieldsNode. Each constructor sets only one
 * source. Before each run the item is bound to the shared identifier node, so statements that look
 * that identifier up by name see the current item. Every path returns a success holding a
 * placeholder object, and statement results are discarded.
 */
using System.Collections.Generic;

using HL7Lib.Base;

using WinApp.DataHelpers;

using MelriRel.DataAccess.BizEntities;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    public class ForEachNode : BaseNode
    {
        private readonly SegmentOrFieldIdentifierNode _idNode;
        private readonly GetSegmentsByNameNode _getSegmentsByNameNode;
        private readonly GetFieldsNode _getFieldsNode;
        private readonly StatementsNode _statementsNode;

        public ForEachNode(ConditionalExpressionData data, SegmentOrFieldIdentifierNode idNode, GetSegmentsByNameNode getSegmentsByNameNode, StatementsNode statementsNode) : base(data)
        {
            _idNode = idNode;
            _getSegmentsByNameNode = getSegmentsByNameNode;
            _statementsNode = statementsNode;
        }

        public ForEachNode(ConditionalExpressionData data, SegmentOrFieldIdentifierNode idNode, GetFieldsNode getFieldsNode, StatementsNode statementsNode) : base(data)
        {
            _idNode = idNode;
            _getFieldsNode = getFieldsNode;
            _statementsNode = statementsNode;
        }

        public override NodeResult Eval()
        {
            // A segment source, when present, decides the branch; otherwise the field source is
            // used.
            if (_getSegmentsByNameNode != null)
            {
                var segments = _getSegmentsByNameNode.Eval().Result as IList<Segment>;
                if (segments == null || segments.Count == 0)
                {
                    // A non-list result or an empty list runs no statements.
                    return NodeResult.True(new object());
                }

                foreach (var item in segments)
                {
                    // After the loop the identifier keeps the last item bound.
                    _idNode.SetValue(item);
                    _statementsNode.Eval();
                }
                return NodeResult.True(new object());
            }

            var fields = _getFieldsNode.Eval().Result as IList<Field>;
            if (fields == null || fields.Count == 0)
            {
                return NodeResult.True(new object());
            }

            foreach (var item in fields)
            {
                _idNode.SetValue(item);
                _statementsNode.Eval();
            }
            return NodeResult.True(new object());
        }
    }
}
