/*
 * Puts a close panel along the dialog's bottom, wires its button to close the form, makes it the
 * cancel button and returns it through the CloseButton override.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WinApp.Editors.Forms
{
    // A dialog with a single Close button; Esc closes it as well.
    public class CloseDialog : BaseDialog
    {
        protected SimpleButton btnClose;
        protected WinApp.Editors.Panels.ClosePanel pnlClose;

        public CloseDialog()
        {
            pnlClose = new WinApp.Editors.Panels.ClosePanel { Dock = DockStyle.Bottom, Name = "pnlClose" };
            // The button belongs to the panel; this field only refers to it.
            btnClose = pnlClose.CloseButton;
            btnClose.Click += (s, e) => Close();
            Controls.Add(pnlClose);
            CancelButton = btnClose;
        }

        protected override IButtonControl CloseButton => btnClose;
    }
}
