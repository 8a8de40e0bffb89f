// What an HL7 import does with the matched entities (the HL7 enums of the database are in Enums/).
namespace MelriRel
{
    public enum Function
    {
        None = 0,
        Add = 1,
        Update = 2,
        Delete = 3,
        Include = 4,
        Exclude = 5,
        All = 6,
        // MatchedEntity's defaults: nothing matched adds a new entity, a match updates it (the parsers act on Add/Update).
        MatchingNone = Add,
        MatchingOneFromMultiple = Update
    }
}
