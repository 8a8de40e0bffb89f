/*
 * Prefills a plain reply: the subject gets a "Re:" prefix, and To is normally the source's
 * creator.
 */
using System.Collections.Generic;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Modules.MessageManagement;
using WinApp.Objects;

namespace WinApp.GeneralModules.DataAccess
{
    public class ReplyProducer : MessageForwardReplyProducer
    {
        public ReplyProducer(Message source)
            : base(source)
        {
        }

        public override bool TryGetTo(IList<InactiveGuidName> users, out string to)
        {
            to = _source.CreatedBy;
            // For a message carrying an UpdoxMessageID with a sender address, To takes the text
            // before the first "(" instead, trimmed. So "sender (Front Desk)" becomes "sender".
            if (_source.UpdoxMessageID.HasValue
                && !string.IsNullOrEmpty(_source.FromEmail))
            {
                var strs = _source.FromEmail.Split('(');
                if(strs.Length > 0)
                    to = strs[0].Trim();
            }
            return true;
        }

        public override bool TryGetSubject(out string subject)
        {
            subject = "Re:" + _source.Subject;
            return true;
        }
    }
}
