/*
 * Upload variant of Processor. It keeps the base preparation step, so BeforeProcessing fires, and
 * hands the transfer to the provider.
 */
using AlexPilotti.FTPS.Client.Proxy;

namespace WinApp.UpdateUtil.DownloadUpload
{
    public class UploadProcessor : Processor
    {
        public UploadProcessor(ResourceLocation rl, ProxyData proxyData, ProcessorManager manager)
            : base(rl, proxyData, manager)
        {
        }

        public UploadProcessor(IFtpClient fileClient, string sourceFile, string destinationFile, ProxyData proxyData, ProcessorManager manager)
            : base(fileClient, sourceFile, destinationFile, proxyData, manager)
        {
        }

        protected override void DoProcess()
        {
            // No IFtpClient means the ResourceLocation constructor was used, so the provider works
            // from that location and the proxy data; otherwise it uses the given client and paths.
            if (_ftpClient == null)
            {
                _provider.DoUpload(_resourceLocation, TransferCallback, _proxyData);
            }
            else
            {
                _provider.DoUpload(_ftpClient, TransferCallback, _sourceFile, _destinationFile);
            }
        }
    }
}
