/*
 * A ribbon group named ColorGroup, captioned Colors, created without items.
 */
namespace PaintDotNet.Menus
{
    public class ColorPageGroup
        : PdnPageGroup
    {
        public ColorPageGroup()
        {
            this.Name = "ColorGroup";
            this.Text = "Colors";
        }
    }
}
