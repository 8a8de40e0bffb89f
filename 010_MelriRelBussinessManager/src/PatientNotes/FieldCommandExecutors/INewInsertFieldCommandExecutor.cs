namespace MelriRel.BussinessManager.PatientNotes.FieldCommandExecutors
{
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraRichEdit.API.Native;

    /// <summary>
    /// Inserts into the given rich-edit control and returns a DocumentRange in that control's
    /// document; newField's meaning rests with each implementation.
    /// </summary>
    public interface INewInsertFieldCommandExecutor
    {
        #region Methods

        /// <summary>
        /// Inserts the specified rich edit.
        /// </summary>
        /// <param name="richEdit">
        /// The rich edit.
        /// </param>
        /// <param name="newField">
        /// The new field.
        /// </param>
        /// <returns>
        /// The <see cref="DocumentRange"/>.
        /// </returns>
        DocumentRange Insert(RichEditControl richEdit, bool newField);

        #endregion
    }
}
