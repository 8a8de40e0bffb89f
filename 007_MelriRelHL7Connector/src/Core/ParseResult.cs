/*
 * Immutable value pairing a matched patient, the traversed message and a parse outcome type. Empty
 * stands for no result: MatchedPatient.Emtpy, a null traverse and type None.
 */
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess.HL7;

namespace MelriRel.HL7Connector.Core
{
    public struct ParseResult
    {
        public ParseResult(MatchedPatient matchedPatient, MessageTraverse traverse, ParseResultType type)
        {
            this.MatchedPatient = matchedPatient;
            Type = type;
            MessageTraverse = traverse;
        }
        public static readonly ParseResult Empty = new ParseResult(MatchedPatient.Emtpy, null, ParseResultType.None);
        public MatchedPatient MatchedPatient { get; }
        public MessageTraverse MessageTraverse { get; }
        public ParseResultType Type { get; }
    }
}
