using System.ComponentModel;
using System.Windows.Forms;

namespace WinApp.Editors.Controls
{
    // A rich text editor whose content is read and written as HTML; hyperlink clicks are raised as HyperlinkClick.
    [ToolboxItem(true)]
    public class RichTextboxControl : UserControl, IRichEditUserControl
    {
        private readonly BaseRichEditControl _richEdit = new BaseRichEditControl { Dock = DockStyle.Fill };

        public RichTextboxControl()
        {
            Controls.Add(_richEdit);
            _richEdit.HyperlinkClick += (s, e) => HyperlinkClick?.Invoke(this, e);
        }

        public event DevExpress.XtraRichEdit.HyperlinkClickEventHandler HyperlinkClick;

        public BaseRichEditControl RichEdit => _richEdit;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string HtmlText
        {
            get { return _richEdit.HtmlText; }
            set { _richEdit.HtmlText = value; }
        }

        // The plain text of the editor.
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get { return _richEdit.Text; }
            set { _richEdit.Text = value; }
        }

        public bool ReadOnly
        {
            get { return _richEdit.ReadOnly; }
            set { _richEdit.ReadOnly = value; }
        }

        // Inserts the text at the caret.
        public void InsertText(string text)
        {
            _richEdit.Document.InsertText(_richEdit.Document.CaretPosition, text);
        }
    }
}
