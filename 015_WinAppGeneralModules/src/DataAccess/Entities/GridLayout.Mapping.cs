/*
 * Maps dbo.Con_GridLayout rows through LINQ to SQL to a saved grid layout kept as XML, stored with
 * TableType, TableID, GridType and who last changed it.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Con_GridLayout")]
    public partial class GridLayout
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public string TableType { get; set; }

        [Column]
        public int TableID { get; set; }

        [Column]
        public string GridType { get; set; }

        /// <summary>
        /// SQL Server cannot compare xml values, so this column must stay out of the UPDATE's
        /// conflict check or the save would fail.
        /// </summary>
        [Column(DbType = "Xml", UpdateCheck = UpdateCheck.Never)]
        public XElement LayoutXML { get; set; }

        [Column]
        public string ModifiedBy { get; set; }

        [Column]
        public DateTime? ModifiedDate { get; set; }
    }
}
