/*
 * Turns a predicate node's outcome into a successful boolean result: true only when the predicate
 * succeeds with true, and false when it fails or yields false.
 */
using MelriRel.DataAccess.BizEntities;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    public class FindParentLabResultNode : BaseNode
    {
        private readonly INode _predicateNode;

        public FindParentLabResultNode(ConditionalExpressionData data, INode predicateNode)
            : base(data)
        {
            _predicateNode = predicateNode;
        }

        public override NodeResult Eval()
        {
            var nodeResult = _predicateNode.Eval();
            if (!nodeResult.Success)
            {
                return NodeResult.True(false);
            }

            // A successful non-boolean result makes this cast throw.
            if ((bool)nodeResult.Result)
            {
                return NodeResult.True(true);
            }

            return NodeResult.True(false);
        }
    }
}
