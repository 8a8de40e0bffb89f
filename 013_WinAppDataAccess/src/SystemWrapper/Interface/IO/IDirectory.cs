/*
 * Instance counterpart of the static System.IO.Directory methods for deleting, checking, listing
 * and moving directories and changing the current directory, so code can depend on an interface
 * that can be replaced, for example in tests.
 */
namespace WinApp.DataAccess.SystemWrapper.Interface.IO
{
    using System.IO;

    /// <summary>
    /// IDirectory
    /// </summary>
    public interface IDirectory
    {
        void Delete(string path);
        void Delete(string path, bool recursive);
        bool Exists(string path);
        string GetCurrentDirectory();

        string[] GetDirectories(string path);
        string[] GetDirectories(string path, string searchPattern);
        string[] GetDirectories(string path, string searchPattern, SearchOption searchOption);
        string GetDirectoryRoot(string path);
        string[] GetFiles(string path);

        string[] GetFiles(string path, string searchPattern);
        string[] GetFiles(string path, string searchPattern, SearchOption searchOption);
        string[] GetFileSystemEntries(string path);
        string[] GetFileSystemEntries(string path, string searchPattern);
        string[] GetLogicalDrives();

        void Move(string sourceDirName, string destDirName);
        void SetCurrentDirectory(string path);
    }
}
