namespace WinApp.DataAccess.SystemWrapper.Interface.IO
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Provides instance methods for the creation, copying, deletion, moving, and opening of files,
    /// and aids in the creation of <see cref="T:System.IO.FileStream" /> objects. This class cannot be
    /// inherited.
    /// </summary>
    public interface IFileInfo
    {
        /// <summary>
        /// <see cref="FileInfo(string)"/>
        /// </summary>
        void Initialize(FileInfo fileInfo);

        /// <summary>
        /// Points the wrapper at a file by path, like the FileInfo(string) constructor.
        /// </summary>
        void Initialize(string fileName);

        /// <summary>
        /// <see cref="FileSystemInfo.Attributes"/>
        /// </summary>
        FileAttributes Attributes { get; set; }

        /// <summary>
        /// <see cref="FileSystemInfo.CreationTime"/>
        /// </summary>
        DateTime CreationTime { get; set; }

        /// <summary>
        /// <see cref="FileInfo.DirectoryName"/>
        /// </summary>
        string DirectoryName { get; }
        /// <summary>
        /// <see cref="FileInfo.Exists"/>
        /// </summary>
        bool Exists { get; }

        /// <summary>
        /// <see cref="FileInfo.Extension"/>
        /// </summary>
        string Extension { get; }

        /// <summary>
        /// Gets the encapsulated FileInfo object. This is not wrapped!
        /// </summary>
        /// 
        ///<remark>
        /// It is important that this return the underlying FileInfo object so that it 
        /// can be used to wrap an actual FileInfo object in the FileInfoWrapper object 
        /// without creating a new instance of FileInfo that might not refence the same
        /// file as the FileInfoWrapper
        ///</remark>
        FileInfo FileInfoInstance { get; }

        /// <summary>
        /// <see cref="FileSystemInfo.FullName"/>
        /// </summary>
        string FullName { get; }

        /// <summary>
        /// <see cref="FileInfo.IsReadOnly"/>
        /// </summary>
        bool IsReadOnly { get; set; }

        /// <summary>
        /// <see cref="FileSystemInfo.LastWriteTime"/>
        /// </summary>
        DateTime LastWriteTime { get; set; }

        /// <summary>
        /// <see cref="FileInfo.Length"/>
        /// </summary>
        long Length { get; }

        /// <summary>
        /// <see cref="FileSystemInfo.Name"/>
        /// </summary>
        string Name { get; }

        /// <summary>
        /// <see cref="FileInfo.CopyTo(string)"/>
        /// </summary>
        IFileInfo CopyTo(string destFileName);

        /// <summary>
        /// <see cref="FileInfo.CopyTo(string,bool)"/>
        /// </summary>
        IFileInfo CopyTo(string destFileName, bool overwrite);

        /// <summary>
        /// <see cref="FileInfo.Decrypt"/>
        /// </summary>
        [ComVisible(false)]
        void Decrypt();

        /// <summary>
        /// <see cref="FileInfo.Delete"/>
        /// </summary>
        void Delete();

        /// <summary>
        /// <see cref="FileInfo.Encrypt"/>
        /// </summary>
        [ComVisible(false)]
        void Encrypt();

        /// <summary>
        /// <see cref="FileInfo.Refresh"/>
        /// </summary>
        void Refresh();

        /// <summary>
        /// <see cref="FileInfo.Replace(string,string)"/>
        /// </summary>
        [ComVisible(false)]
        IFileInfo Replace(string destinationFileName, string destinationBackupFileName);

        /// <summary>
        /// <see cref="FileInfo.Replace(string,string,bool)"/>
        /// </summary>
        [ComVisible(false)]
        IFileInfo Replace(string destinationFileName, string destinationBackupFileName, bool ignoreMetadataErrors);

        /// <summary>
        /// <see cref="FileInfo.ToString"/>
        /// </summary>
        string ToString();
    }
}
