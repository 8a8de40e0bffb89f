/*
 * Maps dbo.Tol_UserMessageFolder rows: named folders owned by a user GUID, each with a nullable
 * ParentID and an IsDeleted flag.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Tol_UserMessageFolder")]
    public partial class UserMessageFolder
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public Guid UserID { get; set; }

        [Column]
        public string Name { get; set; }

        /// <summary>
        /// No association is mapped for ParentID, so reading a folder's parent or children takes a
        /// separate query on this key.
        /// </summary>
        [Column]
        public int? ParentID { get; set; }

        [Column]
        public bool IsDeleted { get; set; }
    }
}
