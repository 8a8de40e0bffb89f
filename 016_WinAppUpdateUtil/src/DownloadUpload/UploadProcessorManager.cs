/*
 * Manager that builds UploadProcessor instances for a ResourceLocation or an existing IFtpClient.
 * It registers them through the base Add and starts them when autoStart is true.
 */
using AlexPilotti.FTPS.Client.Proxy;

namespace WinApp.UpdateUtil.DownloadUpload
{
    public class UploadProcessorManager : ProcessorManager
    {
        public override Processor Add(ResourceLocation rl, ProxyData proxyData, bool autoStart)
        {
            var processor = new UploadProcessor(rl, proxyData, this);
            this.Add(processor, proxyData, autoStart);
            return processor;
        }

        public override Processor Add(IFtpClient ftpClient, string sourceFile, string destinationFile, ProxyData proxyData, bool autoStart)
        {
            var processor = new UploadProcessor(ftpClient, sourceFile, destinationFile, proxyData, this);
            this.Add(processor, proxyData, autoStart);
            return processor;
        }
    }
}
