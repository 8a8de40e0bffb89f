using System.IO;
using WinApp.Enums;

namespace WinApp.UICommon
{
    // Where the signed-in user's own files (saved grid layouts, dashboards) are kept.
    public static class ProfileHelper
    {
        // A folder per user: under the configured profile folder when profiles are stored in a folder, else under AppData.
        public static string CurrentUserProfileDirectory
        {
            get
            {
                var setting = App.ProfileSetting;
                if (setting != null && setting.StorageType == UserProfileStorageType.Folder && !string.IsNullOrEmpty(setting.StorageFolder))
                {
                    var dir = Path.Combine(setting.StorageFolder, App.UserName);
                    Directory.CreateDirectory(dir);
                    return dir;
                }
                return App.CreateDirectoryUnderAppData(Path.Combine("Profiles", App.UserName));
            }
        }
    }
}
