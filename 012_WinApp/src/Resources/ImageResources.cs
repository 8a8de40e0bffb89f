// The shared toolbar and message images (blank placeholders of their sizes; the product's artwork is not in the repository).
using System.Drawing;

namespace WinApp.Resources
{
    public static class ImageResources
    {
        private static Bitmap Blank(int size) { return new Bitmap(size, size); }
        public static Image Action_Close => Blank(16);
        public static Image NewMail_32x32 => Blank(32);
        public static Image edit_16 => Blank(16);
        public static Image delete16 => Blank(16);
    }
}
