/*
 * Supplies the path of the XML file that holds logged-in user settings.
 */
namespace WinApp.Editors
{
    public interface ILoggedInUserSetting
    {
        string GetXmlFilePath();
    }
}
