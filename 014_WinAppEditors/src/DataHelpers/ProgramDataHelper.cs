using System;
using System.IO;

namespace WinApp.DataHelpers
{
    // Folders under the machine-wide program data folder (CommonApplicationData\ELRATIA), shared by all users.
    public static class ProgramDataHelper
    {
        public static string CreateDirectoryUnderELRATIA(string subDirectory)
        {
            var dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Constants.ELRATIA_NAME, subDirectory ?? string.Empty);
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    public static class MimeMappingHelper
    {
        // The MIME type of a file from its extension, e.g. "text/html" for a .htm file.
        public static string GetMimeMapping(string fileName)
        {
            return System.Web.MimeMapping.GetMimeMapping(fileName);
        }
    }
}
