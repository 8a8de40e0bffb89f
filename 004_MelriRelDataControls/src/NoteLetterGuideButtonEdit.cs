/*
 * Provides a button editor that lists either note guides or letter guides, depending on IsNote.
 * The same flag drives the pick list, the lookup by code and the caption. A separate class,
 * reached through the service locator, opens the list by clicking the editor's first button.
 */
using System.ComponentModel;
using System.Windows.Forms;
using MelriRel.BussinessManager.Guides;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    [ToolboxItem(true)]
    public class NoteLetterGuideButtonEdit : BaseButtonEdit
    {
        /// <summary>
        /// The flag is read at each use and nothing is rebound when it changes, so the next list or
        /// lookup picks up the new value.
        /// </summary>
        public bool IsNote { get; set; }

        protected override object DataSource
        {
            get { return NoteList.GetList(IsNote); }
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            // Looks up a slim record for the code and the current IsNote value, and wraps it in a
            // new Note that holds only ID, code and name; returns null when nothing matches.
            var e = NoteMgr.GetSlimSingleByCode(L.Get<IDataContextWrapperFactory>().Create(false), code, IsNote);
            if (e == null) return null;
            return new Note { ID = e.ID, Code = e.Code, Name = e.Name };
        }

        public void PerformShowListClick()
        {
            // Delegates to whatever implementation the locator returns, such as the class below.
            L.Get<INoteLetterGuideButtonEditShowList>().PerformShowListClick(this);
        }

        protected override string FormCaption
        {
            get { return Note.GetCaption(IsNote) + " Guides"; }
        }
    }

    public class NoteLetterGuideButtonEditShowList : INoteLetterGuideButtonEditShowList
    {
        #region Implementation of INoteLetterGuideButtonEditShowList

        public void PerformShowListClick(NoteLetterGuideButtonEdit be)
        {
            // Clicks the first editor button, which requires at least one button to exist.
            be.PerformClick(be.Properties.Buttons[0]);
        }

        #endregion
    }
}
