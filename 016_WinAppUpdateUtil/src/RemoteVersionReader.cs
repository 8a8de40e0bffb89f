/*
 * Reads version data from the update source described by an IUpdateSettingData. The setting's
 * UpdateMethod picks the protocol provider. Its remote URL, joined with a file name from
 * SysVersion, locates the file, and the provider fetches the text using the setting's proxy.
 * GetRemoteVersion parses the version file into a SysVersion, and GetItemsOfDBVersionFile lists
 * the entries of the DB version file.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using WinApp.DataHelpers;
using WinApp.UpdateUtil.DownloadUpload;
using WinApp.UpdateUtil.DownloadUpload.Common;
using WinApp.UpdateUtil.DownloadUpload.Protocol;

namespace WinApp.UpdateUtil
{
    /// <summary>
    /// Read remote version information
    /// </summary>
    public class RemoteVersionReader : IRemoteVersionReader
    {
        private readonly IUpdateSettingData _setting;
        public RemoteVersionReader(IUpdateSettingData setting)
        {
            _setting = setting;
        }
        public SysVersion GetRemoteVersion()
        {
            // 1. 读内容
            XmlDocument doc = new XmlDocument();
            string content = this.GetVersionFileContent();
            // Trim removes whitespace around the text, since LoadXml rejects anything before the
            // XML declaration.
            doc.LoadXml(content.Trim());
            // 2. 解析成SysVersion
            SysVersion ver = new SysVersion();
            XmlNode root = doc.DocumentElement;
            // Both numbers are read as attributes of the root element. A missing attribute gives a
            // null node, and this line then throws.
            ver.AppNo = root.Attributes["AppNo"].Value;
            ver.DBNo = root.Attributes["DBNo"].Value;
            // 3. 做合法性判断
            if (VersionComparer.IsValidVersion(ver.AppNo) && VersionComparer.IsValidVersion(ver.DBNo))
            {
                return ver;
            }
            // Each number must have four dot-separated parts, so "1.2.3" is rejected.
            // SysVersion.GetNewVersionType reports a null result as no new version.
            return null;
        }
        public virtual string GetVersionFileContent()
        {
            var provider = ProtocolProviderFactory.CreateProvider((UriSchema)_setting.UpdateMethod);
            var location = ResourceLocation.CreateInstance(_setting, UriHelper.CombineAndEncode(_setting.RemoteUrlWithProtocol, SysVersion.VersionFile));
            string content = provider.GetRemoteFileContent(location, _setting.ProxyData);
            return content;
        }
        public string GetDBVersionFileContent()
        {
            var provider = ProtocolProviderFactory.CreateProvider((UriSchema)_setting.UpdateMethod);
            var location = ResourceLocation.CreateInstance(_setting, UriHelper.CombineAndEncode(_setting.RemoteUrlWithProtocol, SysVersion.DBVersionFile));
            string content = provider.GetRemoteFileContent(location, _setting.ProxyData);
            return content;
        }
        public IList<string> GetItemsOfDBVersionFile()
        {
            string content = this.GetDBVersionFileContent();
            var xd = System.Xml.Linq.XDocument.Parse(content);
            // Elements at any depth qualify if they carry a No attribute. Values keep document
            // order, and blank ones are dropped.
            var items = from c in xd.DescendantNodes().Where(c => c.NodeType == XmlNodeType.Element).Cast<System.Xml.Linq.XElement>()
                        where c.Attribute("No") != null
                        select c.Attribute("No").Value;
            var lst = items.Where(c => !StringHelper.IsBlank(c)).ToList();
            return lst;
        }
    }
}
