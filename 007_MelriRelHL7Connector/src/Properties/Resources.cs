// The connector's two segment icons, drawn at first use (the original image files are not in the repository).
using System.Drawing;

namespace MelriRel.HL7Connector.Properties
{
    internal static class Resources
    {
        private static Bitmap _segment;
        private static Bitmap _segmentGroup;

        // A single bar: one segment.
        internal static Bitmap segment => _segment ?? (_segment = Draw(1));

        // Three stacked bars: a group of segments.
        internal static Bitmap segment_group => _segmentGroup ?? (_segmentGroup = Draw(3));

        private static Bitmap Draw(int bars)
        {
            var bitmap = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(bitmap))
            {
                for (int i = 0; i < bars; i++)
                {
                    int top = bars == 1 ? 5 : 1 + i * 5;
                    g.FillRectangle(Brushes.SteelBlue, 2, top, 12, 4);
                }
            }
            return bitmap;
        }
    }
}
