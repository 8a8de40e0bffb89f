/*
 * Loads, once per process, the name of the application being updated, its executable, the updater
 * executable and a server flag from an XML file next to the application, and falls back to
 * defaults when that file is absent. The first read of Instance creates and fills the single
 * object, and every later read returns that same object. Because the setters are private, nothing
 * outside the class can change the values after loading.
 */
using System.IO;
using System.Xml;
using System.Windows.Forms;
using WinApp.DataHelpers;

namespace WinApp.UpdateUtil
{
    public class AppSetting
    {
        private const string AppSettingFile = "AppSetting.xml";
        private const string Updator_App = "WinAppUpdator.exe";

        static AppSetting _instance;
        public static AppSetting Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AppSetting();
                    // App.GetFileOrDirFullPath turns the bare file name into a full path. The
                    // defaults are never written to disk, so the file stays absent until something
                    // else creates it.
                    string path = App.GetFileOrDirFullPath(AppSettingFile);
                    if (!File.Exists(path))
                    {
                        CreateDefault(_instance);
                        return _instance;
                    }
                    if (File.Exists(path))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(path);
                        XmlNode root = doc.DocumentElement;
                        _instance.AppName = root.Attributes["Name"].Value;
                        _instance.AppToUpdate = root.Attributes["AppToUpdate"].Value;
                        _instance.UpdatorApp = root.Attributes["UpdatorApp"].Value;
                        string isServer = root.Attributes["IsServer"].Value;
                        // Accepts "1" or "true" in any letter case. Any other value, such as "yes"
                        // or "0", leaves IsServer false.
                        if (isServer == "1" || string.Compare(isServer, "true", true) == 0)
                        {
                            _instance.IsServer = true;
                        }
                        else
                        {
                            _instance.IsServer = false;
                        }
                    }
                }
                return _instance;
            }
        }

        private static void CreateDefault(AppSetting setting)
        {         
            string name = Application.ProductName;
            // When there is no entry assembly, the null-conditional gives null, and the result is
            // just ".exe".
            string app = System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name + ".exe";
            setting.AppName = name;
            setting.AppToUpdate = app;
            setting.UpdatorApp = Updator_App;
            setting.IsServer = false;
        }

        public string AppName { get; private set; }
        public string AppToUpdate { get; private set; }
        public string UpdatorApp { get; private set; }
        public bool IsServer { get; private set; }

        public AppSetting() { }
    }
}
