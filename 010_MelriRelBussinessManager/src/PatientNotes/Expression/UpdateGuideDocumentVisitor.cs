/*
 * Fills fetched field values into a note document and resolves its if statements, using the parse
 * tree and ranges held by a DocumentErrorVisitor. Visiting the tree binds each fetch field to the
 * entity its scope chooses. UpdateDocumentCore then evaluates the if statements first, turning
 * fetch fields inside them into plain text and dropping them from the fetch list. After that it
 * replaces the remaining fetch ranges with inserted values and adds all-today grids. The tree
 * visit has to happen before the update so that fields already carry their entities.
 */
using System.Collections.Generic;
using System.Linq;

using Antlr4.Runtime.Misc;

using DevExpress.XtraRichEdit;

using MelriRel.DataAccess.PatientNotes.ANTLRFormat;
using MelriRel.DataAccess.PatientNotes.DocumentModel;
using WinApp.Objects;


namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    public class UpdateGuideDocumentVisitor : BaseVisitor<object>
    {
        #region Properties

        public DocumentErrorVisitor DocumentErrorVisitor { get; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Reuses an existing error visitor, so its parsed tree and ranges are shared.
        /// </summary>
        public UpdateGuideDocumentVisitor(DocumentErrorVisitor errorVisitor) : base(errorVisitor.VisitorData, errorVisitor.Patient.ID)
        {
            DocumentErrorVisitor = errorVisitor;
        }

        /// <summary>
        /// Builds its own error visitor over the given data.
        /// </summary>
        public UpdateGuideDocumentVisitor(VisitorData visitorData, int patientID) : base(visitorData, patientID)
        {
            DocumentErrorVisitor = new DocumentErrorVisitor(visitorData, patientID);
        }

        #endregion Constructors

        #region Methods

        public void CheckErrorWithoutUpdatingDocument()
        {
            // The error visitor fills its tree and ranges first; the second visit then binds
            // entities to fetch fields through VisitGetFieldValue.
            DocumentErrorVisitor.VisitTree();
            Visit(DocumentErrorVisitor.Tree);
        }

        /// <summary>
        /// Returns the fetch fields inserted outside if statements. With isCheckingError false, the
        /// caller must already have visited the tree, or the fields have no entities set.
        /// </summary>
        public ISet<FetchValueField> UpdateDocument(ICreateDateEntity embeddedEntity, RichEditControl richEdit, bool isCheckingError)
        {
            try
            {
                _doc.BeginUpdate();
                if (isCheckingError)
                {
                    DocumentErrorVisitor.VisitTree();
                    Visit(DocumentErrorVisitor.Tree);
                }
                return UpdateDocumentCore(embeddedEntity, richEdit);
            }
            finally
            {
                _doc.EndUpdate();
            }
        }

        private ISet<FetchValueField> UpdateDocumentCore(ICreateDateEntity embeddedEntity, RichEditControl richEdit)
        {
            // If statements go first: their fetch fields are written as plain text and removed
            // from FetchFieldRanges, so the loop below never sees them.
            new IfStatmentVisitor(this, VisitorData, Patient.ID).VisitTree();

            var result = new HashSet<FetchValueField>();
            foreach (var documentRange in DocumentErrorVisitor.DocumentData.FetchFieldRanges)
            {
                var startInsertPosition = documentRange.DocumentRange.Start;

                _doc.Delete(documentRange.DocumentRange);                
                (documentRange.Field as EmbeddedSystemFetchValueField)?.SetEntity((IIDEntity)embeddedEntity);
                // The inserted value is kept on the field as UpdatedValue so callers of
                // UpdateDocument can read it from the returned set.
                documentRange.Field.UpdatedValue = documentRange.Field.Insert(_doc, startInsertPosition);
                
                result.Add(documentRange.Field);
            }

            DocumentErrorVisitor.DeleteInsertCommandRanges();

            // Without a RichEditControl, the all-today data grids are not inserted.
            if (richEdit != null)
            {
                foreach (var allTodayRange in DocumentErrorVisitor.DocumentData.AllTodayRanges)
                {
                    allTodayRange.InsertDataGridToNote(richEdit, this.Patient.ID);
                }
            }

            return result;
        }

        public override object VisitGetFieldValue([NotNull] NoteExpressionParser.GetFieldValueContext context)
        {
            var fetchFieldRange = DocumentErrorVisitor.DocumentData.GetFetchFieldRange(context.GET_FIELD_VALUE());
            if (fetchFieldRange != null)
            {
                // When no processor is created for the field's resolve result, the field's entity
                // is left unchanged.
                var scopeEntityProcessor = ScopeEntityProcessor.Create(this, fetchFieldRange.Field.ResolveResult);
                if (scopeEntityProcessor != null)
                {
                    fetchFieldRange.Field.SetEntity(scopeEntityProcessor.GetEntity(context));

                    if (fetchFieldRange.Field.Command is MelriRel.DataAccess.FieldCommands.CustomFieldCommand)
                    {
                        // Custom field commands also get a table added to the document for this
                        // range.
                        fetchFieldRange.AddTable(_doc);
                    }
                }
            }

            return base.VisitGetFieldValue(context);
        }

        #region IfStatmentVisitor

        /// <summary>
        /// A second pass that evaluates each if statement with the outer visitor's bound entities
        /// and then rewrites those statements' document ranges.
        /// </summary>
        private class IfStatmentVisitor : BaseVisitor<object>
        {
            private readonly UpdateGuideDocumentVisitor _visitor;
            private readonly bool _visited;

            private readonly List<IfStatmentRange> _ifStatements = new List<IfStatmentRange>();

            public IfStatmentVisitor(UpdateGuideDocumentVisitor visitor, VisitorData visitorData, int patientID) : base(visitorData, patientID)
            {
                _visitor = visitor;
            }

            public void VisitTree()
            {
                if (_visited)
                {
                    return;
                }

                Visit(_visitor.DocumentErrorVisitor.Tree);

                foreach (var ifStatement in _ifStatements)
                {
                    // ToList materializes the matches first, because the loop removes them from
                    // FetchFieldRanges and would otherwise change the collection while it is being
                    // enumerated.
                    foreach (var fetchFieldRange in _visitor.DocumentErrorVisitor.DocumentData.FetchFieldRanges.Where(x => ifStatement.ContainsRange(x.DocumentRange)).ToList())
                    {
                        var entityValue = fetchFieldRange.Field.GetEntityValue();
                        // A null entity value is written as an empty string.
                        _doc.Replace(fetchFieldRange.DocumentRange, entityValue?.ToString() ?? "");
                        _visitor.DocumentErrorVisitor.DocumentData.FetchFieldRanges.Remove(fetchFieldRange);
                    }
                    // Update runs after the inner fetch ranges have become plain text, so no fetch
                    // range remains inside the statement it rewrites.
                    ifStatement.Update(_doc);
                }
            }

            public override object VisitIf_statement([NotNull]NoteExpressionParser.If_statementContext context)
            {
                var ifStatementRange = _visitor.DocumentErrorVisitor.GetContextDocumentRange(context) as IfStatmentRange;
                if (ifStatementRange != null)
                {
                    // The condition is evaluated with the outer visitor, whose fetch fields
                    // already had their entities bound during its own tree visit.
                    context.Eval(_visitor);
                    _ifStatements.Add(ifStatementRange);
                }

                return base.VisitIf_statement(context);
            }
        }

        #endregion IfStatmentVisitor

        #endregion Methods
    }
}
