using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using WinApp.Enums;
using WinApp.UICommon;

namespace WinApp.Editors
{
    // The backup files of the database folder, and the default backup file chosen per backup type, kept in the
    // backup settings XML file (IDBBackupSetting): <DBBackupSetting><DefaultBackup Type="Regular">x.bak</DefaultBackup></DBBackupSetting>.
    public static class DBBackupSettingBase
    {
        // The folder 002 restores its default backup from (App.GetFileOrDirFullPath("Data\\" + name)).
        public const string Database_FolderName = "Data";
        public const string BackupTable = "BackupFiles";
        private const string BackupExtension = "*.bak";

        // The .bak files of the database folder as a table of Name, Size and LastModifiedDate.
        public static DataSet GetDatabaseBackupFiles(out string folder)
        {
            folder = App.GetFileOrDirFullPath(Database_FolderName);
            var table = new DataTable(BackupTable);
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Size", typeof(long));
            table.Columns.Add("LastModifiedDate", typeof(DateTime));
            if (Directory.Exists(folder))
            {
                foreach (var file in new DirectoryInfo(folder).GetFiles(BackupExtension).OrderBy(f => f.Name))
                    table.Rows.Add(file.Name, file.Length, file.LastWriteTime);
            }
            var ds = new DataSet();
            ds.Tables.Add(table);
            return ds;
        }

        public static string GetBackupFileName(DatabaseBackupTypes type)
        {
            var path = L.Get<IDBBackupSetting>().GetDBBackupXmlFilePath();
            if (!File.Exists(path))
                return string.Empty;
            var element = XDocument.Load(path).Root?.Elements("DefaultBackup").FirstOrDefault(e => (string)e.Attribute("Type") == type.ToString());
            return element?.Value ?? string.Empty;
        }

        public static void Save(DatabaseBackupTypes type, string fileName)
        {
            var path = L.Get<IDBBackupSetting>().GetDBBackupXmlFilePath();
            var doc = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("DBBackupSetting"));
            var element = doc.Root.Elements("DefaultBackup").FirstOrDefault(e => (string)e.Attribute("Type") == type.ToString());
            if (element == null)
            {
                element = new XElement("DefaultBackup", new XAttribute("Type", type.ToString()));
                doc.Root.Add(element);
            }
            element.Value = fileName ?? string.Empty;
            doc.Save(path);
        }
    }
}
