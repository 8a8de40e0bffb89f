// The practice database's name, which the scheduled exchange jobs log with.
using WinApp.DataAccess;

namespace MelriRel.DataAccess.SchedulerJob
{
    public partial class ServicePracticeInfo
    {
        public string PracticeDatabaseName => DBHelper.GetDatabaseName(PracticeConnectionString);
    }
}
