/*
 * Maps dbo.Tol_UserMessage rows. Each gives one user GUID a copy of one Message, with a box type,
 * an optional folder and box status, a read flag and a modified date.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Tol_UserMessage")]
    public partial class UserMessage
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public int MessageID { get; set; }

        [Column]
        public Guid UserID { get; set; }

        [Column]
        public int BoxTypeID { get; set; }

        [Column]
        public int? FolderID { get; set; }

        [Column]
        public bool IsRead { get; set; }

        [Column]
        public int? BoxStatusID { get; set; }

        [Column]
        public DateTime? ModifiedDate { get; set; }

        private EntityRef<Message> _Message;

        /// <summary>
        /// The row depends on its Message. DeleteOnNull deletes it on submit when Message is set to
        /// null, and the setter copies the message's current ID into MessageID.
        /// </summary>
        [Association(Storage = "_Message", ThisKey = "MessageID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Message Message
        {
            get { return _Message.Entity; }
            set
            {
                _Message.Entity = value;
                if (value != null) MessageID = value.ID;
            }
        }
    }
}
