/*
 * Moves multimedia content between the database and the file system. Single records can be written
 * to a given file or copied into a fresh folder under the user's documents. The bulk methods load
 * every file in a folder into matching content rows, or export every record's content and drop
 * those rows. Message attachments are copied from a temporary folder into whatever storage the
 * current credential names. GetFileBytes is the shared step that reads file bytes and optionally
 * compresses them.
 */
using System;
using System.Data.Linq;
using System.IO;
using System.Linq;

using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;

using WinApp.DataHelpers;

using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.MultimediaManagement
{
    using Enums = WinApp.GeneralModules.DataAccess.Enums;
    /// <summary>
    /// to transfer MultimediaContent to file system and vice versa
    /// </summary>
    public static class MultimediaTransfer
    {
        /// <summary>
        /// Returns true only when a record with this id exists and SaveContentToDisk reports
        /// success. A null or non-positive id returns false without any query. Exceptions are
        /// caught, optionally shown with the path in brackets, and turned into false.
        /// </summary>
        public static bool CreateFileFromDatabase(IGMDataContextWrapper dc, int? multimediaID, string filePath, bool showMessageIfError)
        {
            if (!multimediaID.HasValue || (multimediaID <= 0)) return false;

            try
            {
                var fileEntity = dc.Multimedias.FirstOrDefault(f => f.ID == multimediaID);

                return fileEntity?.SaveContentToDisk(filePath) ?? false;
            }
            catch (Exception ex)
            {
                if (showMessageIfError)
                    Messager.ShowError(null, ex.Message + Environment.NewLine + " [" + filePath + "]");

                return false;
            }
        }

        /// <summary>
        /// Only the top level of the folder is read. Each file is matched to a record by comparing
        /// its name with NameInDisk. A matched record gets its content replaced, reusing the
        /// existing content row or creating a compressed one, and changes are submitted per file.
        /// Every processed file is deleted afterwards, whether it matched or not.
        /// </summary>
        public static void FromFolderToDatabase(string sourceFolder)
        {
            if (!Directory.Exists(sourceFolder)) return;

            var dc = L.Get<IGMDataContextWrapperFactory>().Create();
            
            var files = Directory.GetFiles(sourceFolder);

            foreach (var filePath in files)
            {
                var f = new FileInfo(filePath);
                string fileName = f.Name;
                var mediaFromDB = dc.Multimedias.FirstOrDefault(m => m.NameInDisk == fileName);

                if (mediaFromDB != null)
                {
                    var mc = mediaFromDB.MultimediaContent ?? new MultimediaContent { Multimedia = mediaFromDB, IsCompressed = true };

                    // Compression follows the content row's own flag, so an existing uncompressed
                    // row stays uncompressed.
                    mc.Content = GetFileBytes(f, mc.IsCompressed);

                    dc.SubmitChanges();
                }

                f.Delete();
            }
        }

        internal static byte[] GetFileBytes(byte[] unCompressed, bool compress) => compress ? unCompressed.Compress() : unCompressed;

        /// <summary>
        /// Reads the whole file into one buffer sized from the stream length. Convert.ToInt32
        /// throws for files longer than int.MaxValue bytes.
        /// </summary>
        internal static byte[] GetFileBytes(FileInfo file, bool compress)
        {
            byte[] unCompressed;

            using (var fs = file.OpenRead())
            {
                unCompressed = new byte[fs.Length];
                fs.Read(unCompressed, 0, Convert.ToInt32(fs.Length));
            }

            return compress ? unCompressed.Compress() : unCompressed;
        }

        /// <summary>
        /// Writes each record's content into the target folder, with illegal file-name characters
        /// stripped from NameInDisk, and marks its content row for deletion. All deletions are
        /// committed together by the single SubmitChanges after the loop.
        /// </summary>
        public static void FromDatabaseToFolder(string targetFolder)
        {
            var dc = L.Get<IGMDataContextWrapperFactory>().Create();

            foreach (var entity in dc.Multimedias.ToList())
            {
                entity.SaveContentToDisk(Path.Combine(targetFolder, StringHelper.RemoveIllegFileNameChars(entity.NameInDisk)));

                if (entity.MultimediaContent != null)
                    dc.DeleteOnSubmit(entity.MultimediaContent);
            }

            dc.SubmitChanges();
        }

        /// <summary>
        /// copy the NameInDisk of the media to local
        /// </summary>
        /// <param name="mediaID"></param>
        /// <returns>the file path that file is copied to</returns>
        public static string CopyToLocal(int mediaID)
        {
            var dc = L.Get<IGMDataContextWrapperFactory>().Create();

            var mc = MultimediaCredential.CreateInstance(dc);

            if (mc == null) return string.Empty;

            var media = dc.Multimedias.FirstOrDefault(x => x.ID == mediaID);

            if (media == null) return string.Empty;

            // Each call gets its own folder named from the current tick count. This keeps copies
            // of files with the same NameInDisk from colliding. The directory is created before
            // any copy.
            string newFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), 
                "CCDA_Message_" + DateTime.Now.Ticks.ToString()); // to avoid the files in folder collide with others
            newFilePath = Path.Combine(newFilePath, media.NameInDisk);
            IOHelper.CreateDirectory(Path.GetDirectoryName(newFilePath));

            switch (mc.StorageType)
            {
                case Enums.MultimediaStorageType.LocalComputer:
                    File.Copy(Path.Combine(mc.Folder, media.NameInDisk), newFilePath, false);
                    break;
                case Enums.MultimediaStorageType.Database:
                    // A record with no stored content returns an empty string, leaving the
                    // just-created folder behind.
                    if (media.MultimediaContent?.Content == null) return string.Empty;

                    media.SaveContentToDisk(newFilePath);
                    break;
                case Enums.MultimediaStorageType.SharedServer:
                    mc.TryCopyServerFileToLocalFile(Path.Combine(mc.Folder, media.NameInDisk), newFilePath);
                    break;
            }

            return newFilePath;
        }

        /// <summary>
        /// Collects the ids of media linked to the message through vMessageMultimedia, loading them
        /// fully before the loop. Each one is copied, and individual results are ignored. A single
        /// submit then saves any content assigned for database storage.
        /// </summary>
        public static void TryCopyFromMessageAttachmentTempToStorageSetting(int messageID)
        {
            var dc = L.Get<IGMDataContextWrapperFactory>().Create(false);
            foreach (var mediaID in (from x in dc.GetEntities<vMessageMultimedia>()
                                     where x.MessageID == messageID
                                     select x.MultiMediaID).ToList())
                TryCopyFromMessageAttachmentTempToStorageSettingCore(mediaID, dc);

            dc.SubmitChanges();
        }

        /// <summary>
        /// Returns false when the record, the temporary attachment file or the credential is
        /// missing, or when the storage type has no case. Otherwise it copies the file into the
        /// configured storage without replacing anything already there.
        /// </summary>
        private static bool TryCopyFromMessageAttachmentTempToStorageSettingCore(int mediaID, IGMDataContextWrapper dc)
        {
            var media = dc.Multimedias.FirstOrDefault(x => x.ID == mediaID);
            if (media == null) return false;

            string sourcePath = Path.Combine(L.Get<ILocalMultimediaOption>().GetTempMessageAttachmentDir(),
                                             media.NameInDisk);
            if (!File.Exists(sourcePath)) return false;

            var mc = MultimediaCredential.CreateInstance(dc);
            if (mc == null) return false;

            switch (mc.StorageType)
            {
                case Enums.MultimediaStorageType.LocalComputer:
                    string targetPath = Path.Combine(mc.Folder, media.NameInDisk);
                    if (!File.Exists(targetPath))
                        File.Copy(sourcePath, targetPath, false);
                    break;
                case Enums.MultimediaStorageType.Database:
                    // For database storage, a compressed content row is created when none exists,
                    // and bytes are filled in only when the content is empty, so existing content
                    // is kept.
                    if (media.MultimediaContent == null) media.MultimediaContent = new MultimediaContent() {IsCompressed = true};
                    if (media.MultimediaContent.Content == null) media.MultimediaContent.Content = GetFileBytes(new FileInfo(sourcePath), true);
                    break;
                case Enums.MultimediaStorageType.SharedServer:
                    mc.CopyLocalFileToServerIfNotExists(sourcePath, Path.Combine(mc.Folder, media.NameInDisk));
                    break;
                default:
                    return false;
            }

            return true;
        }
    }
}
