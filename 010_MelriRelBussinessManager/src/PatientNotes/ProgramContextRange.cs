/*
 * Wraps a parsed program context as a rule context range that covers the whole document. The range
 * is set from doc.Range at construction, and DeleteRanges does nothing for it.
 */
using System;
using DevExpress.XtraRichEdit.API.Native;
using MelriRel.BussinessManager.PatientNotes.Expression;

namespace MelriRel.BussinessManager.PatientNotes
{
    public class ProgramContextRange: RuleContextRangeBase
    {
        public ProgramContextRange(Document doc, NoteExpressionParser.ProgramContext context) :
            base(context)
        {
            this.Range = doc.Range;
        }

        public override void DeleteRanges(Document doc)
        {
        }
    }    
}
