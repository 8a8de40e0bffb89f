/*
 * Maps dbo.vMessageMultimedia rows, each pairing a MessageID with a MultiMediaID and that item's
 * ShowName and NameInDisk.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.vMessageMultimedia")]
    public partial class vMessageMultimedia
    {
        /// <summary>
        /// A plain key, not generated by the database, that LINQ to SQL uses to track row identity.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public int ID { get; set; }

        [Column]
        public int MessageID { get; set; }

        [Column]
        public int MultiMediaID { get; set; }

        [Column]
        public string ShowName { get; set; }

        [Column]
        public string NameInDisk { get; set; }
    }
}
