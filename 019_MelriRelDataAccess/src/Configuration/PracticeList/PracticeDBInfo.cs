// Table dbo.PracticeDBInfo of the practice-list database: one row per practice database.
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using WinApp.DataAccess;

namespace MelriRel.DataAccess
{
    [Table(Name = "dbo.PracticeDBInfo")]
    public partial class PracticeDBInfo
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public string PracticeName { get; set; }

        // The practice connection string, stored encrypted.
        [Column]
        public string UDL { get; set; }

        [Column]
        public DateTime? LastOpenedDate { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }
    }

    // A practice-list row with its connection string in plain text.
    [Serializable]
    public partial class PlainPracticeDBInfo
    {
        public int ID { get; set; }

        public string PracticeName { get; set; }

        public DateTime? LastOpenedDate { get; set; }

        public string UDLWithSecurityInfo { get; set; }

        public static PlainPracticeDBInfo CreateInstance(PracticeDBInfo entity)
        {
            return new PlainPracticeDBInfo
            {
                ID = entity.ID,
                PracticeName = entity.PracticeName,
                LastOpenedDate = entity.LastOpenedDate,
                UDLWithSecurityInfo = PracticeDBHelper.DecryptConnectionString(entity.UDL)
            };
        }
    }

    // Reads the practices listed in a practice-list database.
    public static class PracticeDBInfoMgr
    {
        // Most recently opened first when isOrderingByLastOpened, otherwise in ID order.
        public static IList<PlainPracticeDBInfo> GetPracticeDBInfos(string practiceListConnectionString, bool isOrderingByLastOpened)
        {
            using (var dc = new DataContext(practiceListConnectionString))
            {
                IQueryable<PracticeDBInfo> query = dc.GetTable<PracticeDBInfo>();
                query = isOrderingByLastOpened ? query.OrderByDescending(x => x.LastOpenedDate).ThenBy(x => x.ID) : query.OrderBy(x => x.ID);
                return query.ToList().Select(PlainPracticeDBInfo.CreateInstance).ToList();
            }
        }

        // Registers a practice in the list, its connection string stored encrypted.
        public static PlainPracticeDBInfo AddPractice(string practiceListConnectionString, string practiceName, string practiceConnectionString)
        {
            using (var dc = new DataContext(practiceListConnectionString))
            {
                var entity = new PracticeDBInfo { PracticeName = practiceName, UDL = PracticeDBHelper.EncryptConnectionString(practiceConnectionString), CreatedDate = DateTime.Now };
                dc.GetTable<PracticeDBInfo>().InsertOnSubmit(entity);
                dc.SubmitChanges();
                return PlainPracticeDBInfo.CreateInstance(entity);
            }
        }
    }
}
