/*
 * Reports a display area shrunk by both scrollbars, so the content rectangle leaves room for each
 * bar.
 */
using System.Drawing;
using DevExpress.XtraEditors;

namespace WinApp.GeneralModules.Controls {
    public class JNScrollableControl : XtraScrollableControl {
        public override Rectangle DisplayRectangle {
            get {
                var display = base.DisplayRectangle;
                // Both bars are subtracted whether or not they are shown. For example, 300x200
                // with 17-pixel bars gives 283x183.
                return new Rectangle(display.X, display.Y, display.Width - this.VScrollBar.Width, display.Height - this.HScrollBar.Height);
            }
        }
    }
}
