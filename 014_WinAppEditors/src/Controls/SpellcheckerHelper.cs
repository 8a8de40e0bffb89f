/*
 * Builds spell-check dictionaries from zipped Hunspell files embedded in the assembly.
 * PopulateDictionaries adds exactly one dictionary, for en-US. CreateHunspellDictionaries derives
 * the resource name from the culture and opens the zip. It then calls GetFileMemoryStream to copy
 * the .dic and .aff entries into seekable memory streams and loads the dictionary from them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using DevExpress.XtraSpellChecker;
using WinApp.DataAccess;

namespace WinApp.Editors.Controls
{
    public static class SpellcheckerHelper
    {
        
        //-----------------------------------------------------------
        public static void PopulateDictionaries(DictionaryCollection dictionaries)
        {
            dictionaries.Add(CreateHunspellDictionaries(new System.Globalization.CultureInfo("en-US")));
        }
        
        //-----------------------------------------------------------
        private static HunspellDictionary CreateHunspellDictionaries(System.Globalization.CultureInfo culture)
        {
            HunspellDictionary dict = new HunspellDictionary();
            string[] temp = culture.Name.Split('-');
            // For culture "en-US" the split yields "en" and "US", so the resource is
            // WinApp.Editors.Data.en_US.zip; a culture name without a hyphen fails at temp[1].
            string name = string.Format("WinApp.Editors.Data.{0}_{1}.zip", temp[0], temp[1]);
            using (System.IO.Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
            using (ZipArchive zip = new ZipArchive(stream))
            using (MemoryStream memoryDic = GetFileMemoryStream(zip.Entries, ".dic"))
            using (MemoryStream memoryAff = GetFileMemoryStream(zip.Entries, ".aff"))
            {
                try
                {
                    // Only this call is guarded: load errors are swallowed, and the dictionary is
                    // still returned with its culture set.
                    dict.LoadFromStream(memoryDic, memoryAff);
                }
                catch
                {
                }
            }
            dict.Culture = culture;
            return dict;
        }

        //-----------------------------------------------------------
        private static MemoryStream GetFileMemoryStream(IList<ZipArchiveEntry> files, string name)
        {
            MemoryStream result = MemoryStreamFactory.CreateRecyclableMemoryStream();

            // Takes the first entry whose name contains the given text anywhere, such as ".dic".
            using (Stream stream = files.FirstOrDefault(file => file.Name.IndexOf(name) >= 0).Open())
            {
                while (true)
                {
                    int c = stream.ReadByte();
                    if (c < 0) break;
                    result.WriteByte((byte)c);
                }
                result.Flush();
                // The copy leaves the position at the end, so rewind it for the dictionary to read
                // from the start.
                result.Seek(0, SeekOrigin.Begin);
            }
            return result;
        }
    }
}
