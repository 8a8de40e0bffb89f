/*
 * Base for building the prefilled parts of a forward or reply from a source message. Each Try
 * method reports false with an empty result by default, so a subclass overrides only the parts its
 * operation fills. CreateInstance maps an operation type to the matching subclass.
 */
using System.Collections.Generic;
using WinApp.Email;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Email;
using WinApp.GeneralModules.Modules.MessageManagement;
using WinApp.Objects;

namespace WinApp.GeneralModules.DataAccess
{
    public abstract class MessageForwardReplyProducer
    {
        /// <summary>
        /// The message being forwarded or replied to; every override reads its fields from here.
        /// </summary>
        protected Message _source;
        protected MessageForwardReplyProducer(Message source)
        { 
            _source = source;
        }

        /// <summary>
        /// The users list goes unused here; subclasses may use it to resolve recipient names.
        /// </summary>
        public virtual bool TryGetTo(IList<InactiveGuidName> users, out string to)
        {
            to = null;
            return false;
        }
        public virtual bool TryGetCc(out string cc)
        {
            cc = null;
            return false;
        }

        public virtual bool TryGetSubject(out string subject)
        {
            subject = null;
            return false;
        }

        public virtual bool TryGetAttachments(IGMDataContextWrapper dc, out List<AttachmentFileInfo> attachmentFiles)
        {
            // The list is non-null even when false is returned, so callers can enumerate it
            // without a null check.
            attachmentFiles = new List<AttachmentFileInfo>();
            return false;
        }

        public static MessageForwardReplyProducer CreateInstance(MessageOperationType operationType, Message sourceMessage)
        {
            switch (operationType)
            {
                case MessageOperationType.Forward:
                    return new ForwardProducer(sourceMessage);
                case MessageOperationType.Reply:
                    return new ReplyProducer(sourceMessage);
                case MessageOperationType.ReplyToAll:
                    return new ReplyAllProducer(sourceMessage);
                default:
                    // Any other operation type yields null, so callers must check before use.
                    return null;
            }
        }
    }
}
