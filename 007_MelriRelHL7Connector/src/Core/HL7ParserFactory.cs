// Chooses the parser for an imported file from its message type (MSH-9).
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;

namespace MelriRel.HL7Connector.Core
{
    public static class HL7ParserFactory
    {
        /// <summary>
        /// Returns null for a file without a readable message type or for a type no parser reads.
        /// </summary>
        public static ParserBase CreateParser(IDataContextWrapper dc, IHL7File hl7File, HL7Connection connection, IHL7JobLogger logger)
        {
            var eventType = hl7File?.MessageType?.EventType;
            if (eventType == null)
                return null;

            switch (eventType)
            {
                case HL7MessageType.ADT_A04:
                case HL7MessageType.ADT_A08:
                    return new ADTA0408Parser(dc, hl7File, connection, logger);
                case HL7MessageType.DFT_P03:
                    return new DFTParser(dc, hl7File, connection, logger);
                case HL7MessageType.ORU_R01:
                    return new ORUParserDispatcher(dc, hl7File, connection, logger);
            }

            if (eventType.StartsWith(HL7MessageType.SIU))
                return SIUParser.CreateInstance(dc, hl7File, connection, logger);

            return null;
        }
    }
}
