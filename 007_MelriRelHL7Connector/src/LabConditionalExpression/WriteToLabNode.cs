/*
 * Two expression nodes that ignore their data and always evaluate to a true NodeResult carrying an
 * ORUDispatcherResult.
 */
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.HL7;
using MelriRel.HL7Connector.ConditionalExpression;

namespace MelriRel.HL7Connector.LabConditionalExpression
{
    class WriteToLabNode : BaseNode
    {
        public WriteToLabNode(ConditionalExpressionData data) : base(data)
        {
        }

        public override NodeResult Eval()
        {
            // WriteToLabNode always yields ToLabDataOnly.
            return NodeResult.True(ORUDispatcherResult.ToLabDataOnly);
        }
    }
    
    class WriteToTextLabNode : BaseNode
    {
        public WriteToTextLabNode(ConditionalExpressionData data) : base(data)
        {
        }

        public override NodeResult Eval()
        {
            // WriteToTextLabNode always yields ToLabDataAndToLabDataText.
            return NodeResult.True(ORUDispatcherResult.ToLabDataAndToLabDataText);
        }
    }
}
