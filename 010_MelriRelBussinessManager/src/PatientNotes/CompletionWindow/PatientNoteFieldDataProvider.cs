/*
 * Builds completion items for patient-note fields. It opens a data context from the factory and
 * asks AutoCompletionEntryBase for the entries that apply to the given editor. Each entry is
 * wrapped as a FieldCompletionData with image index 1, and the whole inherited list is then sorted
 * by Text.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraRichEdit;
using MelriRel.DataAccess;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.PatientNotes.CompletionWindow
{
    public class PatientNoteFieldDataProvider : BaseAutoCompletionDataProvider
    {
        #region Override Method

        protected override void GenerateCompletionDataCore(RichEditControl richEdit)
        {
            IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create(false);

            var list = new List<AutoCompletionEntryBase>();
            list.AddRange(AutoCompletionEntryBase.GetAutoCompletionEntries(richEdit, dc));

            ConvertToCompletionDatas(list);
        }


        #endregion


        /// <summary>
        /// Add fields to _completionDatas;
        /// </summary>
        private void ConvertToCompletionDatas(IList<AutoCompletionEntryBase> list)
        {
            foreach (AutoCompletionEntryBase t in list)
            {
                var completionData = new FieldCompletionData(1, t);
                _completionDatas.Add(completionData);
            }
            // The sort covers every item in _completionDatas, including any added earlier, and
            // replaces the field with a new list. OrderBy compares strings with the default
            // culture-aware comparer, not the ordinal comparison used by
            // NoteDictionaryCompletionData.CompareTo. Items with equal Text keep their relative
            // order.
            _completionDatas = _completionDatas.OrderBy(c => c.Text).ToList();
        }

    }
}
