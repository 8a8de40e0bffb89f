/*
 * LINQ to SQL mapping of the lock rows kept for a row of a custom tab of an entity, recording who
 * holds the lock, since when, from which client address and in which application session.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Com_CustomFieldAccessLock")]
    public partial class CustomFieldAccessLock
    {
        /// <summary>
        /// The key is generated by the database and copied back onto the object on insert.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public int EntityTypeID { get; set; }

        [Column]
        public int EntityID { get; set; }

        [Column]
        public int TabID { get; set; }

        [Column]
        public int RowID { get; set; }

        [Column]
        public string LockedBy { get; set; }

        [Column]
        public DateTime LockedDate { get; set; }

        [Column]
        public string ClientIP { get; set; }

        /// <summary>
        /// Nullable here, unlike the session ID on entity locks.
        /// </summary>
        [Column]
        public Guid? ApplicationSessionID { get; set; }
    }
}
