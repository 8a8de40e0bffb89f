/*
 * Maps an if-statement parse context onto document ranges. The true block runs between THEN and
 * ELSE, or ENDIF when there is no ELSE. The false block runs between ELSE and ENDIF. The whole
 * statement spans IF through ENDIF. After a caller sets ResultRange to the chosen block, Update
 * replaces the statement with that block's text, or removes it entirely.
 */
using DevExpress.XtraRichEdit.API.Native;
using MelriRel.BussinessManager.PatientNotes.Expression;

namespace MelriRel.BussinessManager.PatientNotes
{
    public class IfStatmentRange : RuleContextRangeBase
    {
        public IfStatmentRange(Document doc, NoteExpressionParser.If_statementContext context)
            : base(context)
        {
            if (context.ELSE() != null)
            {
                IfTrueBlockRange = TerminalNodeExtensions.CreateDocumentRangeBetweenStartEnd(doc, context.THEN(), context.ELSE());
                IfFalseBlockRange = TerminalNodeExtensions.CreateDocumentRangeBetweenStartEnd(doc, context.ELSE(), context.ENDIF());
            }
            else
            {
                // Without an ELSE, IfFalseBlockRange stays null.
                IfTrueBlockRange = TerminalNodeExtensions.CreateDocumentRangeBetweenStartEnd(doc, context.THEN(), context.ENDIF());
            }
            Range = TerminalNodeExtensions.CreateDocumentRangeIncludingStartEnd(doc, context.IF(), context.ENDIF());
        }

        public void Update(Document doc)
        {
            if (ResultRange != null)
            {
                // Only the result block's plain text is written over the whole statement,
                // including its keywords.
                doc.Replace(Range, doc.GetText(ResultRange));
            }
            else
            {
                doc.Replace(Range, string.Empty);
            }
        }

        public DocumentRange IfTrueBlockRange { get; private set; }
        
        public DocumentRange IfFalseBlockRange { get; private set; }
        
        /// <summary>
        /// Write-only from outside; a null value makes Update erase the statement.
        /// </summary>
        public DocumentRange ResultRange { private get; set; }
    }
}
