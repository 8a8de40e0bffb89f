/*
 * Copies single files and whole folder trees between the local disk and shared folders, wrapping
 * each copy in Execute so the share is connected only for that operation. Execute calls Connect,
 * runs the action, and in a finally cancels the connection only when Connect made it. A
 * server-to-server copy goes through a temporary local folder, so one share is connected at a
 * time. NetworkConnection uses the same native declarations but keeps a connection open until
 * Dispose.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace WinApp.TransferManage
{
    // A shared folder and the account that reaches it. On Windows the share is connected with that account
    // (WNetAddConnection2) for the work done in Execute; elsewhere the folder is used with the process's own rights.
    public class NetworkFolderCredential
    {
        public string Folder { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string DomainName { get; set; }

        /// <summary>
        /// The connection is cancelled in finally, so it closes even if the action throws, and only
        /// when this call made it.
        /// </summary>
        public void Execute<T>(Action<T> action, T argument)
        {
            bool connected = Connect();
            try
            {
                action(argument);
            }
            finally
            {
                if (connected)
                {
                    WNetCancelConnection2(Folder, 0, true);
                }
            }
        }

        /// <summary>
        /// Returns false when the server file is missing or when an IO or access error occurs,
        /// including a share that Connect cannot reach; other exceptions still propagate.
        /// </summary>
        public bool TryCopyServerFileToLocalFile(string serverFile, string localFile)
        {
            bool copied = false;
            try
            {
                Execute<string>(src =>
                {
                    if (!File.Exists(src)) return;
                    // The local folder is created first so File.Copy has a place to write; an
                    // existing local file is overwritten.
                    Directory.CreateDirectory(Path.GetDirectoryName(localFile));
                    File.Copy(src, localFile, true);
                    copied = true;
                }, serverFile);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            return copied;
        }

        /// <summary>
        /// Never overwrites: an existing server file is left as it is.
        /// </summary>
        public void CopyLocalFileToServerIfNotExists(string localFile, string serverFile)
        {
            Execute<string>(dst =>
            {
                if (File.Exists(dst)) return;
                Directory.CreateDirectory(Path.GetDirectoryName(dst));
                File.Copy(localFile, dst, false);
            }, serverFile);
        }

        /// <summary>
        /// Goes through a fresh temporary folder, so each share is connected with its own account
        /// during its half; the folder is deleted in finally, even on failure.
        /// </summary>
        public void CopyServerToAnotherSeverDirectory(NetworkFolderCredential target, bool bCopySubdirectories)
        {
            if (target == null) return;
            var temp = Path.Combine(Path.GetTempPath(), "ServerCopy_" + Guid.NewGuid().ToString("N"));
            try
            {
                CopyServerToLocalDirectory(temp, bCopySubdirectories);
                target.CopyLocalToServerDirectory(temp, bCopySubdirectories);
            }
            finally
            {
                if (Directory.Exists(temp)) Directory.Delete(temp, true);
            }
        }

        public void CopyLocalToServerDirectory(string localFolder, bool bCopySubdirectories)
        {
            Execute<string>(dst => CopyDirectory(localFolder, dst, bCopySubdirectories), Folder);
        }

        public void CopyServerToLocalDirectory(string localFolder, bool bCopySubdirectories)
        {
            Execute<string>(src => CopyDirectory(src, localFolder, bCopySubdirectories), Folder);
        }

        // Files already in the target are kept.
        private static void CopyDirectory(string source, string target, bool subdirectories)
        {
            // Empty paths or a missing source copy nothing and raise no error.
            if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(target) || !Directory.Exists(source)) return;
            Directory.CreateDirectory(target);
            foreach (var file in Directory.GetFiles(source))
            {
                var dst = Path.Combine(target, Path.GetFileName(file));
                if (!File.Exists(dst)) File.Copy(file, dst, false);
            }
            if (!subdirectories) return;
            foreach (var dir in Directory.GetDirectories(source))
            {
                // Subfolders are copied recursively into a folder of the same name.
                CopyDirectory(dir, Path.Combine(target, Path.GetFileName(dir)), true);
            }
        }

        private bool Connect()
        {
            // Only a Windows NT-family process with a user name and a UNC path connects; otherwise
            // nothing is connected and false is returned.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(Folder) || !Folder.StartsWith(@"\\"))
            {
                return false;
            }
            // Type 1 is RESOURCETYPE_DISK; a trailing backslash is trimmed from the share name.
            var resource = new NetResource { Type = 1, RemoteName = Folder.TrimEnd('\\') };
            var user = string.IsNullOrEmpty(DomainName) ? UserName : DomainName + "\\" + UserName;
            int result = WNetAddConnection2(resource, Password, user, 0);
            // 1219 is ERROR_SESSION_CREDENTIAL_CONFLICT: a connection to that server already
            // exists under other credentials, so the folder is still used, but false is returned
            // so Execute does not cancel a connection it did not make.
            if (result != 0 && result != 1219)
            {
                throw new IOException("The shared folder " + Folder + " cannot be reached (error " + result + ").");
            }
            return result == 0;
        }

        /// <summary>
        /// Laid out in NETRESOURCE field order for the native call; Unicode marshaling picks the
        /// wide entry points.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal class NetResource
        {
            public int Scope;
            public int Type;
            public int DisplayType;
            public int Usage;
            public string LocalName;
            public string RemoteName;
            public string Comment;
            public string Provider;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        internal static extern int WNetAddConnection2(NetResource netResource, string password, string username, int flags);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        internal static extern int WNetCancelConnection2(string name, int flags, bool force);
    }
}

namespace WinApp.GeneralModules
{
    // A connection to a shared folder (\\server\share) with an account, checked when made; closed on Dispose unless persistent.
    public sealed class NetworkConnection : IDisposable
    {
        private readonly string _networkName;
        private readonly bool _persistent;

        public NetworkConnection(string networkName, System.Net.NetworkCredential credentials, bool persistent)
        {
            _networkName = networkName;
            _persistent = persistent;
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                throw new IOException("The shared folder " + networkName + " can only be connected on Windows.");
            }
            var user = string.IsNullOrEmpty(credentials.Domain) ? credentials.UserName : credentials.Domain + "\\" + credentials.UserName;
            var resource = new WinApp.TransferManage.NetworkFolderCredential.NetResource { Type = 1, RemoteName = networkName };
            // Flag 1 is CONNECT_UPDATE_PROFILE, making the connection persistent.
            int result = WinApp.TransferManage.NetworkFolderCredential.WNetAddConnection2(resource, credentials.Password, user, persistent ? 1 : 0);
            if (result != 0 && result != 1219)
            {
                throw new IOException("The shared folder " + networkName + " cannot be reached (error " + result + ").");
            }
        }

        /// <summary>
        /// A persistent connection stays after Dispose; nothing is cancelled off Windows.
        /// </summary>
        public void Dispose()
        {
            if (!_persistent && Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                WinApp.TransferManage.NetworkFolderCredential.WNetCancelConnection2(_networkName, 0, true);
            }
        }
    }
}
