/*
 * Repository item for LabCategoryLookUpEdit, built on the shared base lookup repository item. Its
 * static constructor calls Register. Register adds the editor and repository item pair to
 * DevExpress's default registry under EditorName, drawn with lookup view info and a button
 * painter.
 */
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using WinApp.Editors.Controls;

namespace MelriRel.DataControls
{
    [UserRepositoryItem("Register")]
    public class RepositoryItemLabCategoryLookUpEdit : BaseRepositoryItemLookUpEdit
    {
        internal const string EditorName = "RepositoryItemLabCategoryLookUpEdit";

        static RepositoryItemLabCategoryLookUpEdit()
        {
            Register();
        }

        /// <summary>
        /// Must equal the registered name so DevExpress links this item to its editor.
        /// </summary>
        public override string EditorTypeName => EditorName;

        internal static void Register()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(LabCategoryLookUpEdit),
                typeof(RepositoryItemLabCategoryLookUpEdit), typeof(LookUpEditViewInfo),
                new ButtonEditPainter(), true));
        }
    }
}
