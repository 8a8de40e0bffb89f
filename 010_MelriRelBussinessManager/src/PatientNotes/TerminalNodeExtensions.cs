/*
 * Maps ANTLR terminal nodes from a parsed note expression onto ranges of a rich-edit Document,
 * builds auto-completion entries for note fields, and wraps parser rule contexts with the document
 * ranges of their start and end tokens. A token is located by finding which occurrence of its text
 * in Document.Text starts at the token's StartIndex, then taking the same occurrence from a
 * case-sensitive FindAll. RuleContextRange builds its ranges from these helpers when constructed.
 * DeleteRanges later removes the start and end markers and any paragraphs they leave empty.
 */
using Antlr4.Runtime.Tree;
using DevExpress.XtraRichEdit.API.Native;
using Doddle.Linq.Audit.Helpers;
using System.Collections.Generic;
using System.Linq;
using MelriRel.BussinessManager.PatientNotes.Expression;
using MelriRel.DataAccess.PatientNotes;
using WinApp.Editors.DXUtil.Extensions;

namespace MelriRel.BussinessManager.PatientNotes
{
    public static class TerminalNodeExtensions
    {
        /// <summary> Creates document range that represent corresponding antlr terminal node. </summary>
        /// <returns> Returns document range that represent corresponding antlr terminal node.</returns>
        public static DocumentRange CreateDocumentRange(this ITerminalNode terminalNode, Document doc)
        {
            if (terminalNode is null) return null;

            // since there might be node with same text in document, we need to figure out which occurrence it is.
            string encordedName = terminalNode.GetText();

            // Example: doc text "{A} x {A}" with a token at StartIndex 6 gives occurrences [0, 6],
            // so the occurrence is 1 and the second FindAll match is returned. A StartIndex not
            // among the occurrences gives -1 and a null result. This works only while
            // Document.Text offsets match the parser's input offsets.
            int occurence = doc.Text.IndexOfAll(encordedName).IndexOf(terminalNode.Symbol.StartIndex);
            var findAll = doc.FindAll(encordedName, SearchOptions.CaseSensitive, doc.Range);
            return (occurence >= 0 && findAll.Length > occurence) ? findAll[occurence] : null;
        }

        /// <summary>
        /// Locates the assignment context's ASSIGNMENT token in the document.
        /// </summary>
        public static DocumentRange CreateDocumentRange(this NoteExpressionParser.AssignmentContext context, Document doc)
        {
            if (context is null) return null;

            return CreateDocumentRange(context.ASSIGNMENT(), doc);
        }

        /// <summary> Creates document range between document start /end node and document start/end node </summary>
        /// <returns> The range between start node start and end node end </returns>
        public static DocumentRange CreateDocumentRangeIncludingStartEnd(this Document doc, ITerminalNode start, ITerminalNode end)
        {
            // Returns null when either token is null or cannot be located.
            if (start is null || end is null) return null;

            DocumentPosition s = CreateDocumentRange(start, doc)?.Start;
            DocumentPosition e = CreateDocumentRange(end, doc)?.End;
            if (s is null || e is null) return null;
            // Spans from the start token's start to the end token's end, plus one; for example s =
            // 10 and e = 25 give a range of length 16.
            return doc.CreateRange(s, e.ToInt() - s.ToInt() + 1);
        }

        /// <summary> Creates document range between document start /end node and document start/end node </summary>
        /// <returns> The range between start node end and end node start </returns>
        public static DocumentRange CreateDocumentRangeBetweenStartEnd(this Document doc, ITerminalNode start, ITerminalNode end)
        {
            if (start is null || end is null) return null;

            DocumentPosition s = CreateDocumentRange(start, doc)?.End;
            DocumentPosition e = CreateDocumentRange(end, doc)?.Start;
            if (s is null || e is null) return null;
            // Spans from the end of the start token to the start of the end token, so both tokens
            // are excluded. For example s = 14 and e = 30 give length 16, and adjacent tokens give
            // length 0.
            return doc.CreateRange(s.ToInt(), e.ToInt() - s.ToInt());
        }
    }

    /// <summary>
    /// Base for auto-completion entries. GroupName and MacroName come from the command's FieldID
    /// and stay null when it has none.
    /// </summary>
    public abstract class AutoCompletionEntryBase
    {
        protected AutoCompletionEntryBase(MelriRel.DataAccess.FieldCommands.CommandBase command)
        {
            if (command.FieldID != null)
            {
                GroupName = command.FieldID.GroupName;
                MacroName = command.FieldID.FieldName;
            }
        }

        public static System.Collections.Generic.IList<AutoCompletionEntryBase> GetAutoCompletionEntries(DevExpress.XtraRichEdit.RichEditControl richEdit, MelriRel.DataAccess.IDataContextWrapper dc)
        {
            // Only fixed field commands whose FieldID.ID is one of the note field IDs become
            // entries, each wrapped as an AutoCompletionEntry.
            var noteIds = MelriRel.DataAccess.FieldIDs.FieldID.GetNoteFieldIDs().Select(x => x.ID).ToList();
            var commands = MelriRel.DataAccess.FieldCommands.CommandCaller.CreateFixedFieldCommands(richEdit, dc);

            var entries = new System.Collections.Generic.List<AutoCompletionEntryBase>();

            foreach (var command in commands)
            {
                if (noteIds.Any(x => x == command.FieldID.ID))
                {
                    entries.Add(new AutoCompletionEntry(command));
                }
            }

            return entries;
        }

