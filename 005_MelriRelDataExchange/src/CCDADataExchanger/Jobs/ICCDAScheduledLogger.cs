// The log of the scheduled C-CDA export, and where its file is.
using MelriRel.DataAccess.SchedulerJob;

namespace MelriRel.DataExchange.CCDADataExchanger.Jobs
{
    public interface ICCDAScheduledLogger : IBelneTorLogger
    {
        string LogPath { get; }
    }
}
