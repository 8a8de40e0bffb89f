namespace WinApp.DataAccess.SystemWrapper.Interface.IO
{
    using System;
    using System.IO;

    /// <summary>
    /// Provides static methods for the creation, copying, deletion, moving, and opening of
    /// files, and aids in the creation of <see cref="T:System.IO.FileStream" /> objects.
    /// </summary>
    public interface IFile
    {
        /// <summary>
        /// <see cref="File.AppendAllText(string,string)"/>
        /// </summary>
        void AppendAllText(string path, string contents);

        /// <summary>
        /// <see cref="File.AppendAllText(string,string,System.Text.Encoding)"/>
        /// </summary>
        void AppendAllText(string path, string contents, System.Text.Encoding encoding);

        /// <summary>
        /// <see cref="File.Copy(string,string)"/>
        /// </summary>
        void Copy(string sourceFileName, string destFileName);

        /// <summary>
        /// <see cref="File.Copy(string,string,bool)"/>
        /// </summary>
        void Copy(string sourceFileName, string destFileName, bool overwrite);


        /// <summary>
        /// <see cref="File.Decrypt"/>
        /// </summary>
        void Decrypt(string path);

        /// <summary>
        /// <see cref="File.Delete"/>
        /// </summary>
        void Delete(string path);


        /// <summary>
        /// <see cref="File.Encrypt"/>
        /// </summary>
        void Encrypt(string path);

        /// <summary>
        /// <see cref="File.Exists"/>
        /// </summary>
        bool Exists(string path);

        /// <summary>
        /// <see cref="File.GetAttributes"/>
        /// </summary>
        FileAttributes GetAttributes(string path);


        /// <summary>
        /// <see cref="File.Move"/>
        /// </summary>
        void Move(string sourceFileName, string destFileName);

        /// <summary>
        /// <see cref="File.ReadAllBytes"/>
        /// </summary>
        byte[] ReadAllBytes(string path);

        /// <summary>
        /// <see cref="File.ReadAllLines(string)"/>
        /// </summary>
        string[] ReadAllLines(string path);

        /// <summary>
        /// <see cref="File.ReadAllLines(string,System.Text.Encoding)"/>
        /// </summary>
        string[] ReadAllLines(string path, System.Text.Encoding encoding);

        /// <summary>
        /// <see cref="File.ReadAllText(string)"/>
        /// </summary>
        string ReadAllText(string path);

        /// <summary>
        /// <see cref="File.ReadAllText(string,System.Text.Encoding)"/>
        /// </summary>
        string ReadAllText(string path, System.Text.Encoding encoding);

        /// <summary>
        /// <see cref="File.Replace(string,string,string)"/>
        /// </summary>
        void Replace(string sourceFileName, string destinationFileName, string destinationBackupFileName);

        /// <summary>
        /// ignoreMetadataErrors
        /// </summary>
        void Replace(string sourceFileName, string destinationFileName, string destinationBackupFileName, bool ignoreMetadataErrors);

        /// <summary>
        /// <see cref="File.SetAttributes"/>
        /// </summary>
        void SetAttributes(string path, FileAttributes fileAttributes);

        /// <summary>
        /// <see cref="File.WriteAllBytes"/>
        /// </summary>
        void WriteAllBytes(string path, byte[] bytes);

        /// <summary>
        /// <see cref="File.WriteAllLines(string,string[])"/>
        /// </summary>
        void WriteAllLines(string path, string[] contents);

        /// <summary>
        /// <see cref="File.WriteAllLines(string,string[],System.Text.Encoding)"/>
        /// </summary>
        void WriteAllLines(string path, string[] contents, System.Text.Encoding encoding);

        /// <summary>
        /// <see cref="File.WriteAllText(string,string)"/>
        /// </summary>
        void WriteAllText(string path, string contents);

        /// <summary>
        /// <see cref="File.WriteAllText(string,string,System.Text.Encoding)"/>
        /// </summary>
        void WriteAllText(string path, string contents, System.Text.Encoding encoding);
    }
}
