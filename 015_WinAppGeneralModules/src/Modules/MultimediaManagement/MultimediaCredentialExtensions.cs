/*
 * Extension methods that copy multimedia between the database and a credential's folder by passing
 * the matching transfer operation and the credential's Folder to Execute.
 */
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.TransferManage;

namespace WinApp.GeneralModules.Modules.MultimediaManagement
{
    public static class MultimediaCredentialExtensions
    {
        public static void FormDatabaseToServerFolder(this MultimediaCredential remoteServer)
        {
            // A null credential skips the transfer instead of throwing.
            remoteServer?.Execute<string>(MultimediaTransfer.FromDatabaseToFolder, remoteServer.Folder);
        }

        public static void FromServerToDatabase(this MultimediaCredential remoteServer)
        {
            remoteServer.Execute<string>(MultimediaTransfer.FromFolderToDatabase, remoteServer.Folder);
        }
    }
}
