/*
 * Maps dbo.VersionCurrentApplication rows, each pairing an application name with a version string
 * and an optional update date.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.VersionCurrentApplication")]
    public partial class VersionCurrentApplication
    {
        /// <summary>
        /// The database generates ID, and it is written back after insert.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public string ApplicationName { get; set; }

        [Column]
        public string VersionNo { get; set; }

        [Column]
        public DateTime? UpdatedDate { get; set; }
    }
}
