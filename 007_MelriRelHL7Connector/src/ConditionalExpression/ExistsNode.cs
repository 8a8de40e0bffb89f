/*
 * Reports whether the component addressed by a CanAssignNode is present: NodeResult.False when
 * there is no message or no node, else a success holding whether GetComponent returned non-null.
 */
using MelriRel.DataAccess.BizEntities;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    public class ExistsNode : BaseNode
    {
        private readonly CanAssignNode _node;

        public ExistsNode(ConditionalExpressionData data, CanAssignNode node)
            : base(data)
        {
            _node = node;
        }

        public override NodeResult Eval()
        {
            if (_data.Message == null || _node == null)
            {
                return NodeResult.False;
            }
            return NodeResult.True(_node.GetComponent() != null);
        }
    }
}
