/*
 * Checks that a remote folder can be written by uploading a small file there and then deleting it,
 * using the protocol and proxy from the given UpdateSettingData. Any exception from the provider
 * reaches the caller, and that is how a missing permission shows up.
 */
using AlexPilotti.FTPS.Client.Proxy;
using System;
using System.IO;
using WinApp.DataHelpers;
using WinApp.UpdateUtil.DownloadUpload;
using WinApp.UpdateUtil.DownloadUpload.Protocol;

namespace WinApp.UpdateUtil
{
    /// <summary>
    /// 远程写
    /// </summary>
    public class RemoteWriter
    {
        private readonly UpdateSettingData _setting;
        private readonly ProxyData _proxyData;

        public RemoteWriter(UpdateSettingData setting)
        {
            _setting = setting;
            _proxyData = setting.ProxyData;
        }
        /// <summary>
        /// 检查远程文件夹是否有权限
        /// </summary>
        /// <param name="remoteDir"></param>
        public void TestCreateDirectory(string remoteDir)
        {
            // The "N" format gives 32 hex digits with no dashes, so each call uses a fresh name.
            // The same name is reused on the remote side.
            string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Guid.NewGuid().ToString("N") + ".xml");
            string remoteFilePath = Path.Combine(remoteDir, Path.GetFileName(filePath));
            try
            {
                File.WriteAllText(filePath, "testing TestCreateDirectory");
                var provider = ProtocolProviderFactory.CreateProvider((UriSchema)_setting.UpdateMethod);
                var location = ResourceLocation.CreateInstance(_setting, _setting.CombineRemoteUrlWithProtocol(remoteFilePath));
                location.LocalFile = filePath;
                provider.DoUpload(location, null, _proxyData);
                // 删除掉
                provider.DeleteFile(ResourceLocation.CreateInstance(_setting, _setting.CombineRemoteUrlWithProtocol(remoteFilePath)), _proxyData);
            }
            finally
            {
                // The local test file is removed whether or not the upload or the delete
                // succeeded.
                IOHelper.DeleteFile(filePath);
            }
        }
    }
}
