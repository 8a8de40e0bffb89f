/*
 * Node kinds for a field tree: groups, fields, and fields nested inside others.
 */
namespace MelriRel.BussinessManager.HL7
{
    public enum InternalFieldTreeNodeType
    {
        Group,
        Field,
        NestedField
    }
}
