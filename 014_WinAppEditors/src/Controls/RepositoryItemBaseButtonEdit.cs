/*
 * The repository item behind BaseButtonEdit, registered under the shared "BaseButtonEdit" name so
 * that the editor and this item are paired. By default it gives the editor a browse button and a
 * clear button.
 */
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace WinApp.Editors.Controls
{
    [UserRepositoryItem("Register")]
    public class RepositoryItemBaseButtonEdit : RepositoryItemButtonEdit
    {
        internal const string EditorName = "BaseButtonEdit";

        static RepositoryItemBaseButtonEdit()
        {
            RepositoryItemBaseButtonEdit.Register();
        }

        public RepositoryItemBaseButtonEdit()
        {
           
        }

        public override string EditorTypeName
        {
            get
            {
                return RepositoryItemBaseButtonEdit.EditorName;
            }
        }

        /// <summary>
        /// Called from both static constructors, so whichever type is used first registers the
        /// pair.
        /// </summary>
        internal static void Register()
        {
            EditorHelper.RegisterEditor(EditorName, typeof(BaseButtonEdit), typeof(RepositoryItemBaseButtonEdit));
        }

        /// <summary>
        /// Leaves only a browse button, so there is no index 1 button and no clear by click.
        /// </summary>
        public void CreateBrowseButton()
        {
            Buttons.Clear();
            Buttons.Add(BrowserEditorButton.CreateInstance());
        }

        /// <summary>
        /// Order matters: BaseButtonEdit browses on index 0 and clears on index 1.
        /// </summary>
        public override void CreateDefaultButton()
        {
            Buttons.Clear();
            Buttons.Add(BrowserEditorButton.CreateInstance());
            Buttons.Add(ClearEditorButton.CreateInstance());
        }
    }
}
