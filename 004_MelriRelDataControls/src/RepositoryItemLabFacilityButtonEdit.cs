/*
 * Registers the lab-facility button editor with the DevExpress editor registry, so that grids and
 * other containers can create it by name.
 */
using DevExpress.XtraEditors.Registrator;
using WinApp.Editors.Controls;

namespace MelriRel.DataControls
{
    [UserRepositoryItem("Register")]
    public class RepositoryItemLabFacilityButtonEdit : RepositoryItemBaseButtonEdit
    {
        internal const string EditorName = "LabFacilityButtonEdit";

        static RepositoryItemLabFacilityButtonEdit()
        {
            // Runs once, on first use of the type, and links the editor name to the control type
            // and this repository item type.
            EditorHelper.RegisterEditor(EditorName, typeof(LabFacilityButtonEdit), typeof(RepositoryItemLabFacilityButtonEdit));
        }

        public RepositoryItemLabFacilityButtonEdit()
        {
        }

        public override string EditorTypeName
        {
            // Returns the same name used at registration, which lets the registry match this item
            // to its editor.
            get { return EditorName; }
        }
    }
}
