/*
 * Paints BaseCompositeEdit. When the view info disallows content drawing, it only fills the strips
 * of the content area that UserControlTextRect does not cover, and the child paints its own
 * rectangle. It draws the display text itself when content drawing is allowed, or when the owner's
 * child exists but is hidden.
 */
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Skins;
using DevExpress.XtraEditors.ViewInfo;

namespace WinApp.Editors.Controls
{
    using DevExpress.Utils;
    using DevExpress.Utils.Drawing;
    using DevExpress.XtraEditors.Drawing;
    using DevExpress.XtraEditors.ViewInfo;

    public class BaseUserControlPainter : BaseEditPainter
    {
        /// <summary>
        /// Fills up to four strips of the content rect: above, below, left and right of the text
        /// rect, skipping any with no size. For content (0,0,100,20) and text (1,3,98,14) the
        /// strips are the top 3 rows, the bottom 3 rows from Y 17, column 0 and column 99. Nothing
        /// is filled when the rects match, the text rect is empty or background filling is off.
        /// </summary>
        protected virtual void DrawTextBoxArea(ControlGraphicsInfoArgs info)
        {
            BaseUserControlEditViewInfo vi = info.ViewInfo as BaseUserControlEditViewInfo;
            if (!vi.FillBackground || vi.UserControlTextRect == vi.ContentRect || vi.UserControlTextRect.IsEmpty) return;
            Brush backBrush = vi.PaintAppearance.GetBackBrush(info.Cache, vi.Bounds);
            Rectangle ct = vi.ContentRect;

            ct.Height = vi.UserControlTextRect.Y - vi.ContentRect.Y;
            if (ct.Height > 0) info.Paint.FillRectangle(info.Graphics, backBrush, ct);

            ct.Y = vi.UserControlTextRect.Bottom;
            ct.Height = vi.ContentRect.Bottom - vi.UserControlTextRect.Bottom;
            if (ct.Height > 0) info.Paint.FillRectangle(info.Graphics, backBrush, ct);

            ct = vi.ContentRect;
            ct.Width = vi.UserControlTextRect.X - vi.ContentRect.X;
            if (ct.Width > 0) info.Paint.FillRectangle(info.Graphics, backBrush, ct);

            ct = vi.ContentRect;
            ct.X = vi.UserControlTextRect.Right;
            ct.Width = vi.ContentRect.Right - vi.UserControlTextRect.Right;
            if (ct.Width > 0) info.Paint.FillRectangle(info.Graphics, backBrush, ct);
        }

        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            BaseUserControlEditViewInfo ei = info.ViewInfo as BaseUserControlEditViewInfo;
            if (!ei.AllowDrawContent)
            {
                this.DrawTextBoxArea(info);
                if ((ei.OwnerEdit == null) || (ei.OwnerEdit.UserControl == null) || ei.OwnerEdit.UserControl.Visible)
                    return;
            }
            base.DrawContent(info);
            this.DrawText(info);
        }

        /// <summary>
        /// With field bindings shown and a binding text present, nothing is drawn. Otherwise the
        /// display text goes into UserControlTextRect, on glass or through DrawString.
        /// </summary>
        protected void DrawText(ControlGraphicsInfoArgs info)
        {
            BaseUserControlEditViewInfo ei = info.ViewInfo as BaseUserControlEditViewInfo;
            if (ei.AllowDrawText)
            {
                Rectangle bounds = ei.UserControlTextRect;

                if (BaseEditViewInfo.ShowFieldBindings && ei.GetDataBindingText() != "")
                {
                    return;
                }
                else
                    if (info.IsDrawOnGlass)
                        ObjectPainter.DrawTextOnGlass(info.Graphics, ei.PaintAppearance, ei.DisplayText, bounds, ei.PaintAppearance.GetStringFormat());
                    else
                        this.DrawString(info, bounds, ei.DisplayText, ei.PaintAppearance);
            }
        }

        /// <summary>
        /// Uses the appearance's string format resolved against the view info's default text
        /// options.
        /// </summary>
        protected virtual void DrawString(ControlGraphicsInfoArgs info, Rectangle bounds, string text, AppearanceObject appearance)
        {
            if (info.IsDrawOnGlass)
            {
                ObjectPainter.DrawTextOnGlass(info.Graphics, appearance, text, bounds);
                return;
            }
            appearance.DrawString(info.Cache, text, bounds, appearance.GetForeBrush(info.Cache), appearance.GetTextOptions().GetStringFormat(info.ViewInfo.DefaultTextOptions));
        }
    }
}
