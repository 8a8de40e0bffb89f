/*
 * A System.Timers.Timer that every 30 seconds reads the list databases from the XML file, checks
 * each one can be reached and gathers the practices of all of them into one GotPracticeInfo event.
 * The Elapsed handler detaches itself on entry and reattaches on every exit path, so ticks that
 * fire while one is still running do nothing. The event is raised only when each listed database
 * answered; an empty list or a failed test raises nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using MelriRel.DataAccess;
using MelriRel.DataAccess.SchedulerJob;
using WinApp.DataAccess.Connection;
using WinApp.DataHelpers;

namespace MelriRel.BussinessManager.WindowService
{
    public class ServicePracticeTimer : Timer
    {
        #region Events

        public event EventHandler<ServiceGotPracticeInfoArgs> GotPracticeInfo;

        #endregion Events

        // Told when a listed database cannot be reached (the tick then ends without an event).
        public IBelneTorLogger Logger { get; set; }

        #region Constructors

        public ServicePracticeTimer()
        {
            // Milliseconds, so 30000 is 30 s; Enabled is not set here, so the caller starts the
            // timer.
            Interval = 30000;
            Elapsed += PracticeTimer_Elapsed;
        }

        #endregion Constructors

        #region Private Methods

        private void PracticeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Elapsed -= PracticeTimer_Elapsed;

            try
            {
                var list = ServicePracticeListXmlFileMgr.GetList(true);

                if (list.Count == 0)
                {
                    Elapsed += PracticeTimer_Elapsed;
                    return;
                }

                var allPractices = new List<ServicePracticeInfo>();

                foreach (var item in list)
                {
                
                    // One unreachable database ends the tick for all of them, discarding practices
                    // already gathered.
                    if (!new DbConnectionExt(item.UDL).TestConnection(false, 15))
                    {
                        Logger?.Debug("Cannot reach the practice list database " + item.Database + " on " + item.Server + "; retrying in " + Interval / 1000 + " s.", item.Database);
                        Elapsed += PracticeTimer_Elapsed;
                        return;
                    }

                    EnlistPracticeDBInfos(item, allPractices);
                }

                GotPracticeInfo?.Invoke(this, new ServiceGotPracticeInfoArgs(allPractices));
            
                Elapsed += PracticeTimer_Elapsed;
            }
            catch
            {
                // A failed read, test or query also ends the tick; the next tick retries.
                Elapsed += PracticeTimer_Elapsed;
                // The exception is rethrown after the handler is reattached, so later ticks still
                // run.
                throw;
            }
        }

        private static void EnlistPracticeDBInfos(ServicePracticeListInfo item, IList<ServicePracticeInfo> practiceInfos)
        {
            foreach (var practice in PracticeDBInfoMgr.GetPracticeDBInfos(item.UDL, false)
                .Select(x => new ServicePracticeInfo(item.ID, item.Database, x.ID, x.UDLWithSecurityInfo))
                .Where(c => StringHelper.IsBlank(c.PracticeConnectionString) == false).ToList())
            {
                // Practices are deduplicated by connection string, e.g. one reached through two
                // list databases appears once, tagged with the first list's ID.
                if (practiceInfos.Any(p => p.PracticeConnectionString == practice.PracticeConnectionString) == false)
                {
                    practiceInfos.Add(practice);
                }
            }
        }

        #endregion Private Methods
    }
}
