using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WinApp.Editors.Forms
{
    // A dialog with a single Close button; Esc closes it as well.
    public class CloseDialog : BaseDialog
    {
        protected SimpleButton btnClose;
        private readonly Panel _pnlClose;

        public CloseDialog()
        {
            btnClose = new SimpleButton { Name = "btnClose", Text = "Close", Size = new System.Drawing.Size(75, 23), DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            _pnlClose = new Panel { Dock = DockStyle.Bottom, Height = 33 };
            _pnlClose.Controls.Add(btnClose);
            btnClose.Location = new System.Drawing.Point(_pnlClose.Width - btnClose.Width - 5, 5);
            btnClose.Click += (s, e) => Close();
            Controls.Add(_pnlClose);
            CancelButton = btnClose;
        }

        protected override IButtonControl CloseButton => btnClose;
    }
}
