/*
 * Factory contract for HL7 job loggers, HL7 file objects built from an origin path, and patient
 * finders.
 */
using MelriRel.BussinessManager.HL7;
using MelriRel.HL7Connector.EntityMatchers;

namespace MelriRel.HL7Connector.Logs
{
    public interface IHL7Factory
    {
        IHL7JobLogger CreateHL7JobLogger(bool importing, string practiceConnectionString);

        IHL7File CreateHL7FilePath(string hl7OriginPath);

        /// <summary>
        /// Needs an existing logger, so one from CreateHL7JobLogger is made first.
        /// </summary>
        IMatchedPatientFinder CreateMatchedPatientFinder(IHL7JobLogger logger);
    }
}
