using System.ComponentModel;
using DevExpress.XtraRichEdit;
using ExtendedRichTextBox;

namespace WinApp.Editors.Controls
{
    /// <summary>
    /// A class that provides an interface to programmatically modify the text and styling of the control.
    /// </summary>
    [ToolboxItem(true)]
    public class SlimRichTextBox : RichTextBoxPrintCtrl
    {
        /// <summary>
        /// HTML version of this editor object.
        /// </summary>
        public string HtmlText
        {
            // Each read converts the current Rtf to HTML through a new document server. Nothing is
            // cached, so every access pays for a full conversion.
            get
            {
                using (var richEditDocumentServer = new RichEditDocumentServer { RtfText = this.Rtf })
                {
                    return richEditDocumentServer.HtmlText;
                } 
            }

            // Each write parses the HTML into a temporary server and replaces the whole Rtf,
            // including the current selection and formatting.
            set
            {
                using (var richEditDocumentServer = new RichEditDocumentServer())
                {
                    richEditDocumentServer.HtmlText = value;
                    this.Rtf = richEditDocumentServer.RtfText;
                } 
            } 
        }
	}
}
