// Table dbo.Com_Race: the races a patient may be given; a patient keeps their IDs as a comma-separated list.
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.Com_Race")]
    public partial class Race : IIDEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public string Code { get; set; }

        // The names of the races in a list such as "1,3", in that order, joined by ", "; unknown IDs are skipped.
        public static string GetRaceNames(IDataContextWrapper dc, string raceIDs)
        {
            List<int> ids = (raceIDs ?? string.Empty).Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries)
                .Select(x => int.TryParse(x.Trim(), out int id) ? id : 0).Where(x => x > 0).ToList();
            if (ids.Count == 0)
            {
                return string.Empty;
            }
            Dictionary<int, string> names = dc.GetEntities<Race>().Where(x => ids.Contains(x.ID)).ToDictionary(x => x.ID, x => x.Name);
            return string.Join(", ", ids.Where(names.ContainsKey).Select(x => names[x]));
        }
    }
}
