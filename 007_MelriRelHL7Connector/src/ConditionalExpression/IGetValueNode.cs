namespace MelriRel.HL7Connector.ConditionalExpression
{
    // A node whose result is a value (text, component list) that COMBINE and TRIM can take.
    public interface IGetValueNode : INode
    {
    }
}
