// Stand-in for AlexPilotti.FTPS (not served by any registry): the FTP/FTPS client members the
// updater calls, handing the real transfers to FluentFTP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using AlexPilotti.FTPS.Client.Proxy;
using FluentFTP;
using FluentFTP.Exceptions;
using FluentFTP.Proxy.SyncProxy;

namespace AlexPilotti.FTPS.Client
{
    [Flags]
    public enum ESSLSupportMode
    {
        ClearText = 0,
        UseExplicitSSLCustomPinning = 1,
        UseExplicitSSLWithDataChannelProtection = 2
    }

    public enum ETransferActions
    {
        FileDownloadingStatus,
        FileUploadingStatus
    }

    public delegate void FileTransferCallback(FTPSClient sender, ETransferActions action, string localObjectName, string remoteObjectName, ulong fileTransmittedBytes, ulong? fileTransferSize, ref bool cancel);

    public class DirectoryListItem
    {
        public string Name { get; set; }
        public bool IsDirectory { get; set; }
        public ulong Size { get; set; }
        public bool IsSymLink { get; set; }
        public string SymLinkTargetPath { get; set; }
        public DateTime CreationTime { get; set; }
    }

    public class FTPException : Exception
    {
        public FTPException(string message, Exception innerException = null) : base(message, innerException) { }
    }

    public class FTPCommandException : FTPException
    {
        public FTPCommandException(int errorCode, string message, Exception innerException = null)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }
    }

    public class FTPSClient : IDisposable
    {
        private FtpClient _client;

        public void Connect(ProxyData proxyData, string hostname, int port, NetworkCredential credential, ESSLSupportMode sslSupportMode,
            RemoteCertificateValidationCallback userValidateServerCertificate, X509Certificate x509ClientCert,
            int sslMinKeyExchangeAlgStrength, int sslMinCipherAlgStrength, int sslMinHashAlgStrength, int? timeout)
        {
            _client = CreateClient(proxyData, hostname, port, credential);
            if (timeout != null)
                _client.Config.ConnectTimeout = timeout.Value;
            if (sslSupportMode != ESSLSupportMode.ClearText)
            {
                _client.Config.EncryptionMode = FtpEncryptionMode.Explicit;
                _client.Config.DataConnectionEncryption = (sslSupportMode & ESSLSupportMode.UseExplicitSSLWithDataChannelProtection) != 0;
                if (x509ClientCert != null)
                    _client.Config.ClientCertificates.Add(x509ClientCert);
                if (userValidateServerCertificate != null)
                    _client.ValidateCertificate += (c, e) => e.Accept = userValidateServerCertificate(this, e.Certificate, e.Chain, e.PolicyErrors);
            }
            Run(() => { _client.Connect(); return 0; }, hostname);
        }

        private static FtpClient CreateClient(ProxyData proxyData, string hostname, int port, NetworkCredential credential)
        {
            if (proxyData == null || proxyData.ProxyType == ProxyType.None)
                return new FtpClient(hostname, credential, port);
            var profile = new FtpProxyProfile
            {
                ProxyHost = proxyData.Host,
                ProxyPort = proxyData.Port,
                ProxyCredentials = proxyData.NeedAuthentication ? new NetworkCredential(proxyData.UserName, proxyData.Password) : null,
                FtpHost = hostname,
                FtpPort = port,
                FtpCredentials = credential
            };
            if (proxyData.ProxyType == ProxyType.Socks5)
                return new FtpClientSocks5Proxy(profile);
            return new FtpClientHttp11Proxy(profile);
        }

        public IList<DirectoryListItem> GetDirectoryList(string dirName)
        {
            var items = new List<DirectoryListItem>();
            foreach (var f in Run(() => _client.GetListing(dirName), dirName))
            {
                items.Add(new DirectoryListItem
                {
                    Name = f.Name,
                    IsDirectory = f.Type == FtpObjectType.Directory,
                    Size = f.Size < 0 ? 0 : (ulong)f.Size,
                    IsSymLink = f.Type == FtpObjectType.Link,
                    SymLinkTargetPath = f.LinkTarget,
                    CreationTime = f.Created != DateTime.MinValue ? f.Created : f.Modified
                });
            }
            return items;
        }

        public ulong? GetFileTransferSize(string fileName)
        {
            long size = Run(() => _client.GetFileSize(fileName), fileName);
            return size < 0 ? (ulong?)null : (ulong)size;
        }

        public DateTime GetFileModificationTime(string fileName)
        {
            return Run(() => _client.GetModifiedTime(fileName), fileName);
        }

        public Stream GetFile(string remoteFileName)
        {
            return Run(() => _client.OpenRead(remoteFileName), remoteFileName);
        }

        public ulong GetFile(string remoteFileName, string localFileName, FileTransferCallback transferCallback)
        {
            ulong transferred = 0;
            ulong? size = GetFileTransferSize(remoteFileName);
            Run(() => _client.DownloadFile(localFileName, remoteFileName, FtpLocalExists.Overwrite, FtpVerify.None,
                p => transferred = Report(transferCallback, ETransferActions.FileDownloadingStatus, localFileName, remoteFileName, p, size)), remoteFileName);
            return transferred;
        }

        public ulong PutFile(string localFileName, string remoteFileName, FileTransferCallback transferCallback)
        {
            ulong transferred = 0;
            ulong size = (ulong)new FileInfo(localFileName).Length;
            Run(() => _client.UploadFile(localFileName, remoteFileName, FtpRemoteExists.Overwrite, false, FtpVerify.None,
                p => transferred = Report(transferCallback, ETransferActions.FileUploadingStatus, localFileName, remoteFileName, p, size)), remoteFileName);
            return transferred;
        }

        public void DeleteFile(string remoteFileName)
        {
            Run(() => { _client.DeleteFile(remoteFileName); return 0; }, remoteFileName);
        }

        public void MakeDir(string remoteDirName)
        {
            Run(() => _client.CreateDirectory(remoteDirName, false), remoteDirName);
        }

        public void Dispose()
        {
            _client?.Dispose();
        }

        private ulong Report(FileTransferCallback callback, ETransferActions action, string local, string remote, FtpProgress progress, ulong? size)
        {
            ulong transferred = (ulong)Math.Max(0, progress.TransferredBytes);
            if (callback != null)
            {
                // The callback may set cancel, but nothing here reads it back, so the transfer
                // runs to the end. In AlexPilotti.FTPS, setting cancel stops the transfer.
                bool cancel = false;
                callback(this, action, local, remote, transferred, size, ref cancel);
            }
            return transferred;
        }

        private static T Run<T>(Func<T> action, string path)
        {
            try
            {
                return action();
            }
            catch (FtpCommandException ex)
            {
                int code;
                int.TryParse(ex.CompletionCode, out code);
                throw new FTPCommandException(code, ex.Message, ex);
            }
            catch (FtpException ex)
            {
                if (ex.InnerException is FtpCommandException inner)
                {
                    int code;
                    int.TryParse(inner.CompletionCode, out code);
                    throw new FTPCommandException(code, inner.Message, ex);
                }
                throw new FTPException(ex.Message + " (" + path + ")", ex);
            }
        }
    }
}
