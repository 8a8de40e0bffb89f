using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;

using WinApp.DataHelpers;
using WinApp.Objects;

using Constant = WinApp.GeneralModules.Globals.Constants;

namespace WinApp.GeneralModules.Modules.DashboardManagement
{
    /// <summary>
    /// List of methods to handle layout that can be dragged into place
    /// </summary>
    public static class XtraLayoutXmlHelper
    {
        /// <summary>
        /// List of method that retrieves the ID of the dashboard modules
        /// and their names from the saved layout
        /// </summary>
        /// <param name="layoutXmlFileFullPath">The full path of the file</param>
        public static List<IDName> GetModuleIDs(string layoutXmlFileFullPath)
        {
            // Every failure path (missing file, unreadable XML) returns an empty list, never null.
            var idNames = new List<IDName>();

            if (!File.Exists(layoutXmlFileFullPath))
                return idNames;


            var doc = new XmlDocument();
            try { doc.Load(layoutXmlFileFullPath); }
            catch { return idNames; }
            

            idNames = GetModuleIDs(doc);

            return idNames;
        }

        /// <summary>
        /// List of method that retrieves the ID of the dashboard modules
        /// and their names from the saved layout
        /// </summary>
        /// <param name="layoutXML">The saved layout</param>
        public static List<IDName> GetModuleIDs(XElement layoutXML)
        {
            if (layoutXML == null)
                return new List<IDName>();

            // XElement goes through a reader into an XmlDocument so both overloads share the same
            // XPath parsing.
            using (var xreader = layoutXML.CreateReader())
            {
                var doc = new XmlDocument();
                doc.Load(xreader);

                return GetModuleIDs(doc);
            }
        }

        /// <summary>
        /// List of method that retrieves the ID of the dashboard modules
        /// and their names from the saved layout
        /// </summary>
        private static List<IDName> GetModuleIDs(XmlDocument doc)
        {
            if (doc == null) return null;

            var idNames = new List<IDName>();

            // Each child of the root "Items" property is one serialized layout item.
            var nodes = doc.SelectNodes("XtraSerializer/property[@name = \"Items\"]/property");

            if (nodes != null && nodes.Count > 0)
            {
                foreach (var childNode in nodes)
                {
                    var nameNode = ((XmlNode)childNode).SelectSingleNode("property[@name = \"Name\"]");
                    if (nameNode != null)
                    {
                        var name = nameNode.InnerText;

                        // Item names are expected as "<id>-<name>", e.g. "12-Sales" gives ID 12
                        // and name "Sales". index > 0 skips names that start with '-' or have no
                        // '-'.
                        var index = name.IndexOf('-');
                        if (index > 0)
                        {
                            var id = NumericHelper.GetInt(name.Substring(0, index));
                            // Non-numeric or non-positive prefixes are skipped, so items not
                            // created from a module are ignored.
                            if(id > 0)
                            {
                                idNames.Add(new IDName(id, name.Substring(index + 1)));
                            }
                        }
                    }
                }
            }

            return idNames;
        }
    }
}
