/*
 * Defines the setting keys for multimedia storage, gzip helpers for byte arrays, and
 * MultimediaCredential, which reads those settings and writes, deletes and opens files in the
 * chosen storage. EntityMedia and MultimediaFileName turn a Multimedia row into a list row or a
 * local path that can be read. GetMultimediaFilePath reads the credential again on each call. It
 * returns the stored file directly only for local-computer storage; otherwise it reuses a cached
 * temp copy or fills the temp folder from database content or from the shared folder. With
 * database storage, the create and delete calls do nothing on disk.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.MultimediaManagement;
using WinApp.TransferManage;
using WinApp.UICommon;

namespace WinApp.GeneralModules.DataAccess
{
    // The setting keys (Con_Setting.Key) of the module.
    public static class SettingCodes
    {
        /// <summary>
        /// The stored value is read as an integer and cast to MultimediaStorageType in
        /// CreateInstance.
        /// </summary>
        public const string MULTIMEDIA_STORAGE_TYPE = "MULTIMEDIA_STORAGE_TYPE";
        public const string MULTIMEDIA_STORAGE_FOLDER = "MULTIMEDIA_STORAGE_FOLDER";
        public const string MULTIMEDIA_STORAGE_FOLDER_USERNAME = "MULTIMEDIA_STORAGE_FOLDER_USERNAME";
        public const string MULTIMEDIA_STORAGE_FOLDER_PASSWORD = "MULTIMEDIA_STORAGE_FOLDER_PASSWORD";
        public const string MULTIMEDIA_STORAGE_FOLDER_DOMAIN = "MULTIMEDIA_STORAGE_FOLDER_DOMAIN";
    }

    public static class ByteArrayCompression
    {
        public static byte[] Compress(this byte[] data)
        {
            using (var output = new MemoryStream())
            {
                // The inner using must end before ToArray, because disposing the GZipStream
                // flushes the last compressed block and the gzip footer. ToArray still works on
                // the MemoryStream that the GZipStream closed.
                using (var gzip = new GZipStream(output, CompressionMode.Compress))
                {
                    // A null array throws here.
                    gzip.Write(data, 0, data.Length);
                }
                return output.ToArray();
            }
        }

        public static byte[] Decompress(this byte[] data)
        {
            // Input that is not in gzip format throws InvalidDataException when it is read.
            using (var input = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                // CopyTo reads to the end of the stream, so the decompressed size does not have to
                // be known in advance.
                input.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}

namespace WinApp.GeneralModules
{
    // Where multimedia files live (a shared folder with its account, this computer's folder, or the database) and the file work there.
    public class MultimediaCredential : NetworkFolderCredential
    {
        /// <summary>
        /// This default applies only when the object is built directly; CreateInstance sets the
        /// type explicitly.
        /// </summary>
        public MultimediaStorageType StorageType { get; set; } = MultimediaStorageType.SharedServer;

        public static string GetLocalComputerDirectory() => L.Get<ILocalMultimediaOption>().GetMultimediaDir();

        // Reads the storage settings; without a stored type the files stay on this computer.
        public static MultimediaCredential CreateInstance(IGetSequenceNumber dc)
        {
            var keys = new[] { SettingCodes.MULTIMEDIA_STORAGE_TYPE, SettingCodes.MULTIMEDIA_STORAGE_FOLDER, SettingCodes.MULTIMEDIA_STORAGE_FOLDER_USERNAME,
                SettingCodes.MULTIMEDIA_STORAGE_FOLDER_PASSWORD, SettingCodes.MULTIMEDIA_STORAGE_FOLDER_DOMAIN };
            // Only the five keys are fetched. The same key stored twice makes ToDictionary throw.
            var settings = dc.GetEntities<Setting>().Where(s => keys.Contains(s.Key)).ToList().ToDictionary(s => s.Key, s => s.Value);
            // A key that is not stored yields null.
            string Get(string key) => settings.TryGetValue(key, out var v) ? v : null;
            // The number is cast without a range check, so any value matching neither case below,
            // including one outside the enum, ends in the default branch.
            var type = (MultimediaStorageType)NumericHelper.GetInt(Get(SettingCodes.MULTIMEDIA_STORAGE_TYPE));
            switch (type)
            {
                case MultimediaStorageType.SharedServer:
                    return new MultimediaCredential
                    {
                        StorageType = type,
                        Folder = Get(SettingCodes.MULTIMEDIA_STORAGE_FOLDER),
                        UserName = Get(SettingCodes.MULTIMEDIA_STORAGE_FOLDER_USERNAME),
                        Password = Get(SettingCodes.MULTIMEDIA_STORAGE_FOLDER_PASSWORD),
                        DomainName = Get(SettingCodes.MULTIMEDIA_STORAGE_FOLDER_DOMAIN)
                    };
                case MultimediaStorageType.Database:
                    // The folder is the local temp multimedia folder, so FullPath resolves
                    // relative names there.
                    return new MultimediaCredential { StorageType = type, Folder = L.Get<ILocalMultimediaOption>().GetTempMultimediaDir() };
                default:
                    // The result is LocalComputer whatever number was stored.
                    return new MultimediaCredential { StorageType = MultimediaStorageType.LocalComputer, Folder = GetLocalComputerDirectory() };
            }
        }

        /// <summary>
        /// A rooted name is used as it is, and a relative one is joined to Folder: "sub\a.jpg"
        /// under "D:\Media" gives "D:\Media\sub\a.jpg". A null Folder leaves the name relative to
        /// the current directory.
        /// </summary>
        private string FullPath(string nameInDisk) => Path.IsPathRooted(nameInDisk) ? nameInDisk : Path.Combine(Folder ?? string.Empty, nameInDisk);

        // The database keeps the content itself, so nothing is written there.
        public void CreateFile(byte[] content, string nameInDisk)
        {
            if (StorageType == MultimediaStorageType.Database) return;
            // The write runs through the inherited Execute, which receives the full path as its
            // argument.
            Execute<string>(path =>
            {
                // The directory is created first so that names with subfolders, such as
                // "sub\a.jpg", can be written.
                IOHelper.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, content);
            }, FullPath(nameInDisk));
        }

        public void DeleteFile(string nameInDisk)
        {
            // A null or empty name is ignored, and so is a file that does not exist.
            if (StorageType == MultimediaStorageType.Database || string.IsNullOrEmpty(nameInDisk)) return;
            Execute<string>(path => { if (File.Exists(path)) File.Delete(path); }, FullPath(nameInDisk));
        }

        // Opens the file with its program: the stored content when given, else the file in the storage folder, copied to the temp folder first.
        public void OpenFile(IWin32Window owner, string nameInDisk, byte[] content, out bool opened)
        {
            // Set first, so it stays false on every early return and on every exception.
            opened = false;
            try
            {
                // Only the file name is kept, so two files with the same name in different
                // subfolders share one temp path and the later one overwrites the earlier.
                var temp = Path.Combine(L.Get<ILocalMultimediaOption>().GetTempMultimediaDir(), Path.GetFileName(nameInDisk));
                IOHelper.CreateDirectory(Path.GetDirectoryName(temp));
                // Content that is given wins over the file in storage; an empty array counts as
                // not given.
                if (content != null && content.Length > 0)
                    File.WriteAllBytes(temp, content);
                else if (!TryCopyServerFileToLocalFile(FullPath(nameInDisk), temp))
                {
                    Messager.ShowWarning(owner, "The file " + nameInDisk + " cannot be found.");
                    // Returns with opened still false.
                    return;
                }
                // Process.Start opens the file with its associated program; a failure, such as no
                // association, is caught below and shown as an error.
                Process.Start(temp);
                opened = true;
            }
            catch (Exception ex)
            {
                Messager.ShowError(owner, ex.Message);
            }
        }
    }

}

namespace WinApp.GeneralModules.Modules.MultimediaManagement
{
    /// <summary>
    /// Pairs a Multimedia row with its internal file name; NewPath returns that same name.
    /// </summary>
    public class MultimediaWrapper
    {
        public MultimediaWrapper(Multimedia multimedia, string internalName)
        {
            Multimedia = multimedia;
            InternalName = internalName;
        }

        public Multimedia Multimedia { get; }
        public string InternalName { get; }
        /// <summary>
        /// A null Multimedia makes this throw when it is read.
        /// </summary>
        public int MultimediaID => Multimedia.ID;
        // Where the file was written.
        public string NewPath => InternalName;
    }
}

namespace WinApp.GeneralModules.DataAccess.BizEntities
{
    // A multimedia row of an entity's list, with the storage it is kept in.
    public class EntityMedia
    {
        /// <summary>
        /// The row's values are read once here, so later edits to the row do not show up in this
        /// object.
        /// </summary>
        public EntityMedia(Multimedia multimedia, MultimediaCredential credential)
        {
            ID = multimedia.ID;
            ShowName = multimedia.ShowName;
            NameInDisk = multimedia.NameInDisk;
            CategoryID = multimedia.CategoryID;
            CreatedDate = multimedia.CreatedDate;
            MultimediaCredential = credential;
        }

        public int ID { get; set; }
        public string ShowName { get; set; }
        public string NameInDisk { get; set; }
        public int? CategoryID { get; set; }
        public DateTime? CreatedDate { get; set; }
        public MultimediaCredential MultimediaCredential { get; set; }
        /// <summary>
        /// "photo.jpeg" gives "JPEG", a name without an extension gives an empty string, and a null
        /// NameInDisk gives null.
        /// </summary>
        public string Suffix => Path.GetExtension(NameInDisk)?.TrimStart('.').ToUpperInvariant();

        /// <summary>
        /// Null when the row no longer exists.
        /// </summary>
        public byte[] GetContent(IGMDataContextWrapper dc) => dc.Multimedias.FirstOrDefault(m => m.ID == ID)?.GetContent(dc);
    }

    // A local path where a stored multimedia file can be read.
    public class MultimediaFileName
    {
        /// <summary>
        /// The setters are private, so instances come only from the factory below.
        /// </summary>
        public int MultimediaID { get; private set; }
        public string Path { get; private set; }

        // A message attachment is first looked for in the attachment temp folder, where new attachments wait.
        public static MultimediaFileName CreateInstanceForMessage(IGMDataContextWrapper dc, int? multimediaID)
        {
            // A null ID matches no row, so the result is null.
            var media = dc.Multimedias.FirstOrDefault(m => m.ID == multimediaID);
            if (media == null) return null;
            // A null NameInDisk turns this into the folder path, which File.Exists reports as
            // false, so the lookup falls through.
            var temp = System.IO.Path.Combine(L.Get<ILocalMultimediaOption>().GetTempMessageAttachmentDir(), media.NameInDisk ?? string.Empty);
            // No error boxes are shown and the cached temp copy is reused; a failed lookup still
            // returns an object, with a null Path.
            var path = File.Exists(temp) ? temp : GetMultimediaFilePath(dc, media.ID, false, false);
            return new MultimediaFileName { MultimediaID = media.ID, Path = path };
        }

        // The file of the stored storage kind; a shared-folder or database file is copied to the temp folder (again when overwrite is set).
        public static string GetMultimediaFilePath(IGMDataContextWrapper dc, int? multimediaID, bool showMessageIfError = true, bool overwrite = false)
        {
            // A null, zero or negative ID returns null before any query runs.
            if (!multimediaID.HasValue || multimediaID <= 0) return null;
            var media = dc.Multimedias.FirstOrDefault(m => m.ID == multimediaID);
            if (media == null) return null;
            // The storage settings are read again from the database on every call.
            var credential = MultimediaCredential.CreateInstance(dc);
            var stored = System.IO.Path.Combine(credential.Folder ?? string.Empty, media.NameInDisk);
            // Only local-computer storage uses the stored path directly; a file in a shared folder
            // is always served from a temp copy.
            if (credential.StorageType == MultimediaStorageType.LocalComputer && File.Exists(stored))
                return stored;
            var temp = System.IO.Path.Combine(L.Get<ILocalMultimediaOption>().GetTempMultimediaDir(), media.NameInDisk);
            // An existing temp copy is reused unless overwrite is set, which refreshes it from its
            // source.
            if (File.Exists(temp) && !overwrite)
                return temp;
            IOHelper.CreateDirectory(System.IO.Path.GetDirectoryName(temp));
            // Database content is used whenever the row has any, whatever the storage type, and
            // the file is written to the temp path.
            if (media.MultimediaContent?.Content != null)
                return MultimediaTransfer.CreateFileFromDatabase(dc, media.ID, temp, showMessageIfError) ? temp : null;
            // Otherwise the file is copied from storage to temp, and a failed copy returns null.
            return credential.TryCopyServerFileToLocalFile(stored, temp) ? temp : null;
        }
    }
}
