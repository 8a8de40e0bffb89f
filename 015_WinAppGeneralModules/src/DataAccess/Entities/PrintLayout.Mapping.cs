/*
 * Maps dbo.Con_PrintLayout rows to print layouts: a Code, Name and Type, the layout text in
 * PrintContent, and IsDefault, IsSystem and IsWeb flags, plus audit fields and a rowversion.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Con_PrintLayout")]
    public partial class PrintLayout
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }

        [Column]
        public string ModifiedBy { get; set; }

        [Column]
        public DateTime ModifiedDate { get; set; }

        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        [Column]
        public string Code { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public string Type { get; set; }

        /// <summary>
        /// Left out of the update-conflict comparison; conflicting edits are still caught through
        /// TimeStamp.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never)]
        public string PrintContent { get; set; }

        [Column]
        public bool IsDefault { get; set; }

        [Column]
        public bool IsSystem { get; set; }

        [Column]
        public bool IsWeb { get; set; }

        /// <summary>
        /// New layouts get created and modified stamps of now and App.UserName. The two
        /// DateTime.Now calls can differ by a few ticks, and loaded rows overwrite both pairs.
        /// </summary>
        public PrintLayout()
        {
            ModifiedDate = System.DateTime.Now;
            ModifiedBy = App.UserName;

            CreatedDate = System.DateTime.Now;
            CreatedBy = App.UserName;
        }
    }
}
