/*
 * LINQ to SQL mapping of a row that pairs a domain name and user name with an optional user ID.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Con_DomainUser")]
    public partial class DomainUser
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public string DomainName { get; set; }

        [Column]
        public string UserName { get; set; }

        /// <summary>
        /// Nullable, so a domain account can be stored before it is linked to a user.
        /// </summary>
        [Column]
        public Guid? UserID { get; set; }
    }
}
