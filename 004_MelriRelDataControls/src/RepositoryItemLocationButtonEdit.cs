namespace MelriRel.DataControls
{
    #region Using Directives

    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Registrator;
    using MelriRel.DataControls;
    using WinApp.Editors.Controls;

    #endregion

    /// <summary>
    /// This is the repository item implement class for Location list field.
    /// </summary>
    [UserRepositoryItem("Register")]
    public class RepositoryItemLocationButtonEdit : RepositoryItemBaseButtonEdit
    {
        #region Public Properties

        /// <summary>
        /// Gets the name of the editor.
        /// </summary>
        internal const string EditorName = "LocationButtonEdit";

        /// <summary>
        /// Initializes the <see cref="RepositoryItemLocationButtonEdit" /> class.
        /// </summary>
        static RepositoryItemLocationButtonEdit()
        {
            // Runs once per type and registers the editor name with its editor and repository item
            // types, so designers and grids can create this editor by name.
            EditorHelper.RegisterEditor(EditorName, typeof(LocationButtonEdit), typeof(RepositoryItemLocationButtonEdit));
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the name of the editor.
        /// </summary>
        /// <value>The name of the editor.</value>
        public override string EditorTypeName => EditorName;

        #endregion
    }
}
