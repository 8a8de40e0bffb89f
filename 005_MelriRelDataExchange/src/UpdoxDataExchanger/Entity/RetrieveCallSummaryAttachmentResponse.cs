/*
 * Call-summary attachment reply whose Assign copies file name, MIME type, ID and content onto an
 * existing PatientTeleHealthAttachment entity.
 */
using System.Data.Linq;
using System.Text;
using WinApp;
using MelriRel.DataAccess.Entities;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class RetrieveCallSummaryAttachmentResponse : UpdoxResponse
    {
        public string id { get; set; }
        public string content { get; set; }
        public string filename { get; set; }
        public string mimeType { get; set; }

        public void Assign(PatientTeleHealthAttachment attachment)
        {
            Guard.ArgumentNotNull(attachment, nameof(attachment));

            // A null content leaves the entity's current Content untouched, while name, type and
            // ID are always overwritten, even with null.
            if (content != null)
            {
                // The string's bytes are taken in the system default encoding; the text is not
                // base64-decoded here.
                attachment.Content = new Binary(Encoding.Default.GetBytes(content));
            }

            attachment.FileName = filename;
            attachment.MimeType = mimeType;
            attachment.AttachmentID = id;
        }
    }
}
