/*
 * Maps dbo.Tol_MessageTemplate rows to templates holding a subject, body, priority, recipient
 * lists and an IsDeleted flag, plus audit fields and a rowversion used for conflict detection.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Tol_MessageTemplate")]
    public partial class MessageTemplate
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

        /// <summary>
        /// SQL Server changes rowversion on every update of the row. LINQ to SQL compares it in the
        /// UPDATE, so a save over a newer change fails with a conflict. The value is refreshed
        /// after each insert and update.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        [Column]
        public string Code { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public string Subject { get; set; }

        [Column(UpdateCheck = UpdateCheck.Never)]
        public string Content { get; set; }

        [Column]
        public int PriorityID { get; set; }

        [Column]
        public string To { get; set; }

        [Column]
        public string Cc { get; set; }

        [Column]
        public string Bcc { get; set; }

        [Column]
        public int? EntityID { get; set; }

        [Column]
        public DateTime? SentOn { get; set; }

        [Column]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// New templates start at Normal priority and are stamped as created and modified now by
        /// App.UserName. LINQ to SQL also calls this constructor when loading a row, then
        /// overwrites these values from the columns.
        /// </summary>
        public MessageTemplate()
        {
            PriorityID = (int)Enums.MessagePriorities.Normal;
            ModifiedDate = System.DateTime.Now;
            ModifiedBy = App.UserName;

            CreatedDate = System.DateTime.Now;
            CreatedBy = App.UserName;
        }
    }
}
