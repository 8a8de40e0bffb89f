/*
 * Reads the remote system version, the DB version file items and the version file's raw content.
 */
using System.Collections.Generic;

namespace WinApp.UpdateUtil
{
    public interface IRemoteVersionReader
    {
        SysVersion GetRemoteVersion();
        IList<string> GetItemsOfDBVersionFile();
        string GetVersionFileContent();
    }
}
