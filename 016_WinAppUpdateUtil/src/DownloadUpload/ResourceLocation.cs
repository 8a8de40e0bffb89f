using System;
using WinApp.UpdateUtil.DownloadUpload.Protocol;
using WinApp.UpdateUtil.Enums;
using AlexPilotti.FTPS.Client;

namespace WinApp.UpdateUtil.DownloadUpload
{
    /// <summary>
    /// Represents a resource location
    /// </summary>
    [Serializable]
    public class ResourceLocation
    {
        /// <summary>
        /// URI schema (Ex: FTP, FILE, HTTP, HTTPS)
        /// </summary>
        public UriSchema UriSchema { get; set; }

        /// <summary>
        /// Gets or sets the remote path.
        /// </summary>
        /// <value>The remote path.</value>
        public string RemotePath { get; set; }

        public FtpServerType FtpServerType { get; set; }


        private int? _ftpPort;
        /// <summary>
        /// A set port above zero always wins; otherwise FTP gets 21 and SFTP gets 22.
        /// </summary>
        public int? FtpPort
        {
            get
            {
                if (_ftpPort != null && _ftpPort > 0)
                    return _ftpPort.Value;
                else if (this.FtpServerType == FtpServerType.FTP)
                    return 21;
                else if (this.FtpServerType == FtpServerType.SFTP)
                    return 22;
                ESSLSupportMode mode = ESSLSupportMode.UseExplicitSSLCustomPinning;
                if (this.FtpServerType == FtpServerType.FTPS)
                    mode = ESSLSupportMode.UseExplicitSSLCustomPinning;
                else
                    mode = ESSLSupportMode.UseExplicitSSLWithDataChannelProtection;
                // This point is reached only for types other than FTP and SFTP.
                return (mode & ESSLSupportMode.UseExplicitSSLCustomPinning) == ESSLSupportMode.UseExplicitSSLCustomPinning ? 990 : 21;
            }
            set
            {
                _ftpPort = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ftp connection needs authentication.
        /// </summary>
        /// <value><c>true</c> if this instance needs authenticate; otherwise, <c>false</c>.</value>
        public bool Authenticate { get; set; }

        /// <summary>
        /// Gets or sets the login. Required when <see cref="Authenticate" /> is <see langword="true"/>.
        /// </summary>
        /// <value>The login.</value>
        public string Login { get; set; }
        
        /// <summary>
        /// Gets or sets the password. Required when <see cref="Authenticate" /> is <see langword="true"/>.
        /// </summary>
        /// <value>The password.</value>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the local file.
        /// </summary>
        /// <value>The local file.</value>
        public string LocalFile { get; set; }

        /// <summary>
        /// Gets the remote path with protocol.
        /// </summary>
        /// <value>The remote path with protocol.</value>
        public string RemotePathWithProtocol
        {
            get
            {
                // A RemotePath that cannot be parsed yields an empty string.
                if (!Uri.TryCreate(this.RemotePath, UriKind.RelativeOrAbsolute, out Uri remoteUri))
                    return string.Empty;
                
                if (this.UriSchema == UriSchema.FTP)
                {
                    if (remoteUri.IsAbsoluteUri)
                        return this.RemotePath;
                    return "ftp://" + this.RemotePath;
                }
                if (remoteUri.IsAbsoluteUri)
                    return this.RemotePath;
                return "file://" + this.RemotePath;
            }
        }

        /// <summary>
        /// Gets the FTP host.
        /// </summary>
        /// <value>The FTP host.</value>
        public string FtpHost
        {
            get
            {
                // Only FTP locations have a host; every other schema returns an empty string.
                if (this.UriSchema != UriSchema.FTP)
                    return string.Empty;

                Uri uri;

                Uri.TryCreate(this.RemotePathWithProtocol, UriKind.Absolute, out uri);
                if (uri != null)
                {
                    return uri.Host;
                }

                return string.Empty;
            }
        }

        internal string LocalPathOfRemotePath
        {
            get
            {
                if (!Uri.TryCreate(this.RemotePath, UriKind.RelativeOrAbsolute, out Uri remoteUri))
                    return string.Empty;

                if (!remoteUri.IsAbsoluteUri)
                {
                    Uri.TryCreate("http://" + this.RemotePath, UriKind.Absolute, out remoteUri);
                }
                return remoteUri.LocalPath;
            }
        }

        public ResourceLocation Clone()
        {
            var destination = new ResourceLocation();

            destination.LocalFile = this.LocalFile;
            destination.Login = this.Login;
            destination.Password = this.Password;
            destination.RemotePath = this.RemotePath;
            destination.Authenticate = this.Authenticate;
            // This copies the resolved port, so a default such as 21 becomes an explicit value in
            // the clone.
            destination.FtpPort = this.FtpPort;
            destination.FtpServerType = this.FtpServerType;
            destination.UriSchema = this.UriSchema;
            return destination;
        }


        /// <summary>
        /// Return a formated string for UI call
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.RemotePath;
        }

        public static ResourceLocation CreateInstance(IUpdateSettingData setting, string remoteFilePath)
        {
            var source = new ResourceLocation();
            source.RemotePath = remoteFilePath;


            // Relies on the UpdateMethod values matching the UriSchema values number for number.
            source.UriSchema = (UriSchema)(int)setting.UpdateMethod;
            switch (setting.UpdateMethod)
            {

                case UpdateMethod.FTP:
                    source.Authenticate = true;
                    source.Password = setting.FtpPassword;
                    source.Login = setting.FtpUserName;
                    source.FtpServerType = setting.FtpServerType;
                    source.FtpPort = setting.FtpPort;
                    break;
                case UpdateMethod.Folder:
                    source.Authenticate = false;
                    break;
                default:
                    break;
            }

            return source;
        }
    }

}
