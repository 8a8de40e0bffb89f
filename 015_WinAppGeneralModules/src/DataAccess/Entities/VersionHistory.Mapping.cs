/*
 * Maps dbo.VersionHistory rows, each holding a version string and a non-null UpdatedDate.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.VersionHistory")]
    public partial class VersionHistory
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public string VersionNo { get; set; }

        /// <summary>
        /// This is non-nullable, unlike VersionCurrentApplication.UpdatedDate, so a new object that
        /// is left unset holds DateTime.MinValue.
        /// </summary>
        [Column]
        public DateTime UpdatedDate { get; set; }
    }
}
