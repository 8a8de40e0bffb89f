/*
 * Reads the configured media storage from settings and turns it into a setting object. The result
 * is a shared folder with optional credentials, the database, or a local computer directory for
 * any other value. CreateInstance is the only way to build one because the constructor is private.
 */
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Enums;

namespace WinApp.GeneralModules.Controls
{
    public class OriginalStorageSetting
    {
        public int StorageType { get; set; }
        public string Folder { get; set; }
        public MultimediaCredential RemoteServer { get; set; }

        private OriginalStorageSetting(int storageType, string folder, MultimediaCredential remoteServer)
        {
            StorageType = storageType;
            Folder = folder;
            RemoteServer = remoteServer;
        }

        public static OriginalStorageSetting CreateInstance()
        {
            // These values are compared with the raw setting; any other number, including 0, leads
            // to the local computer case.
            const int STORAGE_FOLDER = 1;
            const int DATABASE = 2;

            // A missing storage type setting row reads as 0, which falls back to the local computer.
            var storageType = NumericHelper.GetInt(SettingDAO.GetSingle("MULTIMEDIA_STORAGE_TYPE")?.Value);
            if (storageType == STORAGE_FOLDER)
            {
                MultimediaCredential credential = null;

                var userNameSetting = SettingDAO.GetSingle("MULTIMEDIA_STORAGE_FOLDER_USERNAME");
                var passwordSetting = SettingDAO.GetSingle("MULTIMEDIA_STORAGE_FOLDER_PASSWORD");
                var domainNameSetting = SettingDAO.GetSingle("MULTIMEDIA_STORAGE_FOLDER_DOMAIN");
                var folder = SettingDAO.GetSingle("MULTIMEDIA_STORAGE_FOLDER")?.Value;
                // Credentials are built only when all three setting rows exist, and the folder is
                // kept even without them.
                if (userNameSetting != null && passwordSetting != null && domainNameSetting != null)
                {
                    credential = new MultimediaCredential
                    {
                        Folder = folder,
                        DomainName = domainNameSetting.Value,
                        Password = passwordSetting.Value,
                        UserName = userNameSetting.Value
                    };
                }
                return new OriginalStorageSetting(storageType, folder, credential);
            }

            // Database storage carries no folder or credentials.
            if (storageType == DATABASE)
                return new OriginalStorageSetting(storageType, null, null);

            // The stored type becomes the LocalComputer enum value and not the raw setting.
            var directory = MultimediaCredential.GetLocalComputerDirectory();
            return new OriginalStorageSetting((int)MultimediaStorageType.LocalComputer, directory, null);
        }
    }
}
