// Entries of the note editor's completion list and the providers that fill it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using WinApp.Editors.Controls;

namespace MelriRel.BussinessManager.PatientNotes.CompletionWindow
{
    public interface ICompletionData
    {
        int ImageIndex { get; }

        string Text { get; }

        string Description { get; }

        double Priority { get; }

        /// <summary>
        /// When removePreWord is true, the word before the caret is deleted before the entry is
        /// written, as FieldCompletionData does.
        /// </summary>
        void Insert(bool removePreWord, BaseRichEditControl richEdit);
    }

    // How often each entry was picked in this session; entries picked more often sort first.
    public static class AutoCompletionDataUsageCache
    {
        /// <summary>
        /// Keys ignore case, so "Age" and "age" share one count. The dictionary is static and lasts
        /// as long as the process.
        /// </summary>
        private static readonly Dictionary<string, int> Uses = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The priority is the raw pick count: an entry picked three times gets 3, and null or
        /// never-picked text gets 0.
        /// </summary>
        public static double GetPriority(string text, bool isDictionary)
        {
            // Reads and increments share this one static dictionary, so both take the same lock.
            lock (Uses)
            {
                return text != null && Uses.TryGetValue(text, out int count) ? count : 0;
            }
        }

        public static void IncrementUsage(string text)
        {
            lock (Uses)
            {
                // TryGetValue leaves count at 0 for a new key, so the first pick stores 1. A null
                // text throws, because Dictionary keys cannot be null.
                Uses.TryGetValue(text, out int count);
                Uses[text] = count + 1;
            }
        }
    }

    public abstract class BaseAutoCompletionDataProvider : ICompletionDataProvider
    {
        /// <summary>
        /// Rebuilt on each GenerateCompletionData call; GetDefaultIndex searches whatever list was
        /// built last.
        /// </summary>
        protected List<ICompletionData> _completionDatas = new List<ICompletionData>();

        public ImageList ImageList { get; } = new ImageList();

        protected abstract void GenerateCompletionDataCore(RichEditControl richEdit);

        public ICompletionData[] GenerateCompletionData(RichEditControl richEdit)
        {
            // A fresh list before the subclass fills it, so entries from the previous call do not
            // carry over.
            _completionDatas = new List<ICompletionData>();
            GenerateCompletionDataCore(richEdit);
            return _completionDatas.ToArray();
        }

        // The entry whose text starts with what was typed, the most used first.
        public int GetDefaultIndex(string command)
        {
            // Prefix match ignoring case; a null command matches every entry. Typing "ag" with Age
            // picked twice and Agent never picked selects Age. Equal priorities keep list order
            // because OrderByDescending is stable.
            var match = _completionDatas.Where(x => x.Text != null && x.Text.StartsWith(command ?? string.Empty, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(x => x.Priority).FirstOrDefault();
            return match == null ? -1 : _completionDatas.IndexOf(match);
        }

        public bool IsInsertionKey(char key)
        {
            // Enter, Tab and space commit the selected entry.
            return key == '\r' || key == '\t' || key == ' ';
        }
    }

    // A note field in the completion list; picking it writes its macro ({Age}) at the caret.
    public class FieldCompletionData : ICompletionData
    {
        private readonly AutoCompletionEntryBase _entry;

        public FieldCompletionData(int imageIndex, AutoCompletionEntryBase entry)
        {
            _entry = entry;
            ImageIndex = imageIndex;
            Text = entry.MacroName;
            Description = entry.GroupName;
            // Priority is read once, at construction, so later picks only affect lists built
            // afterwards.
            Priority = AutoCompletionDataUsageCache.GetPriority(entry.MacroName, false);
        }

        public int ImageIndex { get; }

        public string Text { get; }

        public string Description { get; }

        public double Priority { get; }

        public void Insert(bool removePreWord, BaseRichEditControl richEdit)
        {
            if (removePreWord)
                new Commands.DeletePreWordCommand(richEdit).Execute();
            _entry.InsertInto(richEdit.Document);
            // The pick is counted under the macro name, which raises this entry's priority in the
            // next list.
            AutoCompletionDataUsageCache.IncrementUsage(Text);
        }
    }
}
