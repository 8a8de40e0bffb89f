/*
 * Download variant of Processor. Before each attempt it prepares the local target file, then hands
 * the transfer to the protocol provider chosen in the base constructor, which reports progress
 * through the base TransferCallback.
 */
using System.IO;
using AlexPilotti.FTPS.Client.Proxy;

namespace WinApp.UpdateUtil.DownloadUpload
{
    public class DownloadProcessor : Processor
    {
        public DownloadProcessor(ResourceLocation resourceLocation, ProxyData proxyData, ProcessorManager manager)
            : base(resourceLocation, proxyData, manager)
        {
        }

        public DownloadProcessor(IFtpClient fileClient, string sourceFile, string destinationFile, ProxyData proxyData, ProcessorManager manager)
            : base(fileClient, sourceFile, destinationFile, proxyData, manager)
        {
        }

        /// <summary>
        /// Runs inside the retry loop, so a partial file left by a failed attempt is removed before
        /// the next one. It does not call the base method, so BeforeProcessing is not raised for
        /// downloads.
        /// </summary>
        protected override void OnBeforeProcessing()
        {
            // With a ResourceLocation the target is its LocalFile; otherwise it is the destination
            // path given to the IFtpClient constructor.
            var fileInfo = new FileInfo(this.ResourceLocation == null ? DestinationFile : _resourceLocation.LocalFile);

            // Create directory if doesn't exists
            if (fileInfo.DirectoryName != null && Directory.Exists(fileInfo.DirectoryName) == false)
            {
                Directory.CreateDirectory(fileInfo.DirectoryName);
            }

            if (fileInfo.Exists)
            {
                try
                {
                    fileInfo.Delete();
                }
                catch
                {
                    /* never mind */
                }
            }
        }

        /// <summary>
        /// A null _ftpClient marks the ResourceLocation constructor, so the provider works from
        /// that location and the proxy data; otherwise it uses the given client and paths.
        /// </summary>
        protected override void DoProcess()
        {
            if (_ftpClient == null)
            {
                _provider.DoDownload(_resourceLocation, TransferCallback, _proxyData);
            }
            else
            {
                _provider.DoDownload(_ftpClient, TransferCallback, _sourceFile, _destinationFile);
            }
        }
    }
}
