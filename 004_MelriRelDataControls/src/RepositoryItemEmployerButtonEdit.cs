namespace MelriRel.DataControls
{
    #region Using Directives

    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Registrator;
    using MelriRel.DataControls;
    using WinApp.Editors.Controls;

    #endregion

    /// <summary>
    /// This is the repository item implement class for Employer list field.
    /// </summary>
    [UserRepositoryItem("Register")]
    public class RepositoryItemEmployerButtonEdit : RepositoryItemBaseButtonEdit
    {
        #region Public Properties

        /// <summary>
        /// Gets the name of the editor.
        /// </summary>
        internal const string EditorName = "EmployerButtonEdit";

        /// <summary>
        /// Initializes the <see cref="RepositoryItemEmployerButtonEdit" /> class.
        /// </summary>
        static RepositoryItemEmployerButtonEdit()
        {
            // Runs once per type and registers the editor name with its editor and repository item
            // types, so designers and grids can create this editor by name.
            EditorHelper.RegisterEditor(EditorName, typeof(EmployerButtonEdit), typeof(RepositoryItemEmployerButtonEdit));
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
