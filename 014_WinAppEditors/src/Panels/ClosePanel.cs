// The bottom strip of a close dialog: a panel holding the Close button at its right.
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace WinApp.Editors.Panels
{
    public class ClosePanel : UserControl
    {
        public ClosePanel()
        {
            // 33 pixels fits one 23-pixel button with a 5-pixel margin above it.
            Height = 33;
            Panel = new PanelControl { Dock = DockStyle.Fill, BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder };
            // DialogResult.Cancel lets a click close a modal dialog with Cancel without any
            // handler.
            CloseButton = new SimpleButton { Name = "btnClose", Text = "Close", Size = new System.Drawing.Size(75, 23), DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            Panel.Controls.Add(CloseButton);
            Controls.Add(Panel);
            // Placed using the default width at construction (150 - 75 - 5 = 70), and the right
            // anchor then keeps that 5-pixel gap as the panel is resized.
            CloseButton.Location = new System.Drawing.Point(Width - CloseButton.Width - 5, 5);
        }

        public PanelControl Panel { get; }
        public SimpleButton CloseButton { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}
