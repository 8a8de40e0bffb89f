/*
 * Finalizes a patient note document and, outside preview, saves it. UpdateCore runs the database
 * writer and the guide visitor, which check errors and fill fetched values. It then replaces
 * assignment fields, trims empty grid rows and columns, and refreshes the header and footer. For
 * signing modes or preview it also updates fields and removes unused clickable hyperlinks. All
 * these edits run inside one BeginUpdate/EndUpdate batch. Update then stores the resulting RTF and
 * any signature in a single transaction.
 */
using System;
using System.Collections.Generic;
using Antlr4.Runtime.Misc;

using DevExpress.XtraRichEdit;

using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.PatientNotes.ANTLRFormat;
using MelriRel.DataAccess.PatientNotes.DocumentModel;

using WinApp.DataAccess;
using WinApp.Objects;
using WinApp.UICommon;



namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    public class UpdateDocumentVisitor : BaseVisitor<object>
    {
        #region Fields
        /// <summary>
        /// The writer's ErrorVisitor is handed to the guide visitor, so error checking and value
        /// fetching work from the writer's parse results.
        /// </summary>
        private readonly WriteDatabaseVisitor _writeDbVisitor;
        private readonly UpdateGuideDocumentVisitor _updateGuideVisitor;
        #endregion

        public UpdateDocumentVisitor(WriteDatabaseVisitor writeDbVisitor) : base(writeDbVisitor.VisitorData, writeDbVisitor.Patient.ID)
        {
            _writeDbVisitor = writeDbVisitor;
            _updateGuideVisitor = new UpdateGuideDocumentVisitor(writeDbVisitor.ErrorVisitor);
        }

        #region Methods

        /// <summary>
        /// The document is edited before the preview check, so a preview still shows the finished
        /// text; only persistence is skipped.
        /// </summary>
        public void Update(DataAccess.Entities.PatientNote patientNote, RichEditControl richEdit, NoteSaveMode saveMode)
        {
            UpdateCore(patientNote, richEdit, false, saveMode);

            if (_writeDbVisitor.IsPreview)
            {
                return;
            }

            TransactionHelper.ExecuteTransactionScope(() =>
            {
                var dc = L.Get<IDataContextWrapperFactory>().Create(true);
                var patient = Dictionaries.PatientMgr.GetSingle(dc, _patientID, false);
                // The RTF is read after UpdateCore has closed its update batch, so the stored note
                // carries every edit made there.
                patientNote.UnCompressedNotes = _doc.RtfText;
                patientNote.ForceCompressNotes();
                var patientNoteID = Dictionaries.PatientNoteMgr.Instance.SaveOrUpdate(dc, patient, patientNote);

                if (saveMode == NoteSaveMode.SaveCosignThenDeleteColorText)
                {
                    // GetValueOrDefault turns a missing cosign provider ID into 0.
                    Dictionaries.PatientNoteMgr.Instance.AddSignature(dc, patientNoteID, true, patientNote.CosignProviderID.GetValueOrDefault());
                }
                else if (saveMode == NoteSaveMode.SignSaveThenDeleteColorText)
                {
                    // Plain signing also records whether a cosign is still required and by which
                    // provider.
                    Dictionaries.PatientNoteMgr.Instance.AddSignature(dc, patientNoteID, false, patientNote.SignProviderID.GetValueOrDefault(), patientNote.IsCosignRequired, patientNote.CosignProviderID);
                }

                // Copying the saved ID back lets the caller see the key a newly inserted note
                // received.
                patientNote.ID = patientNoteID;
            });
        }
        /// <summary>
        /// Applies the same document edits with underTest set, which skips UpdateFields, and never
        /// saves anything.
        /// </summary>
        public void Update_UnitTest(ICreateDateEntity embeddedEntity, RichEditControl richEdit, NoteSaveMode saveMode)
        {
            UpdateCore(embeddedEntity, richEdit, true, saveMode);
        }
        public void UpdateCore(ICreateDateEntity embeddedEntity, RichEditControl richEdit, bool underTest, NoteSaveMode saveMode)
        {
            try
            {
                // The writer is saved before the guide visitor walks the tree.
                // CheckErrorWithoutUpdatingDocument already visits fetch fields and binds their
                // entities, which is why UpdateDocument is then called with isCheckingError false.
                _writeDbVisitor.Save();
                _updateGuideVisitor.CheckErrorWithoutUpdatingDocument();

                _doc.BeginUpdate();
                _updateGuideVisitor.UpdateDocument(embeddedEntity, richEdit, false);

                _writeDbVisitor.ErrorVisitor.DeleteNewCommandRanges();

                foreach (var documentRange in _writeDbVisitor.DocumentData.AssignFieldRanges)
                {
                    // The start is captured before the delete, and the field's output is inserted
                    // where the command text was.
                    var startInsertPosition = documentRange.DocumentRange.Start;

                    _doc.Delete(documentRange.DocumentRange);
                    documentRange.Field.Insert(_doc, startInsertPosition);
                }

                _writeDbVisitor.ErrorVisitor.DeleteEmptyGridColumns();
                _writeDbVisitor.ErrorVisitor.DeleteEmptyGridRows();
                _doc.UpdateHeaderFooter(new HeaderFooterData(_dc, Tabs, embeddedEntity, Patient), IsPreview);

                // Sign and cosign modes always refresh fields and strip unused clickable
                // hyperlinks; the other modes do this only in preview.
                switch (saveMode)
                {
                    case NoteSaveMode.SaveCosignThenDeleteColorText:
                    case NoteSaveMode.SignSaveThenDeleteColorText:
                        if (!underTest)
                        {
                            _doc.UpdateFields();
                        }

                         _doc.Range.DeleteUnUsedClickableHyperlinks(_doc);
                        break;
                    default:
                        if (IsPreview)
                        {
                            if (!underTest)
                            {
                                _doc.UpdateFields();
                            }

                             _doc.Range.DeleteUnUsedClickableHyperlinks(_doc);
                        }
                        break;
                }
            }
            finally
            {
                // Being in finally, EndUpdate runs even when a step above throws.
                _doc.EndUpdate();
            }
        }
        #endregion
    }
}
