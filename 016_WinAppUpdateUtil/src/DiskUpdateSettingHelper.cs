/*
 * Implements IUpdateSettingHelper against disk storage only. The application name comes from
 * AppSetting, reads come from DiskUpdateSettingStrategy.GetInstance, and each save builds a new
 * DiskUpdateSettingStrategy from the given data.
 */
using System.Windows.Forms;
using WinApp.DataHelpers;
using WinApp.UpdateUtil.Enums;

namespace WinApp.UpdateUtil
{
    public class DiskUpdateSettingHelper : IUpdateSettingHelper
    {
        public string GetUpdatedAppName()
        {
            return AppSetting.Instance.AppName;
        }

        public UpdateSettingStrategyBase GetUpdateSetting(bool testConnection = false)
        {
            return DiskUpdateSettingStrategy.GetInstance();
        }

        public void Save(IUpdateSettingData setting)
        {
            new DiskUpdateSettingStrategy(setting).Save();
        }

        public bool CanSave(out string errorText)
        {
            return DiskUpdateSettingStrategy.CanSave(out errorText);
        }
    }
}
