/*
 * Stores the update setting in an XML file next to the executable and keeps that file encrypted.
 * GetInstance creates the file from an embedded template when it is absent, decrypts it or first
 * encrypts it, and parses it into a new instance. Save writes the attributes onto the existing
 * document, or onto a new one, and encrypts before writing. CanSave tells callers whether the
 * folder that holds the file is writable.
 */
using System.IO;
using System.Xml;
using WinApp.DataHelpers;

namespace WinApp.UpdateUtil
{
    /// <summary>
    /// IUpdateSettingStrategy的本地文件实现
    /// </summary>
    public class DiskUpdateSettingStrategy : UpdateSettingStrategyBase
    {
        /// <summary>
        /// Static, so it is shared by all instances, and concurrent GetInstance calls read and
        /// convert the file one at a time.
        /// </summary>
        private static readonly object s_lockObject = new object();

        public DiskUpdateSettingStrategy()
        {

        }
        public DiskUpdateSettingStrategy(IUpdateSettingData data)
            : base(data)
        {
        }
        /// <summary>
        /// 本地是否可写，也就是当前用户是否具有文件写权限
        /// </summary>
        /// <returns></returns>
        public static bool CanSave(out string errorText)
        {
            errorText = string.Empty;
            string filePath = DiskUpdateSettingStrategy.GetXmlFilePath();
            string dir = Path.GetDirectoryName(filePath);
            string error;
            // The folder is checked rather than the file, since GetInstance and Save may need to
            // create the file.
            if (!IOHelper.CanDirectoryWritable(dir, out error))
            {
                errorText = error;
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取更新设置文件路径
        /// </summary>
        /// <returns></returns>
        public static string GetXmlFilePath()
        {
            return Path.Combine(System.Windows.Forms.Application.StartupPath, "UpdateSetting.xml");
        }
        /// <summary>
        /// 从本地获取设置
        /// </summary>
        /// <returns></returns>
        public static DiskUpdateSettingStrategy GetInstance()
        {
            lock (s_lockObject)
            {
                DiskUpdateSettingStrategy setting = new DiskUpdateSettingStrategy();
                string filePath = GetXmlFilePath();
                // 1. 检查是否存在
                CreateDefaultXmlFileIfDoesNotExist();
                // 2. 解析
                XmlDocument doc = new XmlDocument();
                doc.Load(filePath);
                if (HasEncrypted(doc))
                {
                    // 3. 若已加密则解密, 并解析
                    DecryptXml(doc);
                    ParserDocument(doc, setting);
                    return setting;
                }
                // 4. 若未加密则加密并重新调用自身函数
                EncryptXml(doc);
                // If encryption left the document unencrypted, the plain content is parsed and
                // nothing is written back.
                if (!HasEncrypted(doc))
                {
                    ParserDocument(doc, setting);
                    return setting;
                }
                doc.Save(filePath);
                // The encrypted text is saved, and the method runs again to take the decrypt path.
                // C# locks are reentrant, so the nested lock on the same thread does not block.
                return GetInstance();
            }
        }
        /// <summary>
        /// 保存到磁盘上设置文件
        /// </summary>
        /// <returns></returns>
        public override void Save()
        {
            string filePath = DiskUpdateSettingStrategy.GetXmlFilePath();
            XmlDocument newDoc = new XmlDocument();
            if (!File.Exists(filePath))
            {
                newDoc = this.CreateDocumentWhenDoesNotExist();
            }
            else
            {
                // An existing file is reloaded and decrypted if needed, and the current values are
                // written onto its root element.
                newDoc = this.CreateDocument(File.ReadAllText(filePath));
            }

            EncryptXml(newDoc);
            newDoc.Save(filePath);
        }
        private XmlDocument CreateDocument(string xml)
        {
            XmlDocument newDoc = new XmlDocument();
            newDoc.LoadXml(xml);
            if (HasEncrypted(newDoc))
            {
                DecryptXml(newDoc);
            }
            XmlElement source = newDoc.DocumentElement;
            SetNodeAttributes(ProxyData, source, UpdateMethod, FtpUrl, FtpUserName, FtpPassword, FtpServerType, FtpPort, LocalFolder);
            return newDoc;
        }
        private XmlDocument CreateDocumentWhenDoesNotExist()
        {
            XmlDocument newDoc = new XmlDocument();
            XmlDeclaration xmldecl = newDoc.CreateXmlDeclaration("1.0", "utf-8", "yes");
            XmlElement source = newDoc.CreateElement("Source");
            DiskUpdateSettingStrategy.SetNodeAttributes(ProxyData, source, UpdateMethod,
                FtpUrl, FtpUserName, FtpPassword, FtpServerType, FtpPort, LocalFolder);
            // The document has no root yet, so the declaration is added first and the Source
            // element after it.
            newDoc.InsertBefore(xmldecl, newDoc.DocumentElement);
            newDoc.AppendChild(source);
            return newDoc;
        }

        /// <summary>
        /// 创建文件当它不存在时
        /// </summary>
        /// <returns></returns>
        private static void CreateDefaultXmlFileIfDoesNotExist()
        {
            string filePath = GetXmlFilePath();
            if (File.Exists(filePath))
            {
                return;
            }
            File.WriteAllText(filePath, GetEmptyUpdateSettingXml());
        }
        /// <summary>
        /// 获取一个更新配置项的XML内容
        /// </summary>
        /// <returns></returns>
        protected static string GetEmptyUpdateSettingXml()
        {
            var type = typeof(DiskUpdateSettingStrategy);
            // The resource name is resolved relative to this type's namespace, so the template
            // must be embedded under that namespace as EmptyUpdateSetting.xml.
            using (Stream sm = type.Assembly.GetManifestResourceStream(type, "EmptyUpdateSetting.xml"))
            {
                using (StreamReader reader = new StreamReader(sm))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
