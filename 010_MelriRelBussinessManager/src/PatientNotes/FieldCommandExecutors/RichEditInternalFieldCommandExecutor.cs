/*
 * Inserts the reserved system fields into a rich-edit document, always under the EmbededSystem
 * group. Insert and InsertParaQuickWord both take the same path. Fields that EmbededSystemFieldID
 * marks as manually updated go through the base InsertCore. All others become a live document
 * field built from the field name, followed by spaces.
 */
using System.Collections.ObjectModel;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using WinApp.DataHelpers;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.BussinessManager.PatientNotes.FieldCommandExecutors
{
    /// <summary>
    /// ReFiledName for MelriRel Reserved Name, such as $User,$Provider..
    /// Similarly with RichEditPatitnetFieldCommandExecutor, it's FieldGroupID is decided by the FieldIDs.FieldGroupID.EmbededSystem.
    /// </summary>
    public class RichEditInternalFieldCommandExecutor : FixedFieldCommandExecutorBase
    {
        private readonly string _fieldName;

        public RichEditInternalFieldCommandExecutor(FieldID fieldID, ReadOnlyCollection<NoteMacroShortcutWrapper> shortcuts, IDataContextWrapper dc, int patientID)
            : base(fieldID, shortcuts, dc, patientID)
        {
            // Cached from the base FieldID at construction; it becomes the field code text.
            _fieldName = FieldID.FieldName;
        }

        public override FieldGroupID GroupID
        {
            get { return FieldGroupID.EmbededSystem; }
        }

        public sealed override DocumentRange Insert(RichEditControl richEdit)
        {
            return InsertEmbededSystem(richEdit);
        }

        public override DocumentRange InsertParaQuickWord(RichEditControl richEdit)
        {
            return InsertEmbededSystem(richEdit);
        }

        #region IFieldCommandExecutor Members

        private DocumentRange InsertEmbededSystem(RichEditControl richEdit)
        {
            // Neither branch deletes the preceding word; the false argument is passed to both.
            return EmbededSystemFieldID.IsManualyUpdated(FieldID)
                ? InsertCore(richEdit, Dc, FieldID, false)
                : InsertFieldCode(richEdit, _fieldName, false);
        }

        #endregion

        #region private

        /// <summary>
        /// With deleteWords set, the word before the caret is deleted first. The field is then
        /// created at the caret and updated at once, so its result shows right away.
        /// </summary>
        private static DocumentRange InsertFieldCode(RichEditControl richEdit, string fieldCode, bool deleteWords = false, bool focuseAfterInserted = false)
        {
            if (deleteWords)
            {
                new Commands.DeletePreWordCommand(richEdit).Execute();
            }

            var selection = richEdit.Document.Selection;
            // Edits between BeginUpdateDocument and EndUpdateDocument go to the selection's
            // sub-document and must be closed by the matching EndUpdateDocument call.
            var subDoc = selection.BeginUpdateDocument();
            subDoc.Fields.Create(richEdit.Document.CaretPosition, fieldCode).Update();
            var returnRange = InsertNonBreakingSpace(subDoc, richEdit, focuseAfterInserted);
            selection.EndUpdateDocument(subDoc);

            return returnRange;
        }

        private static DocumentRange InsertNonBreakingSpace(SubDocument subDoc, RichEditControl richEdit, bool focusAfterInserted)
        {
            // A non-breaking space is inserted through the editor command, then a plain space
            // through the sub-document. The range returned covers only that plain space, not the
            // field.
            new DevExpress.XtraRichEdit.Commands.InsertNonBreakingSpaceCommand(richEdit).Execute();
            var range = subDoc.InsertSingleLineText(richEdit.Document.CaretPosition, " ");

            if (focusAfterInserted)
            {
                richEdit.Focus();
            }

            return range;
        }
        #endregion
    }
}
