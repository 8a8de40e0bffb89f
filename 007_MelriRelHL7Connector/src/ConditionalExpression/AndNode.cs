/*
 * Combines two child conditions with logical AND. Both children are always evaluated, and any
 * failed child makes the whole result NodeResult.False.
 */
using MelriRel.DataAccess.BizEntities;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    class AndNode : BinaryNode
    {
        public AndNode(ConditionalExpressionData data, INode left, INode right) : base(data, left, right)
        {
        }

        public override NodeResult Eval()
        {
            NodeResult leftNode = left.Eval();
            NodeResult rightNode = right.Eval();
            if (leftNode.Success && rightNode.Success)
            {
                // Each child's Result must be a bool here, because a null or non-bool value makes
                // the cast throw.
                return NodeResult.True((bool)leftNode.Result && (bool)rightNode.Result);
            }
            else
            {
                return NodeResult.False;
            }
        }
    }
}
