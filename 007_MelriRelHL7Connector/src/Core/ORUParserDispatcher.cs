/*
 * Routes ORU_R01 messages either to the text-lab parser or to the standard lab parser, depending
 * on a check of the message against the connection's text-lab codes. Any other event type yields
 * ParseResult.Empty.
 */
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.HL7;

namespace MelriRel.HL7Connector.Core
{
    public class ORUParserDispatcher : ParserBase
    {
        public ORUParserDispatcher(IDataContextWrapper dc, IHL7File filePath, HL7Connection connection, IHL7JobLogger logger) : base(dc, filePath, connection, logger) { }

        protected sealed override ParseResult Parse(MatchedPatient matchedPatient, MessageTraverse traverse)
        {
            if (_file.MessageType.EventType == "ORU_R01")
            {
                // A null Message makes this comparison false, so the file goes to ORULabParser.
                if (_file.Message?.IsTextLab(_connection, _connection.GetTextLabOBR41s()) == true)
                {
                    // The chosen parser runs its own Parse; the matchedPatient and traverse given
                    // here are not passed on.
                    return new ORUTextLabParser(_dc, _file, _connection, _logger).Parse();
                }
                else
                {
                    return new ORULabParser(_dc, _file, _connection, _logger).Parse();
                }
            }
            return ParseResult.Empty;
        }
    }
}
