/*
 * Contract for resolving an HL7 message received over a given connection to a MatchedPatient
 * through a data context.
 */
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using HL7Lib.Base;

namespace MelriRel.HL7Connector.EntityMatchers
{
    public interface IMatchedPatientFinder
    {
        MatchedPatient FindMatchedPatient(IDataContextWrapper dc, HL7Message message, HL7Connection connection);
    }
}
