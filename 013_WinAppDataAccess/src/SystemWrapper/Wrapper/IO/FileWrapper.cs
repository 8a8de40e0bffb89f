/*
 * Instance wrappers over the static File and Directory classes and over FileInfo, implementing
 * IFile, IDirectory and IFileInfo. Each member forwards to the framework member of the same name
 * with the same arguments and returns its result, so exceptions, overwrite rules and relative
 * paths resolved against the process's current directory all behave as the framework's.
 * FileInfoWrap holds one FileInfo, given by a constructor or by Initialize; members that yield
 * another file return a new FileInfoWrap around it.
 */
using System.IO;
using System.Text;
using WinApp.DataAccess.SystemWrapper.Interface.IO;

namespace WinApp.DataAccess.SystemWrapper.Wrapper.IO
{
    public class FileWrapper : IFile
    {
        public void AppendAllText(string path, string contents) => File.AppendAllText(path, contents);
        public void AppendAllText(string path, string contents, Encoding encoding) => File.AppendAllText(path, contents, encoding);
        /// <summary>
        /// Without the overwrite flag an existing destination file makes File.Copy throw an
        /// IOException.
        /// </summary>
        public void Copy(string sourceFileName, string destFileName) => File.Copy(sourceFileName, destFileName);
        /// <summary>
        /// With overwrite true an existing destination is replaced; with false it behaves like the
        /// two-argument overload.
        /// </summary>
        public void Copy(string sourceFileName, string destFileName, bool overwrite) => File.Copy(sourceFileName, destFileName, overwrite);
        /// <summary>
        /// Decrypt and Encrypt use the Windows Encrypting File System, which needs an NTFS volume
        /// and ties the encryption to the current user account.
        /// </summary>
        public void Decrypt(string path) => File.Decrypt(path);
        /// <summary>
        /// A file that does not exist is not an error for File.Delete, but a missing directory in
        /// the path is.
        /// </summary>
        public void Delete(string path) => File.Delete(path);
        public void Encrypt(string path) => File.Encrypt(path);
        public bool Exists(string path) => File.Exists(path);
        public FileAttributes GetAttributes(string path) => File.GetAttributes(path);
        /// <summary>
        /// File.Move throws when the destination file already exists; it does not overwrite.
        /// </summary>
        public void Move(string sourceFileName, string destFileName) => File.Move(sourceFileName, destFileName);
        public byte[] ReadAllBytes(string path) => File.ReadAllBytes(path);
        public string[] ReadAllLines(string path) => File.ReadAllLines(path);
        public string[] ReadAllLines(string path, Encoding encoding) => File.ReadAllLines(path, encoding);
        /// <summary>
        /// Without an encoding File.ReadAllText detects one from a byte order mark and otherwise
        /// reads UTF-8.
        /// </summary>
        public string ReadAllText(string path) => File.ReadAllText(path);
        public string ReadAllText(string path, Encoding encoding) => File.ReadAllText(path, encoding);
        /// <summary>
        /// Moves the source over the destination and saves the old destination as the backup file;
        /// a null backup name keeps no backup.
        /// </summary>
        public void Replace(string sourceFileName, string destinationFileName, string destinationBackupFileName) => File.Replace(sourceFileName, destinationFileName, destinationBackupFileName);
        public void Replace(string sourceFileName, string destinationFileName, string destinationBackupFileName, bool ignoreMetadataErrors) => File.Replace(sourceFileName, destinationFileName, destinationBackupFileName, ignoreMetadataErrors);
        public void SetAttributes(string path, FileAttributes fileAttributes) => File.SetAttributes(path, fileAttributes);
        public void WriteAllBytes(string path, byte[] bytes) => File.WriteAllBytes(path, bytes);
        public void WriteAllLines(string path, string[] contents) => File.WriteAllLines(path, contents);
        public void WriteAllLines(string path, string[] contents, Encoding encoding) => File.WriteAllLines(path, contents, encoding);
        /// <summary>
        /// Without an encoding File.WriteAllText writes UTF-8 without a byte order mark and
        /// overwrites any existing file.
        /// </summary>
        public void WriteAllText(string path, string contents) => File.WriteAllText(path, contents);
        public void WriteAllText(string path, string contents, Encoding encoding) => File.WriteAllText(path, contents, encoding);
    }

