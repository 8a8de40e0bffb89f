/*
 * Builds an upload attachment from an AttachmentFileInfo: the file name, a MIME type mapped from
 * the path, and base64 content read from disk.
 */
using System.Drawing;
using WinApp.DataHelpers;
using WinApp.GeneralModules.Email;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class UpdoxAttachmentFile : AttachmentObject
    {
        public string name { get; set; }

        public static UpdoxAttachmentFile CreateInstance(AttachmentFileInfo attachmentFile)
        {
            UpdoxAttachmentFile transformObj = new UpdoxAttachmentFile
            {
                fileName = attachmentFile.Name,
                mimeType = MimeMappingHelper.GetMimeMapping(attachmentFile.Path)
            };

            // Assigned after the initializer because GetContent needs the resolved mimeType; the
            // name property is left unset.
            transformObj.content = GetContent(attachmentFile, transformObj.mimeType);

            return transformObj;
        }

        private static string GetContent(AttachmentFileInfo attachmentFile, string mimeType)
        {
            // Any MIME type containing "image" is loaded as an Image and encoded by ImageHelper;
            // all others go through FileHelper as raw file bytes.
            if (mimeType.Contains("image"))
            {
                return ImageHelper.ImageToBase64(Image.FromFile(attachmentFile.Path));
            }

            return FileHelper.FileToBase64String(attachmentFile.Path);
        }
    }
}
