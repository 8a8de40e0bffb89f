/*
 * Retrieved message that turns itself into an UpdoxSimpleMessage for local storage.
 * CreateUpdoxSimpleMessage copies subject and type, picks one body through GetContent, takes
 * display values and the entity ID from the from and to RecipientObject helpers, and maps
 * attachments through GetAttachments. Both timestamps are set to the current local time; the
 * received field is not used.
 */
using System;
using System.Collections.Generic;
using MelriRel.DataControls.GeneralModuleHelpers;
using WinApp.GeneralModules.DataAccess.BizEntities;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class MessageRetrieveResponse : UpdoxResponse
    {
        public long messageId { get; set; }
        public string type { get; set; }
        public string subject { get; set; }
        public string textMessage { get; set; }
        public string htmlMessage { get; set; }
        public string location { get; set; }
        public string received { get; set; }
        public RecipientObject from { get; set; }
        public RecipientObject to { get; set; }
        public List<AttachmentObject> attachments { get; set; }

        /// <summary>
        /// The messageID argument, not the messageId property, becomes UpdoxMessageID; a null from
        /// or to leaves From, To and EntityID null.
        /// </summary>
        public UpdoxSimpleMessage CreateUpdoxSimpleMessage(long messageID)
        {
            // IsFax is true only for the exact lower-case type "fax", so "Fax" gives false.
            return new UpdoxSimpleMessage()
            {
                UserMessageModifiedDate = DateTime.Now,
                SentOn = DateTime.Now,
                Subject = subject,
                IsFax = type == "fax",
                MessageType = type,
                Content = GetContent(),
                To = to?.GetFromOrToValue(),
                From = from?.GetFromOrToValue(),
                EntityID = from?.GetPatientId(),
                UpdoxMessageID = messageID,
                UpdoxMessageAttachments = GetAttachments()
            };
        }

        private string GetContent()
        {
            // Plain text wins when both bodies exist; empty strings count as missing, so two empty
            // bodies give null.
            if (!string.IsNullOrEmpty(textMessage))
            {
                return textMessage;
            }

            if (!string.IsNullOrEmpty(htmlMessage))
            {
                return htmlMessage;
            }

            return null;
        }

        private List<UpdoxMessageAttachment> GetAttachments()
        {
            // A null list maps to null, while an empty list maps to an empty list.
            if (attachments == null)
            {
                return null;
            }

            var result = new List<UpdoxMessageAttachment>();

            foreach (var item in attachments)
            {
                var aT = new UpdoxMessageAttachment
                {
                    FileName = item.fileName,
                    MimeType = item.mimeType,
                    Content = item.content
                };

                result.Add(aT);
            }

            return result;
        }
    }
}
