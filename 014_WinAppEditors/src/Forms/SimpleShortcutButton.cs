/*
 * Adapts a DevExpress SimpleButton to IShortcutButton, passing click, visibility and tooltip
 * through to the wrapped button so that shortcut handling can press it without knowing the control
 * type.
 */
using DevExpress.XtraEditors;

namespace WinApp.Editors.Forms
{
    // A SimpleButton seen as a shortcut button (F2/F3, Insert/Delete).
    public class SimpleShortcutButton : IShortcutButton
    {
        private readonly SimpleButton _button;

        public SimpleShortcutButton(SimpleButton button)
        {
            _button = button;
        }

        public void PerformClick()
        {
            _button.PerformClick();
        }

        public bool Visible => _button.Visible;

        public string ToolTip
        {
            set { _button.ToolTip = value; }
        }
    }
}
