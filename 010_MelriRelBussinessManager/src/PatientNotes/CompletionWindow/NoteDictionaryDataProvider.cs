/*
 * Supplies completion items for a dictionary list box. Each time completion data is generated,
 * every IDName in the list box's DataSource is wrapped as a NoteDictionaryCompletionData with
 * image index 1 and appended to the inherited _completionDatas list.
 */
using DevExpress.XtraRichEdit;
using MelriRel.DataAccess.PatientNotes;
using WinApp.Objects;

namespace MelriRel.BussinessManager.PatientNotes.CompletionWindow
{
    public class NoteDictionaryDataProvider : BaseAutoCompletionDataProvider
    {
        private readonly ListBoxData _listBoxData;

        public NoteDictionaryDataProvider(ListBoxData listBoxData)
        {
            _listBoxData = listBoxData;
        }

        protected override void GenerateCompletionDataCore(RichEditControl richEdit)
        {
            // A provider built without a list box yields no items instead of throwing.
            if (_listBoxData == null)
            {
                return;
            }

            // The foreach casts each DataSource item to IDName, so any other item type throws
            // InvalidCastException.
            foreach (IDName field in _listBoxData.DataSource)
            {
                var completionData = new NoteDictionaryCompletionData(1, field);
                _completionDatas.Add(completionData);
            }
        }
    }
}
