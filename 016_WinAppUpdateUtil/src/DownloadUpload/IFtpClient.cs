/*
 * FTP client contract built on AlexPilotti FTPS types. It connects with a resource location and
 * proxy data, lists directories, reads text, uploads and downloads with a transfer callback,
 * deletes files, creates directories and queries size and write time. It is disposable.
 */
using AlexPilotti.FTPS.Client;
using AlexPilotti.FTPS.Client.Proxy;
using System;
using System.Collections.Generic;

namespace WinApp.UpdateUtil.DownloadUpload
{
    public interface IFtpClient : IDisposable
    {
        IList<DirectoryListItem> ListDirectory(string path);
        string ReadAllText(string path);
        void UploadFile(string localPath, string remotePath, TransferCallback fileTransferCallback);
        void DownloadFile(string localPath, string remotePath, TransferCallback fileTransferCallback);
        void DeleteFile(string path);
        void CreateDirectory(string path);
        /// <summary>
        /// Size and write time are nullable, so callers must handle a missing value.
        /// </summary>
        long? GetFileSize(string path);
        DateTime? GetLastWriteTime(string path);
        void Connect(ResourceLocation resouceLocation, ProxyData proxyData);
    }
}
