/*
 * Wraps one base64-encoded attachment with its file name and MIME type and writes it out to files
 * in the temporary message-attachment directory. Each attachment can be decoded to its own file,
 * and image attachments can also be appended in order into a rich edit document and exported as a
 * single PDF.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using WinApp.DataHelpers;
using WinApp.GeneralModules.Email;
using WinApp.UICommon;

namespace WinApp.GeneralModules.DataAccess.BizEntities
{
  public class UpdoxMessageAttachment
  {
    public string Content { get; set; }

    public string MimeType { get; set; }

    public string FileName { get; set; }

    /// <summary>
    /// Substring checks run in order: any type containing "image" counts as Image before "pdf" is
    /// tested, and everything else is Other.
    /// </summary>
    public UpdoxMimeType MimeType_X
    {
      get
      {
        if (MimeType.Contains("image"))
          return UpdoxMimeType.Image;
        else if (MimeType.Contains("pdf"))
          return UpdoxMimeType.Pdf;
        else
          return UpdoxMimeType.Other;
      }
    }

    public AttachmentFileInfo CreateAttachFileInfo(Entities.Message message)
    {
      var attachment = new AttachmentFileInfo(message.GetNewFileID(), FileName, CreateLocalFile(), false, "");
      return attachment;
    }

    public static string CombineImagesToOnePdf(IList<UpdoxMessageAttachment> attachments)
    {
      var richEdit = new RichEditDocumentServer();
      var imageAttachments = attachments.Where(x => x.MimeType_X == UpdoxMimeType.Image).ToList();
      // If there are no image attachments, no PDF is written and an empty string is returned.
      if (imageAttachments.Count == 0)
        return string.Empty;

      foreach (var item in imageAttachments)
      {
        item.WriteImageToRichEdit(richEdit);
      }
      var tempDir = WinApp.UICommon.L.Get<ILocalMultimediaOption>().GetTempMessageAttachmentDir();

      // The PDF is named after the first attachment in the full list, not the first image, with
      // its extension replaced by .pdf; any existing file at that path is deleted before export.
      var fileName = attachments[0].FileName.RemoveIllegFileNameChars();
      fileName = Path.GetFileNameWithoutExtension(fileName) + ".pdf";
      var fileFullName = Path.Combine(tempDir, fileName);
      IOHelper.DeleteFile(fileFullName);
      richEdit.ExportToPdf(fileFullName);
      return fileFullName;
    }

    public void WriteImageToRichEdit(RichEditDocumentServer richEdit)
    {
      // Each image is inserted at the current end of the document, so calling this in sequence
      // keeps the attachments in order.
      var startPos = richEdit.Document.Range.End;
      var imageOrg = Content.Base64ToImage();
      var image = imageOrg.ResizeImage(700);
      richEdit.Document.Images.Insert(startPos, image);
    }

    public string CreateLocalFile()
    {
      var tempDir = WinApp.UICommon.L.Get<ILocalMultimediaOption>().GetTempMessageAttachmentDir();
      var fileName = FileName.RemoveIllegFileNameChars();
      var localFile = Path.Combine(tempDir, fileName);
      // With no content, the path is still returned but nothing is written to it.
      if (Content == null)
        return localFile;
      if (MimeType_X == UpdoxMimeType.Image)
      {
        using (var image = Content.Base64ToImage())
        {
          image.Save(localFile);
        }
      }
      else if (MimeType_X == UpdoxMimeType.Pdf)
      {
        using (var fileStream = File.Create(localFile))
        {
          var bytes = Convert.FromBase64String(Content);
          fileStream.Write(bytes, 0, bytes.Length);
        }
      }
      else
      {
        // Other types are decoded and written as raw bytes.
        File.WriteAllBytes(localFile, Convert.FromBase64String(Content));
      }
      return localFile;
    }
  }
}
