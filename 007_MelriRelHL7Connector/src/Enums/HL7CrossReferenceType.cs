/*
 * Kinds of HL7 cross-reference; sex is the only kind, numbered from 1.
 */
namespace MelriRel.HL7Connector.Enums
{
    public enum HL7CrossReferenceType
    {
        Sex = 1
    }
}
