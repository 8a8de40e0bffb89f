/*
 * Adapts an SSH.NET SftpClient to IFtpClient so processors and providers can use SFTP the same way
 * as FTP. Connection details are fixed when the wrapped SftpClient is built, so Connect ignores
 * its arguments. Transfers report progress against a total length known up front: for uploads it
 * is read from the local file, and for downloads from the remote attributes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlexPilotti.FTPS.Client;
using AlexPilotti.FTPS.Client.Proxy;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace WinApp.UpdateUtil.DownloadUpload
{
    public class SFtpClient : IFtpClient
    {
        private readonly SftpClient _sftpClient;
        public SFtpClient(SftpClient sftpClient)
        {
            _sftpClient = sftpClient;
        }

        public long? GetFileSize(string path)
        {
            long? fileSize = null;

            // A null attribute result leaves the size null.
            var attributes = _sftpClient.GetAttributes(path);
            if (attributes != null)
            {
                fileSize = attributes.Size;
            }

            return fileSize;
        }

        public DateTime? GetLastWriteTime(string path)
        {
            return _sftpClient.GetLastWriteTime(path);
        }

        public IList<DirectoryListItem> ListDirectory(string path)
        {
            var list = new List<DirectoryListItem>();
            var sftpFiles = _sftpClient
                .ListDirectory(path)
                .ToList();

            foreach (var f in sftpFiles)
            {
                // The SFTP entry's last write time fills CreationTime, and its ToString text fills
                // SymLinkTargetPath.
                var item = new DirectoryListItem();
                item.Name = f.Name;
                item.IsDirectory = f.IsDirectory;
                item.Size = (ulong)f.Length;
                item.SymLinkTargetPath = f.ToString();
                item.IsSymLink = f.IsSymbolicLink;
                item.CreationTime = f.LastWriteTime;
                list.Add(item);
            }

            return list;
        }

        public string ReadAllText(string path)
        {
            return _sftpClient.ReadAllText(path);
        }

        public void UploadFile(string localPath, string remotePath, TransferCallback fileTransferCallback)
        {
            var callback = GetCallback(fileTransferCallback);
            using (var localFileStream = new FileStream(localPath, FileMode.Open, FileAccess.Read))
            {
                // The total is the local file length read before the upload begins, so every
                // progress callback reports the same total.
                ulong length = (ulong)new FileInfo(localPath).Length;
                _sftpClient.UploadFile(localFileStream, remotePath, transferred => callback(transferred, length));
            }
        }

        public void DownloadFile(string localPath, string remotePath, TransferCallback fileTransferCallback)
        {
            var callback = GetCallback(fileTransferCallback);
            // FileMode.Create creates the local file, or truncates an existing one, before the
            // remote size is looked up.
            using (var localFileStream = new FileStream(localPath, FileMode.Create))
            {
                // The remote size is read first so each progress report has a total. If the remote
                // path cannot be read, the call fails here, after the local file has already been
                // created.
                ulong length = (ulong)_sftpClient.GetAttributes(remotePath).Size;
                _sftpClient.DownloadFile(remotePath, localFileStream, transferred => callback(transferred, length));
            }
        }

        public void DeleteFile(string path)
        {
            _sftpClient.Delete(path);
        }

        public void CreateDirectory(string path)
        {
            try
            {
                _sftpClient.CreateDirectory(path);
            }

            catch (SshException ex)
            {
                // The SSH error is wrapped without the path, whereas the FTP client attaches the
                // path.
                throw new WrappedFTPException(ex);
            }

        }

        public void Connect(ResourceLocation resouceLocation, ProxyData proxyData)
        {
            _sftpClient.Connect();
        }

        public void Dispose()
        {
            _sftpClient.Dispose();
        }

        /// <summary>
        /// Hands the bytes transferred and the total length on to the caller's callback.
        /// </summary>
        private static Action<ulong, ulong> GetCallback(TransferCallback fileTransferCallback)
        {
            // Because the total is a plain ulong, the processor always receives a FileSize here,
            // whereas over FTP it may be null.
            return new Action<ulong, ulong>((trasferredLength, totalLength) =>
            {
                fileTransferCallback(trasferredLength, totalLength);
            });
        }
    }
}
