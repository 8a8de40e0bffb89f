/*
 * Supplies the folders for multimedia files, temporary multimedia and temporary message
 * attachments. Each method passes one DefaultFolder name to App.CreateDirectoryUnderAppData and
 * returns what it gives back.
 */
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;

namespace WinApp.GeneralModules
{
    public interface ILocalMultimediaOption
    {
        string GetMultimediaDir();

        string GetTempMultimediaDir();

        string GetTempMessageAttachmentDir();
    }

    // Multimedia and attachment folders under the user's application-data folder (the client and the services).
    public class LocalMultimediaOption : ILocalMultimediaOption
    {
        public string GetMultimediaDir() => App.CreateDirectoryUnderAppData(DefaultFolder.MULTIMEDIA);
        public string GetTempMultimediaDir() => App.CreateDirectoryUnderAppData(DefaultFolder.MULTIMEDIA_TEMP);
        public string GetTempMessageAttachmentDir() => App.CreateDirectoryUnderAppData(DefaultFolder.MESSAGE_ATTACHMENT_TEMP);
    }

    /// <summary>
    /// Subfolder names; three of them map one each to LocalMultimediaOption's methods, and
    /// DATABASE_BACKUP isn't used by that class.
    /// </summary>
    public static class DefaultFolder
    {
        public const string MULTIMEDIA = "Multimedia";

        public const string MULTIMEDIA_TEMP = "Multimedia_Temp";

        public const string MESSAGE_ATTACHMENT_TEMP = "MessageAttachments_Temp";

        public const string DATABASE_BACKUP = "Data";
    }
}
