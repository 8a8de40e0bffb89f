/*
 * Repository item that registers AttorneyButtonEdit under the name "AttorneyButtonEdit", so the
 * attorney picker can be used as an in-place editor.
 */
using DevExpress.XtraEditors.Registrator;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.ListData;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;

namespace MelriRel.DataControls
{
    [UserRepositoryItem("Register")]
    public class RepositoryItemAttorneyButtonEdit : RepositoryItemBaseButtonEdit
    {
        #region Static members
        private const string EditorName = "AttorneyButtonEdit";
        /// <summary>
        /// Runs once before the type is first used, so the registration is done before any instance
        /// exists.
        /// </summary>
        static RepositoryItemAttorneyButtonEdit()
        {
            EditorHelper.RegisterEditor(EditorName, typeof(AttorneyButtonEdit), typeof(RepositoryItemAttorneyButtonEdit));
        }
        #endregion

        public RepositoryItemAttorneyButtonEdit() { }

        /// <summary>
        /// Returns the registered name; if the two differ, this item is no longer linked to
        /// AttorneyButtonEdit.
        /// </summary>
        public override string EditorTypeName
        {
            get
            {
                return EditorName;
            }
        }
    }
}
