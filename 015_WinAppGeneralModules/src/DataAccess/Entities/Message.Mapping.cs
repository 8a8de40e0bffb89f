/*
 * Maps dbo.Tol_Message rows through LINQ to SQL to a message with its recipients, body, delivery
 * and tracking fields, linked to an optional template, to UserMessage rows and to attachments. The
 * database makes the ID and it is copied back after insert. The constructor builds both child
 * collections with callbacks, so adding or removing a child also sets or clears that child's
 * Message reference before SubmitChanges.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Tol_Message")]
    public partial class Message
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public Guid SenderID { get; set; }

        [Column]
        public string FromEmail { get; set; }

        [Column]
        public string To { get; set; }

        [Column]
        public string Cc { get; set; }

        [Column]
        public string Bcc { get; set; }

        [Column]
        public string Subject { get; set; }

        /// <summary>
        /// With no version column, the other columns are compared in the UPDATE's WHERE clause to
        /// detect a conflicting edit; the possibly large body is left out of that comparison.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never)]
        public string Content { get; set; }

        [Column]
        public string ContentText { get; set; }

        [Column]
        public int PriorityID { get; set; }

        [Column]
        public string MessageType { get; set; }

        [Column]
        public int? MessageTemplateID { get; set; }

        [Column]
        public int? EntityID { get; set; }

        [Column]
        public DateTime SentOn { get; set; }

        [Column]
        public bool IsSent { get; set; }

        [Column]
        public int? FlagID { get; set; }

        [Column]
        public int? BoxStatusID { get; set; }

        [Column]
        public long? UpdoxMessageID { get; set; }

        [Column]
        public int FaxBusyAttempt { get; set; }

        [Column]
        public bool IsForwarded { get; set; }

        [Column]
        public DateTime? ForwardedDate { get; set; }

        [Column]
        public string ForwardedBy { get; set; }

        [Column]
        public bool IsPrinted { get; set; }

        [Column]
        public DateTime? PrintedDate { get; set; }

        [Column]
        public string PrintedBy { get; set; }

        [Column]
        public bool IsCopiedToPatient { get; set; }

        [Column]
        public DateTime? CopiedToPatientDate { get; set; }

        [Column]
        public string CopiedToPatientBy { get; set; }

        [Column]
        public string CreatedBy { get; set; }

        [Column]
        public DateTime? CreatedDate { get; set; }

        [Column]
        public DateTime? ModifiedDate { get; set; }

        private EntityRef<MessageTemplate> _MessageTemplate;

        /// <summary>
        /// Many-to-one link on MessageTemplateID; the template is loaded from the database when
        /// first read unless load options fetch it earlier.
        /// </summary>
        [Association(Storage = "_MessageTemplate", ThisKey = "MessageTemplateID", OtherKey = "ID", IsForeignKey = true)]
        public MessageTemplate MessageTemplate
        {
            get { return _MessageTemplate.Entity; }
            set
            {
                _MessageTemplate.Entity = value;
                // Only a non-null template copies its ID into the key; assigning null drops the
                // reference but leaves MessageTemplateID as it was.
                if (value != null) MessageTemplateID = value.ID;
            }
        }

        private EntitySet<UserMessage> _UserMessages;

        [Association(Storage = "_UserMessages", ThisKey = "ID", OtherKey = "MessageID")]
        public EntitySet<UserMessage> UserMessages
        {
            get { return _UserMessages; }
            // Assign clears and refills the existing collection, so the attach and detach
            // callbacks still run for each item.
            set { _UserMessages.Assign(value); }
        }

        private EntitySet<MessageAttachment> _MessageAttachments;

        [Association(Storage = "_MessageAttachments", ThisKey = "ID", OtherKey = "MessageID")]
        public EntitySet<MessageAttachment> MessageAttachments
        {
            get { return _MessageAttachments; }
            set { _MessageAttachments.Assign(value); }
        }

        public Message()
        {
            // Default for new messages; when a row is loaded, its stored priority overwrites this.
            PriorityID = (int)Enums.MessagePriorities.Normal;
            // These fields must exist before any setter runs, because the setters call Assign on
            // them.
            _UserMessages = new EntitySet<UserMessage>(e => e.Message = this, e => e.Message = null);
            _MessageAttachments = new EntitySet<MessageAttachment>(e => e.Message = this, e => e.Message = null);
        }
    }
}
