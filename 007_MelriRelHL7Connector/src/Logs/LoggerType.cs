/*
 * Three logger categories: import, export, and the HL7 connector as a whole.
 */
namespace MelriRel.HL7Connector.Logs
{
    public enum LoggerType
    {
        Import,
        Export,
        HL7Connector
    }
}
