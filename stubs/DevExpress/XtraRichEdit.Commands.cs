// Stands in for DevExpress (DevExpress.XtraRichEdit.Commands): editor commands that act on the control's document and caret.
using System;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit.Commands
{
    public abstract class RichEditCommand
    {
        protected RichEditCommand(IRichEditControl control) { Control = control; }
        public IRichEditControl Control { get; }
        public abstract void Execute();
    }

    // Moves the caret to the end of its line: before the next paragraph mark, or to the end of the document.
    public class EndOfLineCommand : RichEditCommand
    {
        public EndOfLineCommand(IRichEditControl control) : base(control) { }
        public override void Execute()
        {
            var doc = Control.Document;
            var text = doc.Model.Text;
            int p = doc.CaretPosition.ToInt();
            while (p < text.Length && text[p] != '\r') p++;
            doc.CaretPosition = doc.CreatePosition(p);
        }
    }
}
