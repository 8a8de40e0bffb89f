using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;
using Exception = System.Exception;
using WinApp.DataHelpers;
using WinApp.Email;
using Attachment = Microsoft.Office.Interop.Outlook.Attachment;

namespace WinApp.GeneralModules.Email
{
    /// <summary>
    /// Describes one file to attach: a display name and a path, plus media and sign-off details or
    /// a patient flag depending on the constructor used.
    /// </summary>
    public class AttachmentFileInfo
    {
        /// <summary>
        /// This constructor leaves MediaID at 0, sign-off off and the sign-off fields null.
        /// </summary>
        public AttachmentFileInfo(string name, string path, bool isAttachPatient)
        {
            Name = name;
            Path = path;
            IsAttachPatient = isAttachPatient;
        }

        /// <summary>
        /// Used for stored media such as forwarded attachments; IsAttachPatient stays false here.
        /// </summary>
        public AttachmentFileInfo(int mediaID, string name, string path, bool isNeedSign = false, string signoff = "", int? signoffMessageId = null)
        {
            MediaID = mediaID;
            Name = name;
            Path = path;
            IsNeedSignoff = isNeedSign;
            Signoff = signoff;
            SignoffMessageID = signoffMessageId;
        }

        public int MediaID { get; set; }

        public int? SignoffMessageID { get; set; }

        public bool IsNeedSignoff { get; set; }

        public string Signoff { get; set; }

        public string Name { get; set; }
        public string Path { get; set; }
        public bool IsAttachPatient { get; set; }
    }

    /// <summary>
    /// Holds a composed message and opens it in Outlook through COM interop, so the user sees a
    /// prefilled mail window. Send only builds and displays the item; it does not transmit it.
    /// </summary>
    public class OutlookMail
    {
        private readonly DateTime? _deferredDeliveryTime;
        /// <summary>
        /// These defaults are replaced by the constructor, so a null passed in stays null.
        /// </summary>
        private readonly string _subject = "";
        private readonly string _to = "";
        private readonly string _cc = "";
        private readonly string _bcc = "";
        private readonly string _body = "";
        private readonly EmailPriorities _priority;
        private readonly List<AttachmentFileInfo> _liFiles;

        public OutlookMail(string subject, string to, string cc, string bcc, string body,
            List<AttachmentFileInfo> liFiles, DateTime? deferredDeliveryTime, EmailPriorities priority)
        {
            this._subject = subject;
            this._to = to;
            this._cc = cc;
            this._bcc = bcc;
            this._body = body;
            this._liFiles = liFiles;
            this._deferredDeliveryTime = deferredDeliveryTime;
            this._priority = priority;
        }

        public void Send()
        {
            // With no recipient in To, Cc or Bcc, nothing happens at all and Outlook is not
            // started.
            if (StringHelper.IsBlank(_to) && StringHelper.IsBlank(_cc) && StringHelper.IsBlank(_bcc))
                return;
            Application outLook = new Application();
            // Logs on to MAPI with no profile name or password, without a logon dialog and without
            // forcing a new session.
            outLook.GetNamespace("MAPI").Logon(null, null, false, false);

            MailItem mail = (MailItem)outLook.CreateItem(OlItemType.olMailItem);
            mail.Subject = _subject;
            mail.To = _to;
            mail.CC = _cc;
            mail.BCC = _bcc;
            mail.BodyFormat = OlBodyFormat.olFormatHTML;
            // The body is set as HTML, so plain text passed in is rendered as HTML.
            mail.HTMLBody = _body;
            if(_deferredDeliveryTime.HasValue)
                mail.DeferredDeliveryTime = _deferredDeliveryTime.Value;
            // Both Urgent and High map to Outlook's high importance; a value outside these four
            // leaves Outlook's default.
            switch (_priority)
            {
                case EmailPriorities.Urgent:
                    mail.Importance = OlImportance.olImportanceHigh;
                    break;
                case EmailPriorities.Normal:
                    mail.Importance = OlImportance.olImportanceNormal;
                    break;
                case EmailPriorities.Low:
                    mail.Importance = OlImportance.olImportanceLow;
                    break;
                case EmailPriorities.High:
                    mail.Importance = OlImportance.olImportanceHigh;
                    break;
            }
            if (_liFiles != null && _liFiles.Count > 0)
            {
                foreach (var info in _liFiles)
                {
                    // Each file is attached by value from its path, with Name as the shown
                    // attachment name; Type.Missing leaves its position to Outlook.
                    mail.Attachments.Add(info.Path, OlAttachmentType.olByValue, Type.Missing, info.Name);
                }
            }
            // The window is shown without blocking, and sending is left to the user.
            mail.Display(false);
            mail = null;
        }
    }
}
