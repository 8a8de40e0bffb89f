/*
 * Stores the list of service databases in the XML file named by WindowServiceFileName, resolved
 * through App.GetFileOrDirFullPath, as ServicesDatabase elements under a ServicesDatabases root.
 * Each call loads the file anew, edits the XDocument and writes it back, so nothing is cached
 * between calls. Connection strings are written encrypted and decrypted on read, and GetList(true)
 * also rewrites entries still held in plain text. A missing or unparsable file reads as an empty
 * list, and only Add recreates it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using WinApp;
using WinApp.DataAccess;
using WinApp.DataHelpers;

namespace MelriRel.BussinessManager.WindowService
{
    public class ServicePracticeListXmlFileMgr
    {
        /// <summary>
        /// Static and writable; the file watcher compares event names against this same value.
        /// </summary>
        public static string WindowServiceFileName = "WindowsServiceDBConnection.xml";

        public static void Add(ServicePracticeListInfo entity)
        {
            // Makes sure a parsable file with a root exists, replacing a corrupt one, before
            // GetList(true) runs the duplicate check, which may itself re-encrypt the file.
            CreateEmptyFile();

            // check if duplicated
            if (GetList(true).Any(u => u.Database == entity.Database && u.Server == entity.Server))
            {
                // An entry with the same database and server is left untouched; this comparison is
                // case-sensitive, unlike IsSameDatabase.
                return;
            }

            var doc = LoadXmlFile();
            if (doc == null)
            {
                return;
            }

            // First throws if a parsable file has no ServicesDatabases element.
            var servicesDatabases = doc.Descendants().First(x => x.Name == "ServicesDatabases");

            var nodeToAdd = new XElement("ServicesDatabase");
            nodeToAdd.SetAttributeValue("ID", entity.ID.ToString());
            nodeToAdd.SetAttributeValue("Database", entity.Database);
            nodeToAdd.SetAttributeValue("Server", entity.Server);
            nodeToAdd.SetAttributeValue("UDL", PracticeDBHelper.EncryptConnectionString(entity.UDL));

            servicesDatabases.Add(nodeToAdd);

            Save(doc);
        }

       

        /// <summary>
        /// With no file or no matching ID nothing is changed and the file is not rewritten.
        /// </summary>
        public static void Delete(Guid id)
        {
            var doc = LoadXmlFile();

            if (doc == null)
            {
                return;
            }

            var nodeToRemove = GetXElement(id, doc);

            // Requiring a Parent keeps the root element from ever being removed or edited.
            if (nodeToRemove?.Parent != null)
            {
                nodeToRemove.Remove();
                Save(doc);
            }
        }

        private static XElement GetXElement(Guid id, XDocument doc)
        {
            // Finds the first ServicesDatabase whose ID attribute parses as a Guid equal to id;
            // elements with missing or unparsable IDs never match.
            return doc.Descendants()
                .FirstOrDefault(x => x.Name == "ServicesDatabase" && x.Attribute("ID")?.Value != null && (Guid.TryParse(x.Attribute("ID")?.Value, out var res)) && res == id);
        }

        /// <summary>
        /// Batch form used by GetList to rewrite connection strings encrypted; it saves even when
        /// no element matched.
        /// </summary>
        private static void Update(IList<ServicePracticeListInfo> entities)
        {
            var doc = LoadXmlFile();

            if (doc == null)
            {
                return;
            }

            foreach (var entity in entities)
            {
                var nodeToUpdate = GetXElement(entity.ID, doc);
                if (nodeToUpdate?.Parent != null)
                {
                    UpdatePracticeXElement(entity, nodeToUpdate);
                }
            }

            Save(doc);
        }

        public static void Update(ServicePracticeListInfo entity)
        {
            var doc = LoadXmlFile();

            if (doc == null)
            {
                return;
            }

            var nodeToUpdate = GetXElement(entity.ID, doc);

            if (nodeToUpdate?.Parent != null)
            {
                UpdatePracticeXElement(entity, nodeToUpdate);
                Save(doc);
            }
        }

        public static IList<ServicePracticeListInfo> GetList(bool isEncryptingUDL = false)
        {
            var doc = LoadXmlFile();

            if (doc == null)
            {
                return new List<ServicePracticeListInfo>();
            }

            var practicesToDic = new Dictionary<ServicePracticeListInfo, string>();

            foreach (var node in doc.Descendants().Where(x => x.Name == "ServicesDatabase"))
            {
                var idValue = node.Attribute("ID")?.Value;

                // Elements without a parsable Guid ID are dropped from the result.
                if (idValue != null && Guid.TryParse(idValue, out var id))
                {
                    // DiskUDL keeps the raw attribute text so IsDiskUDLEncrypted can tell whether
                    // the file held it encrypted.
                    var faxValidPlans = new ServicePracticeListInfo
                    {
                        ID = id,
                        Database = node.Attribute("Database")?.Value,
                        Server = node.Attribute("Server")?.Value,
                        UDL = PracticeDBHelper.DecryptConnectionString(node.Attribute("UDL")?.Value),
                        DiskUDL = node.Attribute("UDL")?.Value,
                    };

                    practicesToDic.Add(faxValidPlans, node.Attribute("UDL")?.Value);
                }
            }

            if (isEncryptingUDL)
            {
                // One plain-text entry is enough to rewrite them all, e.g. one plain among three
                // rewrites all three with encrypted UDL.
                if (practicesToDic.Keys.Any(x => x.IsDiskUDLEncrypted == false))
                {
                    Update(practicesToDic.Keys.ToList());
                }
            }

            foreach (var item in practicesToDic.Keys)
            {
                // Cleared before returning, so callers see only the decrypted UDL and not the text
                // from disk.
                item.DiskUDL = string.Empty;
            }

            return practicesToDic.Keys.ToList();
        }

        public static ServicePracticeListInfo GetSingle(Guid id)
        {
            // Going through GetList(true) means a lookup can rewrite the file; an unknown id
            // returns null.
            var list = GetList(true);
            var faxValidPlans = list.FirstOrDefault(x => x.ID == id);
            return faxValidPlans;
        }

        public static XDocument LoadXmlFile()
        {
            var fileName = App.GetFileOrDirFullPath(WindowServiceFileName);

            if (!System.IO.File.Exists(fileName))
            {
                return null;
            }

            // Only parsing is guarded: a read error still throws, while malformed XML returns
            // null.
            var docStr = System.IO.File.ReadAllText(fileName);

            try
            {
                return XDocument.Parse(docStr);
            }
            catch
            {
                return null;
            }


        }

        private static void UpdatePracticeXElement(ServicePracticeListInfo entity, XElement node)
        {
            node.SetAttributeValue("Database", entity.Database);
            node.SetAttributeValue("UDL", PracticeDBHelper.EncryptConnectionString(entity.UDL));
            node.SetAttributeValue("Server", entity.Server);
        }

        private static void Save(XDocument doc)
        {
            try
            {
                doc.Save(App.GetFileOrDirFullPath(WindowServiceFileName));
            }
            catch
            {
                // A failed save is tried once more with the same call; a second failure
                // propagates.
                doc.Save(App.GetFileOrDirFullPath(WindowServiceFileName));
            }

        }


        private static void CreateEmptyFile()
        {
            var fileName = App.GetFileOrDirFullPath(WindowServiceFileName);

            if (System.IO.File.Exists(fileName))
            {
                try
                {
                    // Loading with XmlDocument only checks that the file parses; if it does not,
                    // the file is deleted and the recursive call finds no file and writes an empty
                    // one.
                    new System.Xml.XmlDocument().Load(fileName);

                    return;
                }
                catch
                {
                    IOHelper.DeleteFile(fileName);

                    CreateEmptyFile();
                }
            }

            // The new file holds only the empty root element.
            System.IO.File.WriteAllText(fileName, @"<?xml version=""1.0"" encoding=""utf-8"" standalone=""yes""?><ServicesDatabases></ServicesDatabases>");
        }
    }
}
