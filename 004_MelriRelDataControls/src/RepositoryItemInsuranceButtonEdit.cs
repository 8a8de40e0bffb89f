namespace MelriRel.DataControls
{
    #region Using Directives

    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Registrator;
    using MelriRel.DataControls;
    using WinApp.Editors.Controls;

    #endregion

    /// <summary>
    /// This is the repository item implement class for Insurance field.
    /// </summary>
    [UserRepositoryItem("Register")]
    public class RepositoryItemInsuranceButtonEdit : RepositoryItemBaseButtonEdit
    {
        #region Public Properties

        /// <summary>
        /// Gets the name of the editor.
        /// </summary>
        internal const string EditorName = "InsuranceButtonEdit";

        /// <summary>
        /// Initializes the <see cref="RepositoryItemInsuranceButtonEdit" /> class.
        /// </summary>
        static RepositoryItemInsuranceButtonEdit()
        {
            // Runs once per type and registers the editor name with its editor and repository item
            // types, so designers and grids can create this editor by name.
            EditorHelper.RegisterEditor(EditorName, typeof(InsuranceButtonEdit), typeof(RepositoryItemInsuranceButtonEdit));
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
