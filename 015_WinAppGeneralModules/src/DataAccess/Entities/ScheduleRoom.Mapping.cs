/*
 * Maps dbo.Tol_ScheduleRoom rows, the rooms that a Schedule refers to through CustomFieldRoomID.
 * Each room has a code, a name, an Inactive flag and a rowversion.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Tol_ScheduleRoom")]
    public partial class ScheduleRoom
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

        /// <summary>
        /// Declared as NVarChar(MAX), so LINQ to SQL assumes no length limit for Name.
        /// </summary>
        [Column(DbType = "NVarChar(MAX)")]
        public string Name { get; set; }

        [Column]
        public bool Inactive { get; set; }

        /// <summary>
        /// Sets audit defaults for new rooms. Rows read from the database get the stored values
        /// instead, because LINQ to SQL assigns the columns after running this constructor.
        /// </summary>
        public ScheduleRoom()
        {
            ModifiedDate = System.DateTime.Now;
            ModifiedBy = App.UserName;

            CreatedDate = System.DateTime.Now;
            CreatedBy = App.UserName;
        }
    }
}
