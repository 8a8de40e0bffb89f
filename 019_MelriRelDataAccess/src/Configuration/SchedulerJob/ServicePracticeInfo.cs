// One practice database a Windows service works on, found through a practice list.
using System;
using System.Collections.Generic;
using System.Linq;
using WinApp.DataAccess;
using WinApp.DataAccess.Connection;
using WinApp.DataAccess.DataTablers;
using WinApp.UICommon;
using MelriRel.DataAccess.Entities;

namespace MelriRel.DataAccess.SchedulerJob
{
    [Serializable]
    public partial class ServicePracticeInfo
    {
        /// <summary>
        /// All four values are set here; only the connection string can be changed afterwards.
        /// </summary>
        public ServicePracticeInfo(Guid practiceListID, string practiceListDatabaseName, int practiceID, string practiceConnectionString)
        {
            PracticeListID = practiceListID;
            PracticeListDatabaseName = practiceListDatabaseName;
            PracticeID = practiceID;
            PracticeConnectionString = practiceConnectionString;
        }

        public Guid PracticeListID { get; private set; }

        public string PracticeListDatabaseName { get; private set; }

        public int PracticeID { get; private set; }

        /// <summary>
        /// The one public setter, so a caller can repoint the practice; IsConnectionStringChanged
        /// compares this value.
        /// </summary>
        public string PracticeConnectionString { get; set; }

        // Entries of old whose list and practice IDs are absent from current.
        public static IList<ServicePracticeInfo> GetDeleted(IList<ServicePracticeInfo> old, IReadOnlyList<ServicePracticeInfo> current)
        {
            // A pair of list ID and practice ID identifies an entry, and connection strings are
            // not compared; old {(A,1),(A,2)} against current {(A,1)} gives [(A,2)].
            return old.Where(o => !current.Any(c => c.PracticeListID == o.PracticeListID && c.PracticeID == o.PracticeID)).ToList();
        }

        // Unreachable, or reachable without the practice table: any failure counts as broken.
        public virtual bool IsBroken(IBelneTorLogger logger)
        {
            try
            {
                // Querying the Practice table means a reachable database without that table fails
                // the test too.
                var testQuery = "SELECT 1 FROM dbo." + DataTableHelper.GetTabelNameWithouSchema<Practice>();
                // The result is negated: a passing test means not broken.
                return !L.Get<IDbConnectionExtFactory>().CreateDbConnectionExt(PracticeConnectionString).TestConnection(true, testQuery, 15);
            }
            catch (Exception e)
            {
                // The logger may be null; the exception is logged under the practice-list database
                // name.
                logger?.Debug(e, PracticeListDatabaseName);
                return true;
            }
        }

        // Case-insensitive, as PracticeDBHelper compares connection strings.
        public bool IsConnectionStringChanged(ServicePracticeInfo other)
        {
            return PracticeDBHelper.IsConnectionStringChanged(PracticeConnectionString, other?.PracticeConnectionString);
        }

        public ServicePracticeInfo Copy()
        {
            // A new instance with the same four values, so changing the copy's connection string
            // leaves this one unchanged.
            return new ServicePracticeInfo(PracticeListID, PracticeListDatabaseName, PracticeID, PracticeConnectionString);
        }

        public override string ToString()
        {
            // Only the database name is taken from the connection string, so the full string is
            // not written out.
            return $"PracticeListID={PracticeListID}, PracticeListDatabaseName={PracticeListDatabaseName}, PracticeID={PracticeID}, Database={DBHelper.GetDatabaseName(PracticeConnectionString)}";
        }
    }
}
