/*
 * Collects what a pass over a note document records. This covers ranges of fetch-value and
 * assign-value fields, rule-context ranges, history ranges, and two lists of fields. Callers
 * append to the exposed collections directly, and the lookup methods find a field's range by the
 * parse-tree token the field came from.
 */
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using DevExpress.XtraRichEdit.API.Native;
using MelriRel.DataAccess.PatientNotes.DocumentModel;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    public class DocumentErrorData
    {
        public DocumentErrorData()
        {
        }

        #region fetch fields

        public IList<FetchValueFieldRange> FetchFieldRanges { get; } = new List<FetchValueFieldRange>();

        /// <summary>
        /// Builds a RuleContextRange from the document, the context and its start and end tokens,
        /// then appends it to ContextRanges.
        /// </summary>
        public void AddContextRange(Document doc, ParserRuleContext context, ITerminalNode start, ITerminalNode end)
        {
            this.ContextRanges.Add(doc, context, start, end);
        }

        public FetchValueFieldRange GetFetchFieldRange(ITerminalNode node)
        {
            // Compares tokens by reference and returns the first range whose field came from this
            // exact node, or null if none did.
            return FetchFieldRanges.FirstOrDefault(x => x.Field.Token == node);
        }

        #endregion

        #region assign fields

        public IList<AssignValueFieldRange> AssignFieldRanges { get; } = new List<AssignValueFieldRange>();

        public IList<AssignValueField> GetAssignFields()
        {
            // Returns a new list on each call, so changing the result leaves AssignFieldRanges
            // untouched.
            return AssignFieldRanges.Select(x => x.Field).ToList();
        }

        public AssignValueFieldRange GetAssignFieldRange(ITerminalNode node)
        {
            return AssignFieldRanges.FirstOrDefault(x => x.Field.Token == node);
        }

        #endregion

        public HistoryAllTodayRangeCollection AllTodayRanges { get; } = new HistoryAllTodayRangeCollection();

        public RuleContextRangeCollection ContextRanges { get; } = new RuleContextRangeCollection();

        public List<AntlrFieldBase> NotExistFields { get; } = new List<AntlrFieldBase>();

        public IList<AntlrFieldBase> WrittenForbiddenFields { get; } = new List<AntlrFieldBase>();
    }
}
