/*
 * Maps dbo.Con_Setting rows, each a Key and Value string with a Description.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Con_Setting")]
    public partial class Setting
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        /// <summary>
        /// The brackets quote the column name, because KEY is a reserved word in T-SQL.
        /// </summary>
        [Column(Name = "[Key]")]
        public string Key { get; set; }

        [Column]
        public string Value { get; set; }

        [Column]
        public string Description { get; set; }
    }
}
