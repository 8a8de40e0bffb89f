// Stands in for DevExpress (DevExpress.XtraSpellChecker (Hunspell word lists)): plain WinForms, no painting.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraSpellChecker
{
    public abstract class SpellCheckerDictionaryBase
    {
        public CultureInfo Culture { get; set; }
        public HashSet<string> Words { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public bool Contains(string word) { return Words.Contains(word); }
    }

    // A Hunspell dictionary: the .dic word list (affix flags after '/' are dropped); the .aff file is read but not applied.
    public class HunspellDictionary : SpellCheckerDictionaryBase
    {
        public string DictionaryPath { get; set; }
        public string GrammarPath { get; set; }

        public void LoadFromStream(Stream dictionaryStream, Stream grammarStream)
        {
            Words.Clear();
            using (var r = new StreamReader(dictionaryStream))
            {
                string line = r.ReadLine();
                int n;
                if (line != null && !int.TryParse(line.Trim(), out n)) AddWord(line);
                while ((line = r.ReadLine()) != null) AddWord(line);
            }
        }

        private void AddWord(string line)
        {
            var w = line.Split('/')[0].Trim();
            if (w.Length > 0) Words.Add(w);
        }

        public void Load() { using (var d = File.OpenRead(DictionaryPath)) using (var a = File.OpenRead(GrammarPath)) LoadFromStream(d, a); }
    }

    public class DictionaryCollection : Collection<SpellCheckerDictionaryBase> { }

    public class SpellChecker : Component
    {
        public DictionaryCollection Dictionaries { get; } = new DictionaryCollection();
        public CultureInfo Culture { get; set; }
        public SpellCheckMode SpellCheckMode { get; set; }
        public bool IsCorrect(string word) { return Dictionaries.Count == 0 || Dictionaries.Any(d => d.Contains(word)); }
        /// <summary>
        /// Check does nothing in this stub, whereas the DevExpress spell checker checks the
        /// control's text and reports misspelled words.
        /// </summary>
        public void Check(Control control) { }
    }

    public enum SpellCheckMode { OnDemand, AsYouType }
}
