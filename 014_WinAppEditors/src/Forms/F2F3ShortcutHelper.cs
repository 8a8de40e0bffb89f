using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WinApp.Editors.Forms
{
    // F2 presses Apply and F3 presses OK (save and close), when the button is visible and enabled.
    public static class F2F3ShortcutHelper
    {
        public static void SetToolTip(SimpleButton applyButton, SimpleButton okButton)
        {
            if (applyButton != null && applyButton.Visible) applyButton.ToolTip = "F2";
            if (okButton != null && okButton.Visible) okButton.ToolTip = "F3";
        }

        public static bool ProcessCmdKey(Keys keyData, SimpleButton applyButton, SimpleButton okButton)
        {
            var button = keyData == Keys.F2 ? applyButton : keyData == Keys.F3 ? okButton : null;
            if (button == null || !button.Visible || !button.Enabled) return false;
            button.PerformClick();
            return true;
        }
    }
}
