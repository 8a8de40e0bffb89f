// Quick words of a note: hyperlinks whose query names their type (?type=Req), shown in their own colour.
using System.Drawing;

namespace MelriRel.DataAccess.Enums
{
    public sealed class QuickWordType
    {
        private QuickWordType(string hyperlinkValue, Color foreColor)
        {
            HyperlinkValue = hyperlinkValue;
            ForeColor = foreColor;
        }

        public static readonly QuickWordType Tab = new QuickWordType("Tab", Color.Blue);

        public static readonly QuickWordType Req = new QuickWordType("Req", Color.Red);

        public string HyperlinkValue { get; }

        public Color ForeColor { get; }
    }
}
