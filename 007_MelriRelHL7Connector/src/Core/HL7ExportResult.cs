/*
 * Immutable pairing of an HL7 connection with the message text exported for it. Both values are
 * set only by the constructor.
 */
using MelriRel.DataAccess.Entities;

namespace MelriRel.HL7Connector.Core
{
  public class HL7ExportResult
  {
      public HL7Connection HL7Connection { get; private set; }
      public string Message { get; private set; }
      public HL7ExportResult(HL7Connection hl7Connection, string message)
      {
         HL7Connection = hl7Connection;
         Message = message;
      }
  }
}
