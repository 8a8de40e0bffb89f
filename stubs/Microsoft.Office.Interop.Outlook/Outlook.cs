// Stand-in for Microsoft.Office.Interop.Outlook: Outlook is not installed, so starting it fails as COM does when the program is missing.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0 }
    public enum OlBodyFormat { olFormatUnspecified = 0, olFormatPlain = 1, olFormatHTML = 2, olFormatRichText = 3 }
    public enum OlImportance { olImportanceLow = 0, olImportanceNormal = 1, olImportanceHigh = 2 }
    public enum OlAttachmentType { olByValue = 1, olByReference = 4, olEmbeddeditem = 5, olOLE = 6 }

    public interface NameSpace { void Logon(object profile, object password, object showDialog, object newSession); }
    public interface Attachment { string FileName { get; } }
    public interface Attachments { Attachment Add(object source, object type, object position, object displayName); }

    public interface MailItem
    {
        string Subject { get; set; }
        string To { get; set; }
        string CC { get; set; }
        string BCC { get; set; }
        OlBodyFormat BodyFormat { get; set; }
        string HTMLBody { get; set; }
        DateTime DeferredDeliveryTime { get; set; }
        OlImportance Importance { get; set; }
        Attachments Attachments { get; }
        void Display(object modal);
    }

    public class Application
    {
        // REGDB_E_CLASSNOTREG: the Outlook.Application class is not registered.
        public Application() { throw new COMException("Microsoft Outlook is not installed on this computer.", unchecked((int)0x80040154)); }
        /// <summary>
        /// Unreachable, because the constructor always throws. In Outlook, GetNamespace("MAPI")
        /// returns the session namespace and CreateItem returns a new item; in this stub both
        /// throw.
        /// </summary>
        public NameSpace GetNamespace(string type) { throw new InvalidOperationException(); }
        public object CreateItem(OlItemType type) { throw new InvalidOperationException(); }
    }
}
