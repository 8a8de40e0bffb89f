using System.Drawing;
using System.Windows.Forms;

namespace MelriRel.DataControls
{
    public partial class CodeDescriptionPopupContainerControl
    {
        // The header check box: centred in the header cell, checked or not.
        private static void DrawCheckBox(Graphics g, Rectangle bounds, bool isChecked)
        {
            var size = 13;
            var box = new Rectangle(bounds.X + (bounds.Width - size) / 2, bounds.Y + (bounds.Height - size) / 2, size, size);
            ControlPaint.DrawCheckBox(g, box, isChecked ? ButtonState.Checked : ButtonState.Normal);
        }
    }
}
