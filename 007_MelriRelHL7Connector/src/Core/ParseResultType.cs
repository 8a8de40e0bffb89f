/*
 * Numbered from zero, so an unset value reads as Complete.
 */
namespace MelriRel.HL7Connector.Core
{
    public enum ParseResultType
    {
        Complete = 0,
        Part = 1,
        None = 2,
    }
}
