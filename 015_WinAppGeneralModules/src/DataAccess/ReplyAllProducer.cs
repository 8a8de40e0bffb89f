/*
 * Prefills a reply-to-all. To holds the source's creator followed by the source's To recipients
 * minus the current user. Cc is copied from the source, and the subject gets a "Re:" prefix.
 */
using System.Collections.Generic;
using System.Linq;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Modules.MessageManagement;
using WinApp.Objects;

namespace WinApp.GeneralModules.DataAccess
{
    public class ReplyAllProducer : MessageForwardReplyProducer
    {
        public ReplyAllProducer(Message source)
            : base(source)
        {
        }

        public override bool TryGetTo(IList<InactiveGuidName> users, out string to)
        {
            // Source To entries are resolved against the supplied user list to get recipients with
            // GUIDs.
            var recipients = Recipient.GetUserRecipients(users, _source.To);
            if (recipients.Count > 0)
            {
                // Matches on the current user's GUID are collected into a separate list first, so
                // the recipients list is not changed while it is being enumerated.
                var selfRecipients = recipients.Where(u => u.Guid == App.UserGID).ToList();
                var selfRecipientsArr = new GuidName[selfRecipients.Count];
                selfRecipients.CopyTo(selfRecipientsArr);
                foreach (var userGuidName in selfRecipientsArr)
                {
                    recipients.Remove(userGuidName);
                }
            }
            // The creator always goes first, and the remaining recipients' names are appended one
            // at a time.
            to = _source.CreatedBy;
            foreach (GuidName recipient in recipients)
            {
                to = MessageHelper.AddRecipient(to, recipient.Name);
            }
            return true;
        }

        public override bool TryGetCc(out string cc)
        {
            cc = _source.Cc;
            return true;
        }

        public override bool TryGetSubject(out string subject)
        {
            subject = "Re:" + _source.Subject;
            return true;
        }
    }
}
