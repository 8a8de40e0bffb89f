// The tool's backup settings file, DBBackupSetting.xml beside the exe: it names the default backup (MelriRel.bak).
using WinApp;
using WinApp.Editors;

namespace PracticeDatabaseManage.Common
{
    public class DBBackupSetting : IDBBackupSetting
    {
        public string GetDBBackupXmlFilePath() => App.GetFileOrDirFullPath("DBBackupSetting.xml");
    }
}
