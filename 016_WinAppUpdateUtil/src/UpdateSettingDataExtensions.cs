/*
 * Turns the FTP address or local folder in the update settings into a URL string with a scheme,
 * and can append a relative path to that URL.
 */
using System;
using WinApp.UpdateUtil.Enums;
using WinApp.UpdateUtil.DownloadUpload.Common;

namespace WinApp.UpdateUtil
{
    public static class UpdateSettingDataExtensions
    {
        public static string GetRemoteUrlWithProtocol(this IUpdateSettingData data)
        {
            Uri uri = null;
            string path = null;
            if (data.UpdateMethod == UpdateMethod.FTP)
            {
                path = data.FtpUrl.Replace("\\\\", "//").Replace("\\", "/");
                if (!Uri.TryCreate(path, UriKind.RelativeOrAbsolute, out uri))
                {
                    return string.Empty;
                }
                if (uri.IsAbsoluteUri)
                {
                    return path;
                }
                return "ftp://" + path;
            }
            else if (data.UpdateMethod == UpdateMethod.Folder)
            {                
                path = data.LocalFolder.Replace("\\\\", "//").Replace("\\", "/");
                // A bare drive such as c: becomes c:/, which Uri parses as an absolute path, so it
                // is returned unchanged.
                if (path.EndsWith(":"))
                {
                    // c:
                    path = path + "/";
                }
                if (!Uri.TryCreate(path, UriKind.RelativeOrAbsolute, out uri))
                {
                    return string.Empty;
                }
                if (uri.IsAbsoluteUri)
                {
                    return path;
                }
                return "file://" + path;
            }
            // Any other update method gives an empty string, as does text that Uri cannot parse.
            return string.Empty;
        }

        public static string _CombineRemoteUrlWithProtocol(this IUpdateSettingData data, string toBeAppendedUri)
        {
            // If the combined text is not an absolute URI, resultUri stays null and the base URL
            // is returned without the appended part.
            Uri.TryCreate(UriHelper.Combine(data.RemoteUrlWithProtocol, toBeAppendedUri), UriKind.Absolute, out var resultUri);
            if (resultUri == null)
            {
                return data.RemoteUrlWithProtocol;
            }
            return resultUri.AbsoluteUri;
        }
    }
}
