/*
 * Wraps one dictionary entry (an IDName) as an autocompletion item. The entry's Name becomes the
 * item's Text, the caller supplies the image index, and the priority is looked up from the usage
 * cache while the object is being built.
 */
using System;
using DevExpress.XtraRichEdit.API.Native;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.PatientNotes.DocumentModel;
using WinApp.Editors.Controls;
using WinApp.Objects;

namespace MelriRel.BussinessManager.PatientNotes.CompletionWindow
{
    public class NoteDictionaryCompletionData : ICompletionData, IComparable
    {
        #region Property

        public int Overloads { get; set; }

        public double Priority { get; set; }

        public int ImageIndex { get; set; }

        public string Text { get; set; }

        public string Description { get; set; }

        private IDName Field { get; set; }

        #endregion

        public NoteDictionaryCompletionData(int imageIndex, IDName field)
        {
            Description = GetDesription(field);
            Text = field.Name;
            ImageIndex = imageIndex;
            Field = field;

            // The priority is looked up by the entry's name and stored in Priority.
            GetPriority(field.Name);
        }

        #region Interface Method

        public void Insert(bool removePreWord, BaseRichEditControl richEdit)
        {
        }

        private void GetPriority(string dotnetName)
        {
            Priority = AutoCompletionDataUsageCache.GetPriority(dotnetName, true);
        }


        #endregion

        private static string GetDesription(IDName field)
        {
            return string.Empty;
        }

        /// <summary>
        /// Orders items by Text using an ordinal, case-sensitive comparison, so "Zeta" sorts before
        /// "alpha" because 'Z' (90) is less than 'a' (97). An object of any other type, including
        /// null, compares as -1, which places this item first.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (!(obj is NoteDictionaryCompletionData))
            {
                return -1;
            }

            return string.Compare(Text, ((NoteDictionaryCompletionData)obj).Text, StringComparison.Ordinal);
        }
    }
}
