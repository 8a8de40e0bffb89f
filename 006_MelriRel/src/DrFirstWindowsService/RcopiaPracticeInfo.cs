/*
 * Extends a service practice record with an Rcopia setting, copying the list ID, database name,
 * practice ID and connection string from an existing record.
 */
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.SchedulerJob;

namespace MelriRel.DrFirstWindowsService
{
    public class RcopiaPracticeInfo : ServicePracticeInfo
    {
        public RcopiaSetting RcopiaSetting { get; set; }

        /// <summary>
        /// RcopiaSetting stays null here until a caller assigns it.
        /// </summary>
        public RcopiaPracticeInfo(ServicePracticeInfo practiceInfo) : base(practiceInfo.PracticeListID, practiceInfo.PracticeListDatabaseName, practiceInfo.PracticeID, practiceInfo.PracticeConnectionString)
        {
        }
    }
}
