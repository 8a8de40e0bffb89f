using System.ComponentModel;
using System.Windows.Forms;

namespace WinApp.Editors.Controls
{
    // A rich text box whose content is read and written as HTML.
    [ToolboxItem(true)]
    public class RichTextboxControl : UserControl
    {
        private readonly SlimRichTextBox _richTextBox = new SlimRichTextBox { Dock = DockStyle.Fill };

        public RichTextboxControl()
        {
            Controls.Add(_richTextBox);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string HtmlText
        {
            get { return _richTextBox.HtmlText; }
            set { _richTextBox.HtmlText = value; }
        }

        public bool ReadOnly
        {
            get { return _richTextBox.ReadOnly; }
            set { _richTextBox.ReadOnly = value; }
        }
    }
}
