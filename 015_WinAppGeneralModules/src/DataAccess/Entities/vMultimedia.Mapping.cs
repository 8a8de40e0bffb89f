/*
 * Maps dbo.vMultimedia rows: a multimedia item with its type, optional category and entity keys,
 * display and disk names, category name, sign-off fields and creation audit values.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.vMultimedia")]
    public partial class vMultimedia
    {
        /// <summary>
        /// Not generated by the database. The key tells LINQ to SQL which rows are the same object
        /// within a DataContext.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public int ID { get; set; }

        [Column]
        public int TypeID { get; set; }

        [Column]
        public int? CategoryID { get; set; }

        [Column]
        public int? EntityID { get; set; }

        [Column]
        public string ShowName { get; set; }

        [Column]
        public string NameInDisk { get; set; }

        [Column]
        public string CategoryName { get; set; }

        [Column]
        public bool IsNeedSignoff { get; set; }

        [Column]
        public string Signoff { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }
    }
}
