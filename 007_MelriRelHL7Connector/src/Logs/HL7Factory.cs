/*
 * Creates the concrete job logger, HL7 file wrapper and patient finder behind their interfaces.
 * Callers hand a job logger from this factory to the finder it creates.
 */
using MelriRel.BussinessManager.HL7;
using MelriRel.HL7Connector.Core;
using MelriRel.HL7Connector.EntityMatchers;
using MelriRel.HL7Connector.Logs;

namespace MelriRel.HL7Connector.Logs {
    public class HL7Factory : IHL7Factory {
        public IHL7JobLogger CreateHL7JobLogger(bool importing, string practiceConnectionString) {
            return new HL7JobLogger(importing, practiceConnectionString);
        }

        public IHL7File CreateHL7FilePath(string hl7OriginPath) {
            return new HL7File(hl7OriginPath);
        }

        public IMatchedPatientFinder CreateMatchedPatientFinder(IHL7JobLogger logger) {
            return new MatchedPatientFinder(logger);
        }
    }
}