    public class DirectoryWrap : IDirectory
    {
        /// <summary>
        /// This overload removes only an empty directory and throws an IOException otherwise.
        /// </summary>
        public void Delete(string path) => Directory.Delete(path);
        /// <summary>
        /// With recursive true the directory's files and subdirectories are deleted too.
        /// </summary>
        public void Delete(string path, bool recursive) => Directory.Delete(path, recursive);
        public bool Exists(string path) => Directory.Exists(path);
        public string GetCurrentDirectory() => Directory.GetCurrentDirectory();
        public string[] GetDirectories(string path) => Directory.GetDirectories(path);
        public string[] GetDirectories(string path, string searchPattern) => Directory.GetDirectories(path, searchPattern);
        public string[] GetDirectories(string path, string searchPattern, SearchOption searchOption) => Directory.GetDirectories(path, searchPattern, searchOption);
        public string GetDirectoryRoot(string path) => Directory.GetDirectoryRoot(path);
        public string[] GetFiles(string path) => Directory.GetFiles(path);
        public string[] GetFiles(string path, string searchPattern) => Directory.GetFiles(path, searchPattern);
        public string[] GetFiles(string path, string searchPattern, SearchOption searchOption) => Directory.GetFiles(path, searchPattern, searchOption);
        public string[] GetFileSystemEntries(string path) => Directory.GetFileSystemEntries(path);
        public string[] GetFileSystemEntries(string path, string searchPattern) => Directory.GetFileSystemEntries(path, searchPattern);
        public string[] GetLogicalDrives() => Directory.GetLogicalDrives();
        public void Move(string sourceDirName, string destDirName) => Directory.Move(sourceDirName, destDirName);
        /// <summary>
        /// The current directory belongs to the whole process, so changing it affects relative
        /// paths on every thread.
        /// </summary>
        public void SetCurrentDirectory(string path) => Directory.SetCurrentDirectory(path);
    }

    public class FileInfoWrap : IFileInfo
    {
        /// <summary>
        /// Leaves FileInfoInstance null, so every member below throws a NullReferenceException
        /// until one of the Initialize methods is called.
        /// </summary>
        public FileInfoWrap()
        {
        }

        public FileInfoWrap(FileInfo fileInfo)
        {
            Initialize(fileInfo);
        }

        public FileInfoWrap(string fileName)
        {
            Initialize(fileName);
        }

        public void Initialize(FileInfo fileInfo) => FileInfoInstance = fileInfo;
        public void Initialize(string fileName) => FileInfoInstance = new FileInfo(fileName);

        /// <summary>
        /// Only the constructors and Initialize set this, and calling Initialize again points the
        /// same wrapper at another file.
        /// </summary>
        public FileInfo FileInfoInstance { get; private set; }

        public FileAttributes Attributes { get => FileInfoInstance.Attributes; set => FileInfoInstance.Attributes = value; }
        public System.DateTime CreationTime { get => FileInfoInstance.CreationTime; set => FileInfoInstance.CreationTime = value; }
        public string DirectoryName => FileInfoInstance.DirectoryName;
        /// <summary>
        /// FileInfo caches the file's state when first read, so Exists, Length and the times can be
        /// stale until Refresh is called.
        /// </summary>
        public bool Exists => FileInfoInstance.Exists;
        public string Extension => FileInfoInstance.Extension;
        public string FullName => FileInfoInstance.FullName;
        public bool IsReadOnly { get => FileInfoInstance.IsReadOnly; set => FileInfoInstance.IsReadOnly = value; }
        public System.DateTime LastWriteTime { get => FileInfoInstance.LastWriteTime; set => FileInfoInstance.LastWriteTime = value; }
        /// <summary>
        /// FileInfo throws a FileNotFoundException here when the file does not exist.
        /// </summary>
        public long Length => FileInfoInstance.Length;
        public string Name => FileInfoInstance.Name;
        /// <summary>
        /// The returned wrapper points at the new copy; this wrapper still points at the source
        /// file.
        /// </summary>
        public IFileInfo CopyTo(string destFileName) => new FileInfoWrap(FileInfoInstance.CopyTo(destFileName));
        public IFileInfo CopyTo(string destFileName, bool overwrite) => new FileInfoWrap(FileInfoInstance.CopyTo(destFileName, overwrite));
        public void Decrypt() => FileInfoInstance.Decrypt();
        public void Delete() => FileInfoInstance.Delete();
        public void Encrypt() => FileInfoInstance.Encrypt();
        public void Refresh() => FileInfoInstance.Refresh();
        /// <summary>
        /// FileInfo.Replace returns the destination file, so the returned wrapper points there, not
        /// at the source.
        /// </summary>
        public IFileInfo Replace(string destinationFileName, string destinationBackupFileName) => new FileInfoWrap(FileInfoInstance.Replace(destinationFileName, destinationBackupFileName));
        public IFileInfo Replace(string destinationFileName, string destinationBackupFileName, bool ignoreMetadataErrors) => new FileInfoWrap(FileInfoInstance.Replace(destinationFileName, destinationBackupFileName, ignoreMetadataErrors));
        public override string ToString() => FileInfoInstance.ToString();
    }
}
