/*
 * Data contract for one tab's saved position, holding its index and page name. GetXmlLayouts reads
 * a list of these from a layout file and returns an empty list when the path is blank, the file is
 * absent or reading fails.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using WinApp.DataHelpers;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Controls
{
    [DataContract]
    [DebuggerDisplay("TabPageName={TabPageName}")]
    public sealed class TabControlLayoutData
    {
        public TabControlLayoutData() { }

        public TabControlLayoutData(int id, string tabPageName)
        {
            ID = id;
            TabPageName = tabPageName;
        }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string TabPageName { get; set; }

        /// <summary>
        /// An InvalidOperationException while reading also deletes the file; other exceptions are
        /// only passed to ExceptionHelper.
        /// </summary>
        public static List<TabControlLayoutData> GetXmlLayouts(string layoutFilePath)
        {
            if (StringHelper.IsBlank(layoutFilePath) || !File.Exists(layoutFilePath))
            {
                return new List<TabControlLayoutData>();
            }
            try
            {
                var dcSerializer = new DataContractSerializer(typeof(List<TabControlLayoutData>));
                using (var fs = new FileStream(layoutFilePath, FileMode.OpenOrCreate))
                {
                    return dcSerializer.ReadObject(fs) as List<TabControlLayoutData>;
                }
            }
            catch (InvalidOperationException ie)
            {
                ExceptionHelper.HandleCatched(ie);
                IOHelper.DeleteFile(layoutFilePath);
            }
            catch (Exception ex)
            {
                ExceptionHelper.HandleCatched(ex);
            }
            return new List<TabControlLayoutData>();
        }
    }
}
