/*
 * An AccordionControl that paints every element header itself in its CustomDrawElement handler. It
 * draws a light vertical gradient, black text indented 20 pixels, the stock expand/collapse button
 * and a one-pixel gray border, then suppresses the default painting.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Utils;
using DevExpress.XtraBars.Navigation;
using WinApp.UICommon;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public class ScanAccordionControl : AccordionControl
    {
        public ScanAccordionControl()
        {
            CustomDrawElement += accordionControl_CustomDrawElement;
        }

        private void accordionControl_CustomDrawElement(object sender, CustomDrawElementEventArgs e) {
            var r = e.ObjectInfo.HeaderBounds;
            var clrTop = Color.FromArgb(0xff, 0xfa, 0xfa, 0xfa);
            var clrBottom = Color.FromArgb(0xff, 0xeb, 0xeb, 0xeb);
            // The gradient runs from the header's top-left to its bottom-left, so the color
            // changes only vertically, from #FAFAFA at the top to #EBEBEB at the bottom.
            using (var brh = new LinearGradientBrush(new Point(r.Location.X, r.Location.Y),
                new Point(r.Left, r.Bottom), clrTop, clrBottom))
            {
                e.Graphics.FillRectangle(brh, e.ObjectInfo.HeaderBounds);
            }
            using (var sb = new SolidBrush(Color.Black))
            {
                // The text keeps the computed width but starts 20 pixels right of the computed
                // text bounds.
                e.Cache.DrawString(e.ObjectInfo.Text, e.Appearance.GetFont(), sb,
                    new Rectangle(e.ObjectInfo.TextBounds.X + 20, e.ObjectInfo.TextBounds.Y,
                        e.ObjectInfo.TextBounds.Width, e.ObjectInfo.TextBounds.Height));
            }
            e.DrawExpandCollapseButton();
            using (var pn = new Pen(Color.FromArgb(0xff, 0xa5, 0xa5, 0xa5)))
            {
                var rs = r;
                // Shrinking by one pixel per side keeps the border inside the header: a header at
                // (0,0) sized 200x30 gets its border at (1,1) sized 198x28.
                rs.Inflate(-1, -1);
                e.Graphics.DrawRectangle(pn, rs);
            }

            // Marks the header as drawn, so the control skips its own header painting, which would
            // otherwise cover this drawing.
            e.Handled = true;
        }
    }
}
