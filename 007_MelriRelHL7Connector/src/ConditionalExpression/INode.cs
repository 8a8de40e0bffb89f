/*
 * Every expression node evaluates to a NodeResult; ICanAssignNode adds SetValue.
 */
namespace MelriRel.HL7Connector.ConditionalExpression
{
    public interface INode
    {
        NodeResult Eval();
    }

    public interface ICanAssignNode : INode
    {
        void SetValue(object value);
    }
}
