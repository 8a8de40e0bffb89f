/*
 * Implements IUpdateSettingHelper by taking the application name from AppSetting and handing
 * reads, saves and save checks to UpdateSettingComposite. As a result, settings come from the
 * shared database when possible and from disk otherwise, and saves go to both places.
 */
using System.Windows.Forms;
using WinApp.DataHelpers;
using WinApp.UICommon;
using WinApp.UpdateUtil.Enums;

namespace WinApp.UpdateUtil
{
    public class CompositeUpdateSettingHelper : IUpdateSettingHelper
    {
        public string GetUpdatedAppName()
        {
            return AppSetting.Instance.AppName;
        }

        public UpdateSettingStrategyBase GetUpdateSetting(bool testConnection = false)
        {
            return UpdateSettingComposite.GetUpdateSetting(testConnection);
        }

        public void Save(IUpdateSettingData setting)
        {
            UpdateSettingComposite.Save(setting);
        }

        public bool CanSave(out string errorText)
        {
            return UpdateSettingComposite.CanSave(out errorText);
        }
    }
}
