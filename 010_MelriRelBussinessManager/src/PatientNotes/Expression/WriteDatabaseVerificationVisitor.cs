/*
 * Writes the values of assignment fields in a parsed note expression into entities, validates
 * them, and collects the errors found. Verify runs the document error visitor first and stops
 * early if there are syntax errors. Otherwise it walks the same tree, and VisitAssignment writes
 * each eligible assignment into the entity found in its scope. Each written entity is recorded
 * with that scope, references are then created, and every entity that can validate itself is
 * validated. The public helpers map document positions and rule contexts back to assigned fields
 * and their entities.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Antlr4.Runtime;
using DevExpress.XtraRichEdit.API.Native;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.PatientNotes;
using MelriRel.DataAccess.FieldCommands;
using WinApp.DataHelpers;
using WinApp.Objects;
using MelriRel.DataAccess.Entities;
using WinApp.ExpressionValidators;
using MelriRel.BussinessManager.Configuration;
using MelriRel.DataAccess.PatientNotes.DocumentModel;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    public class WriteDatabaseVerificationVisitor : BaseVisitor<object>
    {
        /// <summary>
        /// Maps each successfully written entity to the scope context where it was first written;
        /// Verify uses that context to place entity-level validation errors in the document.
        /// </summary>
        private readonly EntityParseRuleContext _entities = new EntityParseRuleContext();
        private readonly List<NoteErrorInfo> _errorInfos = new List<NoteErrorInfo>();

        public ExpressionValidatorResultCollection ValidateResults { get; } =
            new ExpressionValidatorResultCollection();

        /// <summary>
        /// Set at the end of Verify so later calls return the collected errors without writing
        /// entities a second time.
        /// </summary>
        private bool _visited;

        public override object VisitAssignment(NoteExpressionParser.AssignmentContext context)
        {
            // Only assignments for which the base class reports at least one field group ID are
            // written, and only when their field name resolved.
            if (GetFieldGroupIDs(context).Count > 0)
            {
                AssignValueFieldRange fieldRange = ErrorVisitor.DocumentData.GetAssignFieldRange(context.ASSIGNMENT());

                if (fieldRange?.Field.ResolveResult.HasValidFieldName == true)
                {
                    WriteEntityProperty(fieldRange);
                }
            }

            return base.VisitAssignment(context);
        }

        private void WriteEntityProperty(AssignValueFieldRange fieldRange)
        {
            // Finds an entity already written in the enclosing scope of this field's group; Item2
            // is that scope's context, or null when no scope or range was found.
            FieldGroupID group = fieldRange.Field.FieldID.Group;
            var entities = GetEntity<IIDEntity>(fieldRange.Field.Context, group);
            var entity = entities.Item1;

            if (entity == null)
            {
                // With no entity in scope, Demographic fields fall back to the current patient and
                // Practice fields to the practice loaded through _dc; any other group keeps a null
                // entity.
                if (group == FieldGroupID.Demographic)
                {
                    entity = Patient;
                }
                else if (group == FieldGroupID.Practice)
                {
                    entity = PracticeMgr.GetSingle(_dc);
                }
            }

            NoteEntity noteEntity = NoteEntity.CreateInstance(entity);
            // The same entity is passed to CreateInstance twice, once as the context entity and
            // once as the parent.
            WriteEntityPropertyCore(entities.Item2, noteEntity, NoteEntity.CreateInstance(entity), fieldRange);
        }

        private void WriteEntityPropertyCore(ParserRuleContext scopeContext, NoteEntity ctxEntity,
            NoteEntity parentCtxEntity, AssignValueFieldRange fieldRange)
        {
            AssignValueField assignValueField = fieldRange.Field;
            // Resolves the entity that actually receives this field, starting from the context
            // entity and the patient.
            var noteEntity = NoteEntity.GetEntity(assignValueField.FieldID, ctxEntity, Patient);
            noteEntity.BeforeWritingProperty(assignValueField, parentCtxEntity?.Entity);
            // Null when the command is not an IWritePropertyCommand; that case counts as a failed
            // write below.
            var setSucceed =
                (assignValueField.Command as IWritePropertyCommand)?.WriteEntityProperty(Patient, noteEntity.Entity,
                    fieldRange.Value);

            if (setSucceed == true)
            {
                // Keeps the first scope recorded for an entity, so several fields writing the same
                // entity do not add duplicate keys.
                if (!_entities.ContainsKey(noteEntity.Entity))
                {
                    _entities.Add(noteEntity.Entity, scopeContext);
                }

                assignValueField.SetEntity(noteEntity.Entity);
            }

            // Post-write validation runs whether or not the write succeeded, but not for values
            // marked as keyboard input.
            if (assignValueField.Command.ValidationAfterPropertyWritten)
            {
                if (!fieldRange.Value.IsKeyboard())
                {
                    ExpressionValidatorResultCollection results =
                        assignValueField.Command.DoValidation(noteEntity.Entity, fieldRange);
                    ValidateResults.AddRange(results);
                    // Errors are positioned at the line and column of the field's token.
                    IList<NoteErrorInfo> errors = NoteErrorInfo.CreateInstances(results.ModelState,
                        assignValueField.Token.Symbol.Line, assignValueField.Token.Symbol.Column);
                    _errorInfos.AddRange(errors);

                    // Any validation error marks the entity as not written.
                    if (errors.Count > 0)
                    {
                        noteEntity.OnPropertyWrittenFailure();
                        noteEntity.EntityWritten = false;
                    }
                }
            }

            // A null or false result both count as failure.
            if (!setSucceed.GetValueOrDefault())
            {
                noteEntity.OnPropertyWrittenFailure();
            }
        }

        public NoteExpressionParser.ProgramContext Tree => ErrorVisitor.Tree;

        public DocumentErrorVisitor ErrorVisitor { get; }

        /// <summary>
        /// Snapshot of the written entities in the order of the map's enumeration.
        /// </summary>
        public ReadOnlyCollection<IIDEntity> Entities =>
            _entities.Select(x => x.Key).ToList().AsReadOnly();

        public WriteDatabaseVerificationVisitor(Document doc, int patientID, bool isPreview) : this(
            new VisitorData(doc, isPreview), patientID)
        {
        }

        internal WriteDatabaseVerificationVisitor(VisitorData visitorData, int patientID) : base(visitorData,
            patientID)
        {
            ErrorVisitor = new DocumentErrorVisitor(visitorData, patientID);
        }

        /// <summary>
        /// Used for placeholder patients, which are cast to Patient for the base class and passed
        /// as-is to the error visitor.
        /// </summary>
        private WriteDatabaseVerificationVisitor(VisitorData visitorData, NullNoteLetterPatient patient) : base(
            visitorData, (Patient)patient)
        {
            ErrorVisitor = new DocumentErrorVisitor(visitorData, patient);
        }

        public IReadOnlyList<NoteErrorInfo> Verify()
        {
            if (_visited)
            {
                // A repeat call rebuilds the combined list from errors already gathered.
                return GetErrorInfos().AsReadOnly();
            }

            if (ErrorVisitor.SyntaxErrors.Count > 0)
            {
                // Syntax errors are returned alone; no entity is written when the tree did not
                // parse cleanly.
                return ErrorVisitor.SyntaxErrors;
            }

            // The error visitor walks the tree first, then this visitor walks the same tree to
            // write entities.
            ErrorVisitor.VisitTree();
            Visit(ErrorVisitor.Tree);
            _entities.CreateReferences(this);

            foreach (KeyValuePair<IIDEntity, ParserRuleContext> keyValuePair in _entities)
            {
                if (keyValuePair.Key is IExpressionValidatorEntity validatorEntity)
                {
                    // Validators already seen in earlier results are passed to each entity. Its
                    // results are appended, so the next entity also sees the ones added here.
                    var validatorList = ValidateResults.Select(x => x.Validator).ToList();
                    var results = validatorEntity.Validate(validatorList);
                    ValidateResults.AddRange(results);

                    foreach (ExpressionValidatorResult result in results)
                    {
                        // Errors are anchored to the range of the scope in which the entity was
                        // first written.
                        RuleContextRange rangeContext = keyValuePair.Value.GetParentRuleContextRange(Document);

                        if (rangeContext != null)
                        {
                            IList<NoteErrorInfo> errors =
                                NoteErrorInfo.CreateInstances(rangeContext.StartRange, result.ModelState,
                                    rangeContext.EndRange);
                            _errorInfos.AddRange(errors);
                        }
                        else
                        {
                            // Without a document range, the errors are created with null start and
                            // end positions.
                            IList<NoteErrorInfo> errors =
                                NoteErrorInfo.CreateInstances(null, result.ModelState, null);
                            _errorInfos.AddRange(errors);
                        }
                    }
                }
            }

            _visited = true;

            return GetErrorInfos().AsReadOnly();
        }

        private List<NoteErrorInfo> GetErrorInfos()
        {
            List<NoteErrorInfo> errorInfos = new List<NoteErrorInfo>();
            // Error visitor errors come first, followed by the write and validation errors from
            // this visitor.
            errorInfos.AddRange(ErrorVisitor.Errors);
            errorInfos.AddRange(_errorInfos);

            return errorInfos;
        }

        public static WriteDatabaseVerificationVisitor VerifyEntity(
            Document document,
            DcPatient dcPatient,
            bool isPreview)
        {
            WriteDatabaseVerificationVisitor visitor = null;
            VisitorData visitorData = new VisitorData(document, dcPatient.Dc, isPreview);

            // Placeholder patients go through the private constructor; real patients are
            // identified by their ID.
            if (dcPatient.Patient is NullNoteLetterPatient patient)
            {
                visitor = new WriteDatabaseVerificationVisitor(visitorData, patient);
            }
            else
            {
                visitor = new WriteDatabaseVerificationVisitor(visitorData, dcPatient.Patient.ID);
            }

            // Verification runs before returning, so callers can read Entities and ValidateResults
            // directly.
            visitor.Verify();

            return visitor;
        }

        public AssignValueFieldRange GetPopupFieldByPosition(DocumentPosition pos, out PopupType popupType)
        {
            // Returns the first field range that contains the position; ranges without a field are
            // skipped.
            foreach (var fieldRange in ErrorVisitor.DocumentData.AssignFieldRanges.Where(x => x.Field != null))
            {
                if (fieldRange.DocumentRange.Contains(pos))
                {
                    // IPopupCommand fields get PopupForm2 and all others PopupForm1; when no range
                    // matches, the result is NoPopup with a null field.
                    if (fieldRange.Field.Command is IPopupCommand)
                    {
                        popupType = PopupType.PopupForm2;
                    }
                    else
                    {
                        popupType = PopupType.PopupForm1;
                    }

                    return fieldRange;
                }
            }

            popupType = PopupType.NoPopup;

            return null;
        }

        public RuleContextRangeBase GetContextDocumentRange(ParserRuleContext context)
        {
            // Matches the rule context by equality and takes the first range found.
            return ErrorVisitor.DocumentData.ContextRanges.FirstOrDefault(x => x.RuleContext == context);
        }

        public TEntity GetEntity<TEntity>(ParserRuleContext context) where TEntity : class, IIDEntity
        {
            RuleContextRangeBase ctxDocumentRange = GetContextDocumentRange(context);

            if (ctxDocumentRange == null)
            {
                return default(TEntity);
            }

            // Returns the first entity of type TEntity among the assigned fields inside the
            // context's range, in AssignFieldRanges order, or null if none.
            return ErrorVisitor.DocumentData.AssignFieldRanges.Where(x => ctxDocumentRange.ContainsRange(x.DocumentRange))
                .Where(x => x.Field.Entity != null)
                .Select(x => x.Field.Entity).OfType<TEntity>()
                .FirstOrDefault();
        }

        public IList<TEntity> GetEntities<TEntity>(ParserRuleContext context) where TEntity : class, IIDEntity
        {
            RuleContextRangeBase ctxDocumentRange = GetContextDocumentRange(context);

            if (ctxDocumentRange == null)
            {
                return new List<TEntity>();
            }

            return ErrorVisitor.DocumentData.AssignFieldRanges
                .Where(x => ctxDocumentRange.ContainsRange(x.DocumentRange))
                .Where(x => x.Field.Entity != null)
                .Select(x => x.Field.Entity).OfType<TEntity>()
                .ToList();
        }

        public IList<TEntity> GetNestedEntities<TEntity>(ParserRuleContext context) where TEntity : class, IIDEntity
        {
            // The list holds the context itself followed by all its descendant rule contexts;
            // contexts without a document range are dropped.
            var contexts = CollectionHelper.Yield(context).ToList();
            contexts.AddRange(GetNestedRuleContexts(context));
            var resultContexts = contexts
                .Select(x => GetContextDocumentRange(x))
                .ToList().Where(x => x != null);

            List<TEntity> entities = new List<TEntity>();

            foreach (RuleContextRangeBase ctxDocumentRange in resultContexts)
            {
                // Entities from every range are concatenated; duplicates are not removed.
                entities.AddRange(GetEntities<TEntity>(ctxDocumentRange.RuleContext));
            }

            return entities;
        }

        private IList<ParserRuleContext> GetNestedRuleContexts(ParserRuleContext context)
        {
            if (context == null)
            {
                return new List<ParserRuleContext>();
            }

            List<ParserRuleContext> contexts = new List<ParserRuleContext>();

            // Walks the children depth-first in pre-order, adding each rule context before its own
            // descendants; terminal nodes are skipped.
            for (int i = 0; i < context.ChildCount; i++)
            {
                var child = context.GetChild(i);

                if (child is ParserRuleContext)
                {
                    contexts.Add((ParserRuleContext)child);
                    contexts.AddRange(GetNestedRuleContexts((ParserRuleContext)child));
                }
            }

            return contexts;
        }

        private Tuple<TEntity, ParserRuleContext> GetEntity<TEntity>(NoteExpressionParser.AssignmentContext context,
            FieldGroupID group) where TEntity : class, IIDEntity
        {
            // The scope is the nearest parent context that GetParentScopeContext selects for this
            // group; with no scope or no range, both tuple items are null.
            var scopeContext = context.GetParentScopeContext(group);

            if (scopeContext == null)
            {
                return new Tuple<TEntity, ParserRuleContext>(default(TEntity), null);
            }

            RuleContextRangeBase range = ErrorVisitor.DocumentData.ContextRanges.FirstOrDefault(x => x.RuleContext == scopeContext);

            if (range == null)
            {
                return new Tuple<TEntity, ParserRuleContext>(default(TEntity), null);
            }

            IList<AssignValueField> fields = ErrorVisitor.DocumentData.AssignFieldRanges
                .Where(x => range.ContainsRange(x.DocumentRange))
                .ToList()
                .Where(x => x.Field.Entity != null)
                .Where(x => x.Field.Entity is TEntity)
                .Select(x => x.Field).ToList();

            if (fields.Count == 0)
            {
                // A scope that has no written entity of type TEntity still returns its context, so
                // the caller can record the scope of the new entity.
                return new Tuple<TEntity, ParserRuleContext>(default(TEntity), range.RuleContext);
            }

            // Fields of the same group are preferred. For example, in a Demographic lookup where
            // the scope holds a Practice field and then a Demographic field, both with entities,
            // the Demographic field's entity is chosen; otherwise the first field with an entity
            // of type TEntity is used.
            IList<AssignValueField> groupFields = fields.Where(x => x.FieldID.Group == group).ToList();

            if (groupFields.Count == 0)
            {
                return
                    new Tuple<TEntity, ParserRuleContext>(fields[0].Entity as TEntity, range.RuleContext);
            }

            return new Tuple<TEntity, ParserRuleContext>(groupFields[0].Entity as TEntity, range.RuleContext);
        }
    }
}
