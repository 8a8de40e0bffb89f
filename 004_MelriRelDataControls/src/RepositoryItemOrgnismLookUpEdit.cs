/*
 * Repository item for the organism lookup that registers the editor pairing in its static
 * constructor and exposes EditorName as its type name.
 */
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator; 
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace MelriRel.DataControls
{
    [UserRepositoryItem("Register")]
    public class RepositoryItemOrgnismLookUpEdit : RepositoryItemLookUpEdit
    {
        internal const string EditorName = "RepositoryItemOrgnismLookUpEdit";
        static RepositoryItemOrgnismLookUpEdit()
        {
            Register();
        }

        internal static void Register()
        {
            // Links OrgnismLookUpEdit to lookup view info and a button painter; the edit's
            // EditorTypeName reads the same constant.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                EditorName,
                typeof(OrgnismLookUpEdit),
                typeof(RepositoryItemOrgnismLookUpEdit),
                typeof(LookUpEditViewInfo),
                new ButtonEditPainter(),
                true));
        }

        public RepositoryItemOrgnismLookUpEdit() : base() { }

        public override string EditorTypeName { get { return EditorName; } }
    }
}
