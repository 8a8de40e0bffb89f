/*
 * Supplies the path of the XML file that holds database backup settings.
 */
namespace WinApp.Editors
{
    public interface IDBBackupSetting
    {
        string GetDBBackupXmlFilePath();
    }
}
