/*
 * Combines two child conditions with logical OR. Both sides are evaluated even when the left is
 * already true, and any failed child makes the result NodeResult.False.
 */
using MelriRel.DataAccess.BizEntities;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    class OrNode : BinaryNode
    {
        public OrNode(ConditionalExpressionData data, INode left, INode right) : base(data, left, right)
        {
        }

        public override NodeResult Eval()
        {
            NodeResult leftNode = left.Eval();
            NodeResult rightNode = right.Eval();
            if (leftNode.Success && rightNode.Success)
            {
                // Both Results must be bools, because a null or non-bool value makes the cast
                // throw.
                return NodeResult.True((bool)leftNode.Result || (bool)rightNode.Result);
            }
            else
            {
                return NodeResult.False;
            }
        }
    }

}
