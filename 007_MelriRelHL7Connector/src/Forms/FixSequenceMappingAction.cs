/*
 * The three choices a caller can make when fixing sequence mappings.
 */
namespace MelriRel.HL7Connector.Forms
{
    public enum FixSequenceMappingAction
    {
        First,
        OneByOne,
        Cancel
    }
}
