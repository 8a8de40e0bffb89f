// Logger the Windows services and scheduled jobs write to; the database name tells practices apart.
using System;

namespace MelriRel.DataAccess.SchedulerJob
{
    public interface IBelneTorLogger
    {
        void Debug(string msg, string practiceDatabaseName = null);

        void Debug(Exception ex, string practiceDatabaseName = null);
    }
}
