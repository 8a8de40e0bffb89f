using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using AlexPilotti.FTPS.Client;
using AlexPilotti.FTPS.Client.Proxy;
using WinApp.DataHelpers;
using WinApp.Exceptions;
using System.Linq;

namespace WinApp.UpdateUtil.DownloadUpload.Protocol
{
    public class FileProtocolProvider : BaseProtocolProvider, IProtocolProvider
    {

        public IList<string> GetRemoteFileNamesOfDir(ResourceLocation rl, bool createRemoteDirIfNotExist, ProxyData proxyData)
        {
            // Uses RemotePath as given and returns bare file names from the top level only,
            // without subdirectories. The create flag and the proxy are ignored.
            return Directory.GetFiles(rl.RemotePath).Select(c => Path.GetFileName(c)).ToList();
        }

        public string GetRemoteFileContent(ResourceLocation rl, ProxyData proxyData)
        {
            string remotePath = RemoveSchema(rl.RemotePath);
            // A missing file raises SimpleException with the file name only, not the full path.
            if (!File.Exists(remotePath))
            {
                throw new SimpleException(string.Format(FILE_NOT_EXITS, Path.GetFileName(remotePath)));
            }
            return File.ReadAllText(remotePath);
        }

        public void DoUpload(ResourceLocation resourceLocation, TransferCallback fileTransferCallback, ProxyData proxyData)
        {
            CopyFile(resourceLocation.LocalFile, resourceLocation.RemotePathWithProtocol, fileTransferCallback);
        }

        public void DoDownload(ResourceLocation resourceLocation, TransferCallback fileTransferCallback, ProxyData proxyData)
        {
            CopyFile(resourceLocation.RemotePath, resourceLocation.LocalFile, fileTransferCallback);
        }

        public void DeleteFile(ResourceLocation resourceLocation, ProxyData proxyData)
        {
            IOHelper.DeleteFile(RemoveSchema(resourceLocation.RemotePath));
        }

        private static void CopyFile(string srcFile, string destFile, TransferCallback fileTransferCallback)
        {
            srcFile = RemoveSchema(srcFile);
            destFile = RemoveSchema(destFile);
            long totalUploadedBytes = 0;
            // The source length is read before any stream opens. A missing source therefore throws
            // before File.Create can create or truncate the destination.
            long totalBytes = new System.IO.FileInfo(srcFile).Length;
            using (Stream sw = File.Create(destFile))
            using (Stream sr = File.OpenRead(srcFile))
            {
                int bytesRead = 0;
                byte[] buffer = new byte[2048];
                do
                {
                    bytesRead = sr.Read(buffer, 0, buffer.Length);
                    if (bytesRead > 0)
                        sw.Write(buffer, 0, bytesRead);
                    // The loop also runs for the final zero-byte read, so the callback fires once
                    // more with the full total. An empty file produces a single call with (0, 0).
                    totalUploadedBytes += bytesRead;
                    if (fileTransferCallback != null)
                    {
                        fileTransferCallback((ulong) totalUploadedBytes, (ulong?) totalBytes);
                    }
                } while (bytesRead > 0);
            }
        }

        private static string RemoveSchema(string path)
        {
            var regex = new Regex("^" + Regex.Escape("file://"));
            path = regex.Replace(path, "");
            return Path.DirectorySeparatorChar == '/' ? "/" + path.TrimStart('/') : path.TrimStart('/', '\\');
        }

        public void DoUpload(IFtpClient ftpClient, TransferCallback fileTransferCallback, string localFile, string remoteFile)
        {
            CopyFile(localFile, remoteFile, fileTransferCallback);
        }

        public void DoDownload(IFtpClient ftpClient, TransferCallback fileTransferCallback, string localDestinationPath, string remoteFile)
        {
            CopyFile(remoteFile, localDestinationPath, fileTransferCallback);
        }

        public void DeleteFile(IFtpClient ftpClient, string remoteFile)
        {
            IOHelper.DeleteFile(RemoveSchema(remoteFile));
        }


        public IList<DirectoryListItem> GetRemoteListItemsOfDir(ResourceLocation resourceLocation, bool createRemoteDirIfNotExist, ProxyData proxyData)
        {
            throw new NotSupportedException();
        }
    }
}
