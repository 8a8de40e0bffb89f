/*
 * Expression leaf that returns NodeResult.True with the boolean fixed at construction on every
 * call, without reading the data.
 */
using MelriRel.DataAccess.BizEntities;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    public class BooleanNode : BaseNode
    {
        private readonly bool _result;

        public BooleanNode(ConditionalExpressionData data, bool result)
            : base(data)
        {
            _result = result;
        }

        public override NodeResult Eval()
        {
            return NodeResult.True(_result);
        }
    }
}
