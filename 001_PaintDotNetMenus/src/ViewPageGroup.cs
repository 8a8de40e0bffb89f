/*
 * A ribbon group named ViewGroup, captioned View, created without items.
 */
namespace PaintDotNet.Menus
{
    public class ViewPageGroup
        : PdnPageGroup
    {
        public ViewPageGroup()
        {
            this.Name = "ViewGroup";
            this.Text = "View";
        }
    }
}
