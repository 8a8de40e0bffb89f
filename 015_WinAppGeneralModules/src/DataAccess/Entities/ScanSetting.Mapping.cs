/*
 * Maps each row of dbo.Con_ScanSetting to an object that LINQ to SQL can query, insert and update.
 * Every property with a Column attribute reads and writes the column of the same name. A row holds
 * a user name, a media type, an optional category and a set of numeric and on/off options.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Con_ScanSetting")]
    public partial class ScanSetting
    {
        /// <summary>
        /// The database assigns ID on insert, and LINQ to SQL copies it back into the object after
        /// SubmitChanges, so a new object reads 0 until then.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public string UserName { get; set; }

        [Column]
        public int MultimediaType { get; set; }

        [Column]
        public int? CategoryID { get; set; }

        [Column]
        public int ResourceType { get; set; }

        [Column]
        public int Resolution { get; set; }

        [Column]
        public int ResolutionForCam { get; set; }

        [Column]
        public bool Color { get; set; }

        [Column]
        public bool Gray { get; set; }

        [Column]
        public bool BW { get; set; }

        [Column]
        public bool PDF { get; set; }

        [Column]
        public bool JPG { get; set; }

        [Column]
        public bool TIFF { get; set; }

        [Column]
        public bool PNG { get; set; }

        [Column]
        public bool BMP { get; set; }

        [Column]
        public int PageSize { get; set; }

        [Column]
        public bool ADF { get; set; }

        [Column]
        public bool Duplex { get; set; }

        [Column]
        public bool ShowUI { get; set; }
    }
}
