/*
 * Maps dbo.Tol_MessageAttachment rows, each linking one Message to one stored Multimedia file
 * through MessageID and FileID, with an OrderNo and an IsAttachPatient flag.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Tol_MessageAttachment")]
    public partial class MessageAttachment
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public int MessageID { get; set; }

        [Column]
        public int FileID { get; set; }

        [Column]
        public bool IsAttachPatient { get; set; }

        [Column]
        public int OrderNo { get; set; }

        private EntityRef<Message> _Message;

        /// <summary>
        /// DeleteOnNull: when this reference becomes null, as when the attachment is removed from
        /// Message.MessageAttachments, SubmitChanges deletes the row.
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

        private EntityRef<Multimedia> _Multimedias;

        [Association(Storage = "_Multimedias", ThisKey = "FileID", OtherKey = "ID", IsForeignKey = true)]
        public Multimedia Multimedias
        {
            get { return _Multimedias.Entity; }
            set
            {
                _Multimedias.Entity = value;
                // FileID follows the file only when one is assigned; assigning null keeps the old
                // FileID.
                if (value != null) FileID = value.ID;
            }
        }
    }
}
