using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WinApp.Editors.DXUtil.Extensions
{
    public static class ControlExtensions
    {
        // Every control below this one, depth first, that is a T.
        public static IEnumerable<T> Descendants<T>(this Control control) where T : class
        {
            foreach (Control child in control.Controls)
            {
                var t = child as T;
                if (t != null)
                    yield return t;
                foreach (var d in child.Descendants<T>())
                    yield return d;
            }
        }

        public static T FirstOrDefault<T>(this Control control, Func<T, bool> predicate) where T : class
        {
            return control.Descendants<T>().FirstOrDefault(predicate);
        }

        public static T FirstOrDefault<T>(this Control control) where T : class
        {
            return control.Descendants<T>().FirstOrDefault();
        }

        // Layout helpers: line a control up with another and return it for chaining.
        public static T AlignLeft<T>(this T control, Control target) where T : Control { control.Left = target.Left; return control; }
        public static T AlignMiddle<T>(this T control, Control target) where T : Control { control.Top = target.Top + (target.Height - control.Height) / 2; return control; }
        public static T MakeSameSize<T>(this T control, Control target) where T : Control { control.Size = target.Size; return control; }

        // True when the editor shows no text.
        public static bool IsEmpty(this BaseEdit edit)
        {
            return string.IsNullOrWhiteSpace(edit.Text);
        }

        // Makes every editor below the control read-only.
        public static void SetChildrenReadOnly(this Control control)
        {
            foreach (var edit in control.Descendants<BaseEdit>())
                edit.Properties.ReadOnly = true;
        }

        // Shows the UAC shield on a button whose action needs administrator rights.
        public static void AddUACShieldImage(this SimpleButton button)
        {
            button.Image = new Bitmap(SystemIcons.Shield.ToBitmap(), 16, 16);
            button.ImageLocation = ImageLocation.MiddleLeft;
        }
    }
}
