/*
 * Loads a toolbox-style bitmap for a control type from an embedded resource named after the type's
 * full name plus ".bmp". It falls back through the base types until Control is reached, and
 * returns null when no resource is found or the lookup throws.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public static class IconHelper
    {
        public static Bitmap GetIcon(Type controlType)
        {
            using (var stream = GetImageStream(controlType))
            {
                if (stream == null)
                {
                    return null;
                }
                // Copies the image into a new Bitmap before the stream is disposed, then makes the
                // color of the lower-left pixel transparent.
                var bitmap = new Bitmap(Image.FromStream(stream));
                bitmap.MakeTransparent();
                return bitmap;
            }
        }

        private static Stream GetImageStream(Type controlType)
        {
            try
            {
                var stream = controlType.Assembly.GetManifestResourceStream(controlType + ".bmp");
                // Control itself is never searched. A null BaseType means the chain ended without
                // reaching Control.
                for (var type = controlType; stream == null && type != typeof(Control); type = type.BaseType)
                {
                    if (type == null)
                    {
                        return null;
                    }
                    stream = type.Assembly.GetManifestResourceStream(type + ".bmp");
                }
                return stream;
            }
            catch
            {
                return null;
            }
        }
    }
}
