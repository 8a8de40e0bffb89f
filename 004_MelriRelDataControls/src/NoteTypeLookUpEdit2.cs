/*
 * Gives the base look-up editor only a caption and asks it to sort by name; the list itself comes
 * from the base class.
 */
using MelriRel.BussinessManager.ListData;
using WinApp;
using WinApp.Editors.Controls;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class NoteTypeLookUpEdit2 : BaseLookUpEdit
    {
        #region Overrides of BaseLookUpEdit

        protected override string Caption
        {
            get { return "Note Type"; }
        }

        protected override bool SortByName
        {
            get { return true; }
        }

        #endregion Overrides of BaseLookUpEdit
    }
}
