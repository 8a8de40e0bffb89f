using System;
using System.IO;
using System.Linq;

namespace WinApp.DataHelpers
{
    public static class IOHelper
    {
        // Creates the folder when missing and returns its path.
        public static string CreateDirectory(string path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            return path;
        }

        public static bool ExistsDirectory(string path) => !StringHelper.IsBlank(path) && Directory.Exists(path);

        public static bool ExistsFile(string path) => !StringHelper.IsBlank(path) && File.Exists(path);

        public static void DeleteFile(string path)
        {
            if (ExistsFile(path))
            {
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
            }
        }

        public static void DeleteDirectory(string path, bool recursive)
        {
            if (ExistsDirectory(path))
                Directory.Delete(path, recursive);
        }

        public static bool CanDirectoryWritable(string path, out string message)
        {
            message = string.Empty;
            try
            {
                CreateDirectory(path);
                var probe = Path.Combine(path, Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                message = ex.Message;
                return false;
            }
        }

        public static string RemoveInvalidFileNameChars(string fileName)
        {
            if (fileName == null)
                return null;
            var invalid = Path.GetInvalidFileNameChars();
            return new string(fileName.Where(c => !invalid.Contains(c)).ToArray());
        }
    }

    public static class FileHelper
    {
        public static void WriteAllText(string path, string contents)
        {
            var dir = Path.GetDirectoryName(path);
            if (!StringHelper.IsBlank(dir))
                IOHelper.CreateDirectory(dir);
            File.WriteAllText(path, contents);
        }

        public static string FileToBase64String(string path) => Convert.ToBase64String(File.ReadAllBytes(path));

        // A new, not yet existing file name in the folder, with the given extension.
        public static string GetTempFileName(string folder, string extension)
        {
            IOHelper.CreateDirectory(folder);
            extension = StringHelper.IsBlank(extension) ? string.Empty : (extension.StartsWith(".") ? extension : "." + extension);
            string path;
            do
            {
                path = Path.Combine(folder, Guid.NewGuid().ToString("N") + extension);
            } while (File.Exists(path));
            return path;
        }
    }

    public static class ImageHelper
    {
        public static string ImageToBase64(System.Drawing.Image image)
        {
            using (var ms = new MemoryStream())
            {
                image.Save(ms, image.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.MemoryBmp.Guid ? System.Drawing.Imaging.ImageFormat.Png : image.RawFormat);
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }
}
