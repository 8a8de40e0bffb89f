// Stands in for DevExpress (DevExpress.Utils.Text): plain text drawing with an appearance.
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils.Text
{
    public class StringPainter
    {
        public static StringPainter Default { get; } = new StringPainter();

        public void DrawString(GraphicsCache cache, AppearanceObject appearance, string text, Rectangle bounds)
        {
            ObjectPainter.DrawTextOnGlass(cache.Graphics, appearance, text ?? string.Empty, bounds);
        }
    }
}
