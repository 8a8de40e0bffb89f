/*
 * Lists note or letter types, with their inactive flag, in a grid look-up. The IsNote flag filters
 * the types and sets the caption, and changing it rebinds the list at once.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.Editors.Controls;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class NoteLetterTypeLookUpEdit : IDNameGridLookUpEdit<IDNameInactive>
    {
        #region Binding properties

        /// <summary>
        /// Defaults to note types.
        /// </summary>
        private bool _isNote = true;

        public bool IsNote
        {
            get { return _isNote; }
            set
            {
                // Rebinds right away so that the grid shows only the types that match the new
                // flag.
                _isNote = value;
                DoBindDataSource();
            }
        }

        #endregion

        #region Overrides of IDGridColumnEquipDisplay<IDNameInactive>

        protected override IList<IDNameInactive> GridDataSource
        {
            // Queries the data context again on every read.
            get { return GetDataSource(); }
        }

        #endregion

        private List<IDNameInactive> GetDataSource()
        {
            // The first ToList runs the IsNote filter as a query; the IDNameInactive objects are
            // then built in memory from the results.
            return L.Get<IDataContextWrapperFactory>().Create(false)
                     .GetEntities<NoteLetterType>()
                     .Where(x => x.IsNote == _isNote).ToList()
                     .Select(c => new IDNameInactive(c.ID, c.Name, c.Inactive))
                     .ToList();
        }

        protected override string Caption
        {
            get { return Note.GetCaption(_isNote) + " Type"; }
        }
    }
}
