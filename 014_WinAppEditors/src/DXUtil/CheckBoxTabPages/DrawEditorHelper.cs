/*
 * Paints a repository item's editor straight onto a Graphics surface, with no hosted control, by
 * building a view info and painter for the given value and bounds.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using System.Drawing;

namespace WinApp.Editors.DXUtil.CheckBoxTabPages
{
    public static class DrawEditorHelper
    {
        public static void DrawEdit(Graphics g, RepositoryItem edit, System.Drawing.Rectangle r, object value)
        {
            var vi = (BaseEditViewInfo)edit.CreateViewInfo();
            var pnt = edit.CreatePainter();
            vi.EditValue = value;
            vi.Bounds = r;
            // Layout must be calculated before drawing, or the painter has no element bounds to
            // use.
            vi.CalcViewInfo(g);
            ControlGraphicsInfoArgs args = new ControlGraphicsInfoArgs(vi, new GraphicsCache(g), r);
            pnt.Draw(args);
            // The cache wraps the caller's Graphics and is disposed once the painter has drawn.
            args.Cache.Dispose();
        }
    }
}
