/*
 * Reads both user-profile storage settings in one data call and builds a ProfileSetting from them.
 * The storage type defaults to Code when its stored value is blank, and the folder value is passed
 * on as read.
 */
using System;
using WinApp.DataHelpers;
using WinApp.Enums;
using WinApp.GeneralModules.DataAccess;

namespace WinApp.GeneralModules.Helpers
{
    using Accessor = WinApp.GeneralModules.DataAccess.Accessor;
    public static class ProfileSettingHelper
    {
        public static ProfileSetting GetProfileSetting()
        {
            SettingCollection settings = Accessor.SettingDAO.GetSettings(new string[] { "USER_PROFILE_STORAGE_TYPE", "USER_PROFILE_STORAGE_FOLDER" });
            UserProfileStorageType profileStorageType = UserProfileStorageType.Code;
            // Enum.Parse here is case-sensitive and throws ArgumentException when the stored text
            // names no UserProfileStorageType member.
            if (StringHelper.IsBlank(settings.GetValue("USER_PROFILE_STORAGE_TYPE")))
                profileStorageType = UserProfileStorageType.Code;
            else
                profileStorageType = (UserProfileStorageType)Enum.Parse(typeof(UserProfileStorageType), settings.GetValue("USER_PROFILE_STORAGE_TYPE"));

            return new ProfileSetting(profileStorageType, settings.GetValue("USER_PROFILE_STORAGE_FOLDER"));
        }
    }
}
