/*
 * A ribbon group named ImageGroup, captioned Image, created without items.
 */
namespace PaintDotNet.Menus
{
    public class ImagePageGroup
        : PdnPageGroup
    {
        public ImagePageGroup()
        {
            this.Name = "ImageGroup";
            this.Text = "Image";
        }
    }
}
