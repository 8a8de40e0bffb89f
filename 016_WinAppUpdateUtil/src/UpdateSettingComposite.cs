/*
 * Chooses between shared-database and disk storage for update settings. Reads prefer the shared
 * database and fall back to disk, while saves write to disk first and then to the shared database.
 */
using System;
using System.IO;
using System.Windows.Forms;
using WinApp.DataHelpers;
using WinApp.UICommon;
using WinApp.UpdateUtil.Enums;

namespace WinApp.UpdateUtil
{
    public static class UpdateSettingComposite
    {
        public static UpdateSettingStrategyBase GetUpdateSetting(bool tryTestConnection = false)
        {
            // Null means the shared database could not be prepared or has no row for this
            // application.
            ShareUpdateSettingStrategy settingObj = ShareUpdateSettingStrategy.GetInstance();
            if (settingObj == null)
            {
                return DiskUpdateSettingStrategy.GetInstance();
            }
            try
            {                                
                // When requested, fetching the remote version with the shared settings tests them.
                // Any exception discards those settings in favour of the disk settings.
                if (tryTestConnection)
                {
                    var reader = L.Get<IRemoteVersionReaderFactory>().CreateRemoteVersionReader(settingObj);
                    reader.GetRemoteVersion();                                       
                }
                return settingObj;
            }
            catch
            {
                return DiskUpdateSettingStrategy.GetInstance();
            }
        }

        public static bool CanSave(out string errorText)
        {
            errorText = string.Empty;
            string message;
            // Only the folder of the disk settings file is checked for write access; the shared
            // database is not checked.
            if (!IOHelper.CanDirectoryWritable(Path.GetDirectoryName(DiskUpdateSettingStrategy.GetXmlFilePath()), out message))
            {
                errorText = message;
                return false;
            }
            return true;
        }

        public static void Save(IUpdateSettingData setting)
        {
            // A null setting saves nothing.
            if (setting != null)
            {
                try
                {
                    // If the disk save throws, the shared save is skipped. Either exception goes
                    // to HandleCatched and never reaches the caller.
                    new DiskUpdateSettingStrategy(setting).Save();
                    new ShareUpdateSettingStrategy(setting).Save();
                }
                catch (Exception exp)
                {
                    exp.HandleCatched();
                }
            }
        }
    }
}
