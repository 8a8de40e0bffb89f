using System;
using System.IO;
using System.Text.RegularExpressions;

namespace WinApp
{
    // Stored files are named "<timestamp>_<original name>" so that two files with the same name never clash.
    public static class TimestampFileName
    {
        private static readonly Regex TimestampPrefix = new Regex(@"^\d{17}_");

        public static string GenerateFileName(string fileName)
        {
            return DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + Path.GetFileName(fileName);
        }

        // The same for a name given without its extension (".jpg").
        public static string GenerateFileName(string fileNameWithoutExtension, string extension)
        {
            return GenerateFileName(fileNameWithoutExtension + extension);
        }

        // The name without its folder; with removeTimestamp also without the timestamp prefix.
        public static string GetShortFileName(string fileName, bool removeTimestamp)
        {
            if (string.IsNullOrEmpty(fileName))
                return fileName;
            var name = Path.GetFileName(fileName);
            return removeTimestamp ? TimestampPrefix.Replace(name, string.Empty) : name;
        }
    }

    public static class ImageExtensions
    {
        // A copy scaled to the given width, keeping the aspect ratio; a narrower image is returned as it is.
        public static System.Drawing.Image ResizeImage(this System.Drawing.Image image, int width)
        {
            if (image == null || image.Width <= width)
                return image;
            int height = (int)Math.Round(image.Height * (double)width / image.Width);
            return new System.Drawing.Bitmap(image, width, Math.Max(1, height));
        }
    }
}
