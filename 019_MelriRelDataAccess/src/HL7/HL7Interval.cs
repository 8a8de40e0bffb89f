// Table dbo.HL7Interval: the practice's HL7 job settings, including which connections the jobs run.
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;
using WinApp;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.HL7Interval")]
    public partial class HL7Interval
    {
        /// <summary>
        /// Created and modified stamps start equal, from the current local time and App.UserName,
        /// so a new row needs no further audit values before it is inserted.
        /// </summary>
        public HL7Interval()
        {
            CreatedDate = ModifiedDate = DateTime.Now;
            CreatedBy = ModifiedBy = App.UserName;
        }

        /// <summary>
        /// Generated by the database, so ID stays 0 on a new row until it is submitted.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        // Selected connection IDs, comma separated.
        [Column]
        public string ConnectionIDs { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }

        [Column]
        public DateTime ModifiedDate { get; set; }

        [Column]
        public string ModifiedBy { get; set; }

        // ConnectionIDs parsed; entries that are not numbers are skipped.
        public IList<int> ConnectionIDCollection
        {
            get
            {
                var ids = new List<int>();
                // A null column gives an empty list, and semicolons separate entries as well as
                // commas. For "3, 5;x,,3" the result is [3, 5]: the split drops the empty entry,
                // "x" fails to parse and the second 3 is a duplicate.
                foreach (string part in (ConnectionIDs ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (int.TryParse(part.Trim(), out int id) && !ids.Contains(id))
                    {
                        ids.Add(id);
                    }
                }
                // A new list is built on each read, so changing it does not change ConnectionIDs.
                return ids;
            }
        }
    }
}

namespace MelriRel.DataAccess
{
    using System.Linq;
    using MelriRel.DataAccess.Entities;

    public partial interface IDataContextWrapper
    {
        IQueryable<HL7Interval> HL7Intervals { get; }
    }

    public partial class DataContextWrapper
    {
        public IQueryable<HL7Interval> HL7Intervals => GetEntities<HL7Interval>();
    }
}
