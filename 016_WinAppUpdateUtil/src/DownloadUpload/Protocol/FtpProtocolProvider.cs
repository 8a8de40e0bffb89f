/*
 * Carries out provider operations against FTP/FTPS or SFTP servers through IFtpClient.
 * GetFtpClient chooses an SFTP wrapper around the SSH.NET SftpClient, or an FtpClient over
 * FTPSClient. The methods that take a ResourceLocation each open a client, call Connect, perform
 * one operation and dispose the client. The overloads that take an IFtpClient use the caller's
 * client without connecting it. Server-side paths come from LocalPathOfRemotePath. Before an
 * upload, CreateRemoteDir makes sure the last directory level exists, and it does the same before
 * a listing when asked to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using AlexPilotti.FTPS.Client;
using AlexPilotti.FTPS.Client.Proxy;
using Renci.SshNet;
using Renci.SshNet.Common;
using WinApp.Exceptions;
using WinApp.UpdateUtil.Enums;
using WinApp.DataHelpers;

namespace WinApp.UpdateUtil.DownloadUpload.Protocol
{
    public class FtpProtocolProvider : BaseProtocolProvider, IProtocolProvider
    {
        public IList<string> GetRemoteFileNamesOfDir(ResourceLocation resourceLocation, bool createRemoteDirIfNotExist, ProxyData proxyData)
        {
            // Names come from the filtered listing, so "." and ".." are already gone.
            return GetRemoteListItemsOfDir(resourceLocation, createRemoteDirIfNotExist, proxyData).Select(c => c.Name).ToList();
        }

        public string GetRemoteFileContent(ResourceLocation resourceLocation, ProxyData proxyData)
        {
            string result = string.Empty;
            try
            {
                using (IFtpClient client = GetFtpClient(resourceLocation, proxyData))
                {
                    client.Connect(resourceLocation, proxyData);
                    return client.ReadAllText(resourceLocation.LocalPathOfRemotePath);
                }
            }
            catch (UriFormatException actualException)
            {
                // Each failure is rethrown as an application exception. A bad URL becomes a
                // SimpleException, FTP command errors are wrapped together with the path, SSH
                // errors are wrapped, and web errors go to FtpHelper.ThrowFtpException.
                throw new SimpleException("The Format Ftp Url is wrong.", actualException);
            }
            catch (FTPCommandException e)
            {
                throw new WrappedFTPException(resourceLocation.LocalPathOfRemotePath, e);
            }
            catch (SshException retObjException)
            {
                throw new WrappedFTPException(retObjException);
            }
            catch (WebException actualException)
            {
                FtpHelper.ThrowFtpException(actualException);
            }
            // This point is reached only if ThrowFtpException returns instead of throwing, in
            // which case the caller gets an empty string.
            return result;
        }

        public IList<DirectoryListItem> GetRemoteListItemsOfDir(ResourceLocation resouceLocation, bool createRemoteDirIfNotExist, ProxyData proxyData)
        {
            using (IFtpClient ftpClient = GetFtpClient(resouceLocation, proxyData))
            {
                ftpClient.Connect(resouceLocation, proxyData);
                if (createRemoteDirIfNotExist)
                    CreateRemoteDir(ftpClient, resouceLocation, false);
                // The directory's self and parent entries are dropped so callers see only real
                // entries.
                return ftpClient.ListDirectory(resouceLocation.LocalPathOfRemotePath).Where(x => x.Name != "." && x.Name != "..").ToList();
            }
        }

        /// <summary>
        /// Uploads a given source file to a destination URL
        /// </summary>
        public void DoUpload(ResourceLocation resourceLocation, TransferCallback fileTransferCallback, ProxyData proxyData)
        {
            using (IFtpClient ftpClient = GetFtpClient(resourceLocation, proxyData))
            {
                ftpClient.Connect(resourceLocation, proxyData);
                ResourceLocation remoteDirResourceLocation = resourceLocation.Clone();
                remoteDirResourceLocation.RemotePath = remoteDirResourceLocation.RemotePath.Substring(0, remoteDirResourceLocation.RemotePath.LastIndexOf('/'));
                // Here throwException is true, so a failure to create the directory stops the
                // upload before any bytes are sent.
                CreateRemoteDir(ftpClient, remoteDirResourceLocation, true);
                ftpClient.UploadFile(resourceLocation.LocalFile, resourceLocation.LocalPathOfRemotePath, fileTransferCallback);
            }
        }

        public void DoUpload(IFtpClient ftpClient, TransferCallback fileTransferCallback, string localFile, string remoteFile)
        {
            // Unlike the ResourceLocation overload, this one neither connects nor creates the
            // remote directory.
            ftpClient.UploadFile(localFile, remoteFile, fileTransferCallback);
        }

        /// <summary>
        /// Downloads a given source file to a destination URL
        /// </summary>
        public void DoDownload(ResourceLocation resourceLocation, TransferCallback fileTransferCallback, ProxyData proxyData)
        {
            using (IFtpClient ftpClient = GetFtpClient(resourceLocation, proxyData))
            {
                ftpClient.Connect(resourceLocation, proxyData);
                ftpClient.DownloadFile(resourceLocation.LocalFile, resourceLocation.LocalPathOfRemotePath, fileTransferCallback);
            }
        }

        public void DoDownload(IFtpClient ftpClient, TransferCallback fileTransferCallback, string localDestinationPath, string remoteFile)
        {
            ftpClient.DownloadFile(remoteFile, localDestinationPath, fileTransferCallback);
        }

        /// <summary>
        /// Deletes a file
        /// </summary>
        public void DeleteFile(ResourceLocation resourceLocation, ProxyData proxyData)
        {
            using (IFtpClient ftpClient = GetFtpClient(resourceLocation, proxyData))
            {
                ftpClient.Connect(resourceLocation, proxyData);
                ftpClient.DeleteFile(resourceLocation.LocalPathOfRemotePath);
            }
        }

        /// <summary>
        /// Deletes a file
        /// </summary>
        public void DeleteFile(IFtpClient ftpClient, string remoteFile)
        {
            ftpClient.DeleteFile(remoteFile);
        }

        /// <param name="currentDir">
        /// Возвращает имя последней директори в пути
        /// </param>
        /// <param name="parentDir">
        /// Возвращает полный путь до директори
        /// </param>
        private static bool TryGetParentRemoteDir(ResourceLocation resourceLocation, out string currentDir, out string parentDir)
        {
            // Splits the path into non-blank segments. For "/a/b/c", currentDir is "c" and
            // parentDir is "/a/b". For "/c", parentDir becomes "/". For "" or "/", currentDir is
            // null and the method returns true, meaning there is nothing to create.
            parentDir = string.Empty;
            IList<string> newDirs = resourceLocation.LocalPathOfRemotePath.Split('/').Where(c => !c.IsBlank()).Select(c => c).ToList();
            currentDir = newDirs.LastOrDefault();
            if (currentDir == null)
                return true;
            newDirs.RemoveAt(newDirs.Count - 1);
            parentDir = string.Join("/", newDirs.ToArray());
            // No segment contains '/', so the joined path never starts with one and a leading "/"
            // is always added here.
            parentDir = parentDir.StartsWith("/") ? parentDir : "/" + parentDir;
            return false;
        }

        private static void CreateRemoteDir(IFtpClient ftpClient, ResourceLocation resourceLocation, bool throwException)
        {
            string currentDir;
            string parentDir;
            if (TryGetParentRemoteDir(resourceLocation, out currentDir, out parentDir))
                return;
            // Lists the parent and compares directory names, trimmed of slashes, to currentDir
            // with an exact case-sensitive match. Only the last level of the path is checked.
            if (ftpClient.ListDirectory(parentDir).ToList().Where(c => c.IsDirectory).Select(c => c.Name.Trim('/', '\\')).Contains(currentDir))
                return;
            // Only when throwException is false are errors swallowed, and then only WebException
            // and SimpleException; any other exception still propagates.
            if (throwException)
            {
                ftpClient.CreateDirectory(resourceLocation.LocalPathOfRemotePath);
            }
            else
            {
                try
                {
                    ftpClient.CreateDirectory(resourceLocation.LocalPathOfRemotePath);
                }
                catch (WebException)
                {
                }
                catch (SimpleException)
                {
                }
            }
        }

        public IFtpClient GetFtpClient(ResourceLocation resourceLocation, ProxyData proxyData)
        {
            // Only FtpServerType.SFTP selects SFTP; every other value gets the FTPS-capable
            // client.
            if (resourceLocation.FtpServerType == FtpServerType.SFTP)
                return GetSFtpClient(resourceLocation, proxyData);
            return GetFtpInternalClient();
        }

        private IFtpClient GetFtpInternalClient()
        {
            // Takes no connection details; the host and credentials come later through Connect.
            return new FtpClient(new FTPSClient());
        }

        private IFtpClient GetSFtpClient(ResourceLocation resourceLocation, ProxyData proxyData)
        {
            var kiAuth = new KeyboardInteractiveAuthenticationMethod(resourceLocation.Login);
            var pkAuth = new PrivateKeyAuthenticationMethod(resourceLocation.Login);
            // The methods are offered in the order password, keyboard-interactive, then private
            // key.
            var auth = new AuthenticationMethod[]{
			                                                    new PasswordAuthenticationMethod(resourceLocation.Login, resourceLocation.Password),
			                                                    kiAuth,
			                                                    pkAuth
			                                                    };

            // Answers each keyboard-interactive prompt whose trimmed text equals "Password:",
            // ignoring case, with the stored password. Other prompts are left unanswered.
            kiAuth.AuthenticationPrompt += delegate(object sender, AuthenticationPromptEventArgs authPromptEventArgs)
                                               {
                                                   foreach (AuthenticationPrompt prompt in authPromptEventArgs.Prompts)
                                                   {
                                                       if (
                                                           prompt.Request.Trim().Equals("Password: ".Trim(),
                                                                                        StringComparison.
                                                                                            InvariantCultureIgnoreCase))
                                                       {
                                                           prompt.Response = resourceLocation.Password;
                                                       }
                                                   }
                                               };
            // FtpPort.Value throws InvalidOperationException when no port is set. The proxy maps
            // Http and Socks5 directly; any other type, or null proxyData, gives no proxy with a
            // null host and port 0.
            return
                new SFtpClient(new SftpClient(new ConnectionInfo(resourceLocation.FtpHost, resourceLocation.FtpPort.Value,
                                                                 resourceLocation.Login,
                                                                 proxyData?.ProxyType == ProxyType.Http ? ProxyTypes.Http : proxyData?.ProxyType == ProxyType.Socks5 ? ProxyTypes.Socks5 : ProxyTypes.None,
                                                                 proxyData?.Host, proxyData?.Port ?? 0, proxyData?.UserName, proxyData?.Password, auth)));
        }
    }
}
