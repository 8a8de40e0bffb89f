/*
 * Loads an image embedded in this assembly by its name and returns a copy that outlives the
 * resource stream.
 */
using System.Drawing;
using System.IO;

namespace PaintDotNet.Resources
{
    public static class PdnResources
    {
        // Images are embedded as PaintDotNet.Resources.<name>; a name with no image yields null.
        public static Image GetImage(string name)
        {
            using (Stream stream = typeof(PdnResources).Assembly.GetManifestResourceStream("PaintDotNet.Resources." + name))
            {
                if (stream == null)
                {
                    return null;
                }

                using (Image image = Image.FromStream(stream))
                {
                    // The copy is needed because an image read by FromStream depends on its stream
                    // staying open, and both are disposed on return.
                    return new Bitmap(image);
                }
            }
        }
    }
}
