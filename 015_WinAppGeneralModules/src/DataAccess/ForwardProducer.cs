/*
 * Builds the subject and attachment list for forwarding an existing message, overriding the base
 * producer's defaults. Recipients and Cc are left to the base class, which reports them as
 * unavailable.
 */
using System.Collections.Generic;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Email;

namespace WinApp.GeneralModules.DataAccess
{
    public class ForwardProducer : MessageForwardReplyProducer
    {
        public ForwardProducer(Message source)
            : base(source)
        {
        }
        public override bool TryGetSubject(out string subject)
        {
            // No space is added after the prefix, so a subject "Lab results" becomes "Fw:Lab
            // results".
            subject = "Fw:" + _source.Subject;
            return true;
        }
        public override bool TryGetAttachments(IGMDataContextWrapper dc, out List<AttachmentFileInfo> attachmentFiles)
        {
            attachmentFiles = new List<AttachmentFileInfo>();
            foreach (var item in _source.MessageAttachments)
            {
                var media = item.GetMultimedia(dc);
                // An attachment whose multimedia record cannot be found is skipped rather than
                // failing the whole forward.
                if (media == null)
                    continue;
                var map = MultimediaFileName.CreateInstanceForMessage(dc, media.ID);
                // With no file-name mapping the path stays null; sign-off is off, with an empty
                // sign-off text and no sign-off message ID.
                attachmentFiles.Add(new AttachmentFileInfo(item.FileID, media.ShowName, map != null ? map.Path : null, false, "", null));
            }
            return true;
        }
    }
}