        public string GroupName { get; }

        public string MacroName { get; }

        /// <summary>
        /// Public entry point that delegates the insertion to the subclass's InsertToGuide.
        /// </summary>
        public void InsertInto(Document document)
        {
            InsertToGuide(document);
        }

        protected abstract void InsertToGuide(Document document);
    }

    public class AutoCompletionEntry : AutoCompletionEntryBase
    {
        public AutoCompletionEntry(MelriRel.DataAccess.FieldCommands.CommandBase command)
            : base(command)
        { }

        protected override void InsertToGuide(Document document)
        {
            // Inserts the macro name in braces at the caret; for example MacroName X gives {X},
            // and a null MacroName gives {}.
            document.InsertText(document.CaretPosition, "{" + MacroName + "}");
        }
    }

    /// <summary>
    /// Pairs a parser rule context with a document Range that subclasses must set before
    /// ContainsRange is used. The base DeleteRanges does nothing.
    /// </summary>
    public abstract class RuleContextRangeBase
    {
        protected RuleContextRangeBase(Antlr4.Runtime.ParserRuleContext ruleContext)
        {
            RuleContext = ruleContext;
        }

        public Antlr4.Runtime.ParserRuleContext RuleContext { get; private set; }

        protected DevExpress.XtraRichEdit.API.Native.DocumentRange Range { get;  set; }

        private bool IsInsertSingleScope { get => RuleContext is IInsertScopeRuleContext; }
        private bool IsInsertAllScope { get => RuleContext is IInsertAllScopeRuleContext; }

        /// <summary>
        /// True when the rule context implements either of the two insert-scope interfaces.
        /// </summary>
        public bool IsInsertScope { get => (IsInsertSingleScope || IsInsertAllScope); }

        public bool IsNewScope { get => (RuleContext is INewScopeRuleContext); }

        public bool ContainsRange(DevExpress.XtraRichEdit.API.Native.DocumentRange range)
        { return Range.ContainsRange(range); }

        public virtual void DeleteRanges(DevExpress.XtraRichEdit.API.Native.Document doc)
        { }
    }

    /// <summary>
    /// Rule context bounded by a start and an end token, with ranges resolved at construction.
    /// Either token may be null, which leaves its range null.
    /// </summary>
    public class RuleContextRange : RuleContextRangeBase
    {
        private readonly ITerminalNode _startToken;

        public DevExpress.XtraRichEdit.API.Native.DocumentRange StartRange { get; }

        public DevExpress.XtraRichEdit.API.Native.DocumentRange EndRange { get; }

        public RuleContextRange(DevExpress.XtraRichEdit.API.Native.Document doc, Antlr4.Runtime.ParserRuleContext parseRuleContext, ITerminalNode startToken, ITerminalNode endToken)
            : base(parseRuleContext)
        {
            _startToken = startToken;
            StartRange = (startToken != null) ? startToken.CreateDocumentRange(doc) : null;
            EndRange = (endToken != null) ? endToken.CreateDocumentRange(doc) : null;
            Range = doc.CreateDocumentRangeIncludingStartEnd(startToken, endToken);
        }

        public override void DeleteRanges(DevExpress.XtraRichEdit.API.Native.Document doc)
        {
            // Unused clickable hyperlinks in the whole span are removed first, and only when both
            // markers were found, before the markers themselves are deleted.
            if (StartRange != null && EndRange != null)
            {
                this.Range.DeleteUnUsedClickableHyperlinks(doc);
            }

            if (StartRange != null)
            {
                DevExpress.XtraRichEdit.API.Native.DocumentPosition ifStartPos = StartRange.Start;
                // Only the start token's own text length is deleted from the start range's
                // position. Its paragraph is then removed if left empty.
                DevExpress.XtraRichEdit.API.Native.DocumentRange ifStartMsgStartRange = doc.CreateRange(ifStartPos, _startToken.Symbol.Text.Length);
                doc.Delete(ifStartMsgStartRange);

                DeleteEmptyParagraph(doc, ifStartPos);
            }

            if (EndRange != null)
            {
                // The position is captured before deleting, so the empty-paragraph check looks
                // where the end marker was.
                DevExpress.XtraRichEdit.API.Native.DocumentPosition ifEndPos = EndRange.Start;
                doc.Delete(EndRange);

                DeleteEmptyParagraph(doc, ifEndPos);
            }
        }

        /// <summary> Check whether paragraph in current position is empty and delete it if it is empty. </summary>
        private void DeleteEmptyParagraph(DevExpress.XtraRichEdit.API.Native.Document doc, DevExpress.XtraRichEdit.API.Native.DocumentPosition pos)
        {
            // Same empty-paragraph rule as Document.DeleteEmptyParagraph: the paragraph at pos is
            // deleted when its text trims to empty.
            var paragraph = doc.Paragraphs.Get(pos);
            if (doc.GetText(paragraph.Range).Trim() == string.Empty) doc.Delete(paragraph.Range);
        }


    }
}
