/*
 * Gets the updated app's name and loads, validates and saves update settings; testConnection
 * defaults to false.
 */
namespace WinApp.UpdateUtil
{
    public interface IUpdateSettingHelper
    {
        string GetUpdatedAppName();
        UpdateSettingStrategyBase GetUpdateSetting(bool testConnection = false);
        void Save(IUpdateSettingData setting);
        bool CanSave(out string errorText);
    }
}
