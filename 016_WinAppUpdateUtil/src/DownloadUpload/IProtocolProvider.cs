/*
 * Defines the operations a transfer protocol must supply: listing a remote directory as names or
 * as items, reading a remote file as text, and uploading, downloading or deleting files. Upload,
 * download and delete each have one form taking a ResourceLocation with proxy settings and another
 * using an already connected IFtpClient with explicit paths.
 */
using AlexPilotti.FTPS.Client.Proxy;
using AlexPilotti.FTPS.Client;
using System;
using System.Collections.Generic;

namespace WinApp.UpdateUtil.DownloadUpload
{
    public interface IProtocolProvider
    {
        IList<String> GetRemoteFileNamesOfDir(ResourceLocation resourceLocation, Boolean createRemoteDirIfNotExist, ProxyData proxyData);
        IList<DirectoryListItem> GetRemoteListItemsOfDir(ResourceLocation resourceLocation, Boolean createRemoteDirIfNotExist, ProxyData proxyData);
        String GetRemoteFileContent(ResourceLocation resourceLocation, ProxyData proxyData);
        /// <summary>
        /// Transfer progress is reported through the TransferCallback.
        /// </summary>
        void DoUpload(ResourceLocation resourceLocation, TransferCallback fileTransferCallback, ProxyData proxyData);
        void DoUpload(IFtpClient ftpClient, TransferCallback fileTransferCallback, String localFile, String remoteFile);
        void DoDownload(ResourceLocation resourceLocation, TransferCallback fileTransferCallback, ProxyData proxyData);
        void DoDownload(IFtpClient ftpClient, TransferCallback fileTransferCallback, String localDestinationPath, String remoteFile);
        void DeleteFile(ResourceLocation resourceLocation, ProxyData proxyData);
        void DeleteFile(IFtpClient ftpClient, String remoteFile);
    }
}
