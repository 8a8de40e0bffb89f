// The HL7 service's own logger: the connector-wide log file, with database-name placeholders.
using MelriRel.DataAccess.SchedulerJob;

namespace MelriRel.HL7Connector.Logs
{
    public interface IHL7ConnectorLogger : IBelneTorLogger
    {
        void LogWithPlaceHolder(string message);
    }
}
