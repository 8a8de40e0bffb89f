/*
 * Button-press event arguments with a settable Cancel flag for handlers, false unless passed in.
 */
using DevExpress.XtraEditors.Controls;

namespace WinApp.Editors.Controls
{
    public class BeforeButtonPressedEventArgs : ButtonPressedEventArgs
    {
        public bool Cancel { get; set; }
        public BeforeButtonPressedEventArgs(EditorButton button) : base(button)
        {
            this.Cancel = false;
        }
        public BeforeButtonPressedEventArgs(EditorButton button, bool cancel) : base(button)
        {
            this.Cancel = cancel;
        }
    }
}
