/*
 * Repository item that ties the ArchivedPatient control to an editor name, so grids and other
 * in-place editors can create it by that name.
 */
using DevExpress.XtraEditors.Registrator;
using MelriRel.BussinessManager.Guides;
using MelriRel.BussinessManager.ListData;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;

namespace MelriRel.DataControls
{
    [UserRepositoryItem("Register")]
    public class RepositoryItemArchivedPatientButtonEdit : RepositoryItemBaseButtonEdit
    {
        #region Static members
        internal const string EditorName = "ArchivedPatientButtonEdit";
        /// <summary>
        /// The static constructor runs before the type is first used, so the name is registered
        /// before any instance asks for EditorTypeName.
        /// </summary>
        static RepositoryItemArchivedPatientButtonEdit()
        {
            // Pairs the editor name with the ArchivedPatient control and this repository item
            // type.
            EditorHelper.RegisterEditor(EditorName, typeof(ArchivedPatient), typeof(RepositoryItemArchivedPatientButtonEdit));
        }
        #endregion

        public RepositoryItemArchivedPatientButtonEdit()
        {
        }            

        /// <summary>
        /// Must return the same string that was registered above, so the control and this item are
        /// matched to each other.
        /// </summary>
        public override string EditorTypeName
        {
            get { return EditorName; }
        }
    }
}
