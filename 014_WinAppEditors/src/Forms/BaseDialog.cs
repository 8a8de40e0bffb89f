using System.Windows.Forms;

namespace WinApp.Editors.Forms
{
    // A modal window: fixed border, centred on its owner, no minimize/maximize, not in the taskbar.
    public class BaseDialog : BaseWindow
    {
        public BaseDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }
    }
}
