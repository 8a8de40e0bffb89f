/*
 * Adapts an FTPSClient to the IFtpClient interface used by processors and providers: listing, size
 * and timestamp lookups, whole-file text reads, transfers and directory creation. Connect must run
 * first; it takes the host, port, credentials and TLS mode from a ResourceLocation. Transfer
 * progress from the library callback is forwarded to the caller's TransferCallback, and Dispose
 * releases the wrapped client.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Text;
using AlexPilotti.FTPS.Client;
using AlexPilotti.FTPS.Client.Proxy;
using WinApp.Exceptions;
using WinApp.UpdateUtil.Enums;

namespace WinApp.UpdateUtil.DownloadUpload
{
    public class FtpClient : IFtpClient
    {
        private readonly FTPSClient _ftpsClient;
        public FtpClient(FTPSClient ftpsClient)
        {
            _ftpsClient = ftpsClient;
        }

        public IList<DirectoryListItem> ListDirectory(string path)
        {
            return _ftpsClient.GetDirectoryList(path);
        }

        public long? GetFileSize(string path)
        {
            // When the server reports no size the result is null, and it is passed on as null.
            var fileSize = _ftpsClient.GetFileTransferSize(path);
            if (fileSize == null)
                return null;

            return (long)fileSize;
        }

        public DateTime? GetLastWriteTime(string path)
        {
            return _ftpsClient.GetFileModificationTime(path);
        }

        public string ReadAllText(string path)
        {
            // The remote stream and the reader are both disposed after the whole file is read as
            // UTF-8.
            using (var ftpsStream = _ftpsClient.GetFile(path))
            using (var stream = new StreamReader(ftpsStream, Encoding.UTF8))
            {
                return stream.ReadToEnd();
            }
        }

        public void UploadFile(string localPath, string remotePath, TransferCallback fileTransferCallback)
        {
            var callback = GetCallback(fileTransferCallback);
            _ftpsClient.PutFile(
                localPath,
                remotePath,
                callback
                );
        }

        public void DownloadFile(string localPath, string remotePath, TransferCallback fileTransferCallback)
        {
            var callback = GetCallback(fileTransferCallback);
            // The library takes the remote path first, while this method takes the local path
            // first.
            _ftpsClient.GetFile(
                remotePath,
                localPath,
                callback);
        }

        public void DeleteFile(string path)
        {
            _ftpsClient.DeleteFile(path);
        }

        public void CreateDirectory(string path)
        {
            try
            {
                _ftpsClient.MakeDir(path);
            }
            catch (FTPCommandException ex)
            {
                throw new WrappedFTPException(path, ex);
            }
            catch (FTPException ex)
            {
                throw new SimpleException(path, ex);
            }


        }

        public void Connect(ResourceLocation resouceLocation, ProxyData proxyData)
        {
            var ftpCredentian = new NetworkCredential(resouceLocation.Login,
                resouceLocation.Password);

            // FtpPort in ResourceLocation never returns null, so GetValueOrDefault yields either
            // the configured port or the protocol's default port.
            _ftpsClient.Connect(proxyData,
                resouceLocation.FtpHost, resouceLocation.FtpPort.GetValueOrDefault(),
                ftpCredentian,
                GetESSLSupportMode(resouceLocation.FtpServerType),
                null, null, 0, 0, 0, null);
        }

        public void Dispose()
        {
            _ftpsClient.Dispose();
        }

        /// <summary>
        /// FTP maps to clear text and FTPS to explicit TLS with custom pinning. Every other server
        /// type, SFTP included, maps to explicit TLS with data channel protection.
        /// </summary>
        private static ESSLSupportMode GetESSLSupportMode(FtpServerType ftpSeverType)
        {
            if (ftpSeverType == FtpServerType.FTP)
            {
                return ESSLSupportMode.ClearText;
            }
            else if (ftpSeverType == FtpServerType.FTPS)
            {
                return ESSLSupportMode.UseExplicitSSLCustomPinning;
            }
            else
            {
                return ESSLSupportMode.UseExplicitSSLWithDataChannelProtection;
            }
        }

        private static FileTransferCallback GetCallback(TransferCallback fileTransferCallback)
        {
            // Only the byte counts are forwarded. The action, object names and cancel flag are
            // ignored, so the transfer is never cancelled from here.
            return new FileTransferCallback((FTPSClient sender, ETransferActions action, string localObjectName, string remoteObjectName, ulong fileTransmittedBytes, ulong? fileTransferSize, ref bool cancel) =>
            {
                fileTransferCallback(fileTransmittedBytes, fileTransferSize);
            });
        }
    }
}
