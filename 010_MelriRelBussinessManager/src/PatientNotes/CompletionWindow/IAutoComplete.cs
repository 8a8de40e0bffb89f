/*
 * Contracts for a completion popup in the note editor. PreProcessShowWindowKey looks at a command
 * and the current line text to pick which window, if any, to show. The data provider supplies
 * icons, completion entries for a rich edit control, a default selection index and the keys that
 * commit an insertion.
 */
using DevExpress.XtraRichEdit;

using MelriRel.DataAccess.PatientNotes.DocumentModel;
using System.Windows.Forms;
using WinApp.Editors.Controls;

namespace MelriRel.BussinessManager.PatientNotes.CompletionWindow
{
    public enum WindowTypes
    {
        /// <summary>
        /// None means no window is shown.
        /// </summary>
        None,
        AutoComplete,
        NewInsertScopeName
    }

    public interface ICompletionDataProvider
    {
        ImageList ImageList { get; }

        int GetDefaultIndex( string command );

        ICompletionData[] GenerateCompletionData( RichEditControl richEdit );

        bool IsInsertionKey( char key );
    }

    public interface IAutoComplete
    {
        ICompletionDataProvider DataProvider { get; }

        WindowTypes PreProcessShowWindowKey( string command, string lineText, BaseRichEditControl richEdit );
    }
}
