// Stands in for DevExpress (DevExpress.XtraRichEdit.Commands, .Services, .Localization and the model selection the
// commands read): editor commands that act on the control's document, selection and caret.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Localization;
using DevExpress.XtraRichEdit.Model;

namespace DevExpress.XtraRichEdit.Localization
{
    public enum XtraRichEditStringId { None }
}

namespace DevExpress.XtraRichEdit.Commands
{
    public enum RichEditCommandId { EditHyperlink, ShowHyperlinkForm, PasteSelection, CutSelection, EnterKey, TabKey, ShiftTabKey }

    public class DefaultCommandUIState : ICommandUIState
    {
        public bool Enabled { get; set; } = true;
    }

    // The caret as layout sees it: with no wrapping, a row is the paragraph's line.
    public class CaretPosition
    {
        internal CaretPosition(Document doc) { LayoutPosition = new DocumentLayoutPosition(doc); }
        public DocumentLayoutPosition LayoutPosition { get; }
    }

    public class DocumentLayoutPosition
    {
        internal DocumentLayoutPosition(Document doc) { Row = new Row(doc); }
        public Row Row { get; }
    }

    public class Row
    {
        private readonly Document _doc;
        internal Row(Document doc) { _doc = doc; }
        public DocumentModelPosition GetFirstPosition(PieceTable pieceTable)
        {
            var text = pieceTable.Model.Text;
            int p = Math.Min(_doc.CaretPosition.ToInt(), text.Length);
            while (p > 0 && text[p - 1] != '\r') p--;
            return new DocumentModelPosition(pieceTable) { LogPosition = p };
        }
    }

    public abstract class RichEditCommand
    {
        protected RichEditCommand(IRichEditControl control) { Control = control; }
        public IRichEditControl Control { get; }
        public DocumentModel DocumentModel => new DocumentModel(Control.Document);
        public PieceTable ActivePieceTable => new PieceTable(Control.Document);
        public CaretPosition CaretPosition => new CaretPosition(Control.Document);
        public virtual XtraRichEditStringId MenuCaptionStringId => XtraRichEditStringId.None;
        public virtual XtraRichEditStringId DescriptionStringId => XtraRichEditStringId.None;
        public virtual void Execute()
        {
            var state = new DefaultCommandUIState();
            UpdateUIStateCore(state);
            if (state.Enabled) ForceExecute(state);
        }
        public abstract void ForceExecute(ICommandUIState state);
        protected virtual void UpdateUIStateCore(ICommandUIState state) { }

        protected DocumentRange SelectionOrCaret
        {
            get { var d = Control.Document; return d.Selection != null && d.Selection.Length > 0 ? d.Selection : d.CreateRange(d.CaretPosition, 0); }
        }

        protected void InsertAtCaret(string text)
        {
            var d = Control.Document;
            var at = SelectionOrCaret;
            int start = at.Start.ToInt();
            if (at.Length > 0) d.Delete(at);
            var range = d.InsertText(d.CreatePosition(start), text);
            d.CaretPosition = range.End;
            d.Selection = d.CreateRange(range.End, 0);
        }
    }

    // Moves the caret to the end of its line: before the next paragraph mark, or to the end of the document.
    public class EndOfLineCommand : RichEditCommand
    {
        public EndOfLineCommand(IRichEditControl control) : base(control) { }
        /// <summary>
        /// Scans forward to the next paragraph mark, so in wrapped text the caret goes to the end
        /// of the paragraph, whereas DevExpress stops at the end of the displayed row.
        /// </summary>
        public override void ForceExecute(ICommandUIState state)
        {
            var doc = Control.Document;
            var text = doc.Model.Text;
            int p = doc.CaretPosition.ToInt();
            while (p < text.Length && text[p] != '\r') p++;
            doc.CaretPosition = doc.CreatePosition(p);
        }
    }

    // Moves the caret to the start of its line, unless the position may not change.
    public class StartOfLineCommand : RichEditCommand
    {
        public StartOfLineCommand(IRichEditControl control) : base(control) { }
        protected virtual DocumentLogPosition ChangePosition(DocumentModelPosition pos) { return CaretPosition.LayoutPosition.Row.GetFirstPosition(ActivePieceTable).LogPosition; }
        protected virtual bool CanChangePosition(DocumentModelPosition pos) { return true; }
        protected DocumentLogPosition GetLeftVisibleLogPosition(DocumentModelPosition pos) { return pos.LogPosition; }
        public override void ForceExecute(ICommandUIState state)
        {
            var doc = Control.Document;
            var pos = new DocumentModelPosition(ActivePieceTable) { LogPosition = doc.CaretPosition.ToInt() };
            doc.CaretPosition = doc.CreatePosition(((Utils.IConvertToInt<DocumentLogPosition>)ChangePosition(pos)).ToInt());
        }
    }

    public class DeleteSelectionCommand : RichEditCommand
    {
        public DeleteSelectionCommand(IRichEditControl control, bool allowDeleteTableContent) : base(control) { }
        public override void ForceExecute(ICommandUIState state)
        {
            var d = Control.Document;
            var sel = d.Selection;
            if (sel == null || sel.Length == 0) return;
            var start = sel.Start;
            d.Delete(sel);
            d.CaretPosition = start;
            d.Selection = d.CreateRange(start, 0);
        }
    }

    // Deletes the word before the caret (and the spaces after it).
    public class DeleteWordBackCommand : RichEditCommand
    {
        public DeleteWordBackCommand(IRichEditControl control) : base(control) { }
        public override void ForceExecute(ICommandUIState state)
        {
            var d = Control.Document;
            int end = d.CaretPosition.ToInt();
            var start = new WordsDocumentModelIterator(ActivePieceTable).MoveBack(new DocumentModelPosition(ActivePieceTable) { LogPosition = end });
            if (end > start.LogPosition) d.Delete(d.CreateRange(start.LogPosition, end - start.LogPosition));
            d.CaretPosition = d.CreatePosition(start.LogPosition);
        }
    }

    public class CutSelectionCommand : RichEditCommand
    {
        public CutSelectionCommand(IRichEditControl control) : base(control) { }
        public override void ForceExecute(ICommandUIState state)
        {
            var d = Control.Document;
            if (d.Selection == null || d.Selection.Length == 0) return;
            // Only plain text goes to the clipboard, unlike DevExpress, which also copies the
            // formatted content.
            Clipboard.SetText(d.GetText(d.Selection));
            new DeleteSelectionCommand(Control, true).ForceExecute(state);
        }
    }

    public class PasteSelectionCommand : RichEditCommand
    {
        public PasteSelectionCommand(IRichEditControl control) : base(control) { }
        public override void ForceExecute(ICommandUIState state)
        {
            // Only plain clipboard text is pasted; DevExpress can also paste formatted content and
            // images.
            if (Clipboard.ContainsText()) InsertAtCaret(Clipboard.GetText());
        }
    }

    public class EnterKeyCommand : RichEditCommand
    {
        public EnterKeyCommand(IRichEditControl control) : base(control) { }
        public override void ForceExecute(ICommandUIState state) { InsertAtCaret("\r"); }
    }

    public class TabKeyCommand : RichEditCommand
    {
        public TabKeyCommand(IRichEditControl control) : base(control) { }
        public override void ForceExecute(ICommandUIState state) { InsertAtCaret("\t"); }
    }

    // Shift+Tab takes back a tab just before the caret.
    public class ShiftTabKeyCommand : RichEditCommand
    {
        public ShiftTabKeyCommand(IRichEditControl control) : base(control) { }
        public override void ForceExecute(ICommandUIState state)
        {
            var d = Control.Document;
            int p = d.CaretPosition.ToInt();
            if (p > 0 && d.Model.Text[p - 1] == '\t') { d.Delete(d.CreateRange(p - 1, 1)); d.CaretPosition = d.CreatePosition(p - 1); }
        }
    }

    public class InsertNonBreakingSpaceCommand : RichEditCommand
    {
        public InsertNonBreakingSpaceCommand(IRichEditControl control) : base(control) { }
        public override void ForceExecute(ICommandUIState state) { InsertAtCaret("\u00A0"); }
    }

    // The hyperlink dialog is not part of the stand-in: the hyperlink commands find no dialog to show.
    public class ShowHyperlinkFormCommand : RichEditCommand
    {
        public ShowHyperlinkFormCommand(IRichEditControl control) : base(control) { }
        public override void ForceExecute(ICommandUIState state) { }
        protected override void UpdateUIStateCore(ICommandUIState state) { state.Enabled = false; }
    }

    public class EditHyperlinkCommand : ShowHyperlinkFormCommand
    {
        public EditHyperlinkCommand(IRichEditControl control) : base(control) { }
    }

    // Turns the hyperlink at the caret back into plain text.
    public class RemoveHyperlinkFieldCommand : RichEditCommand
    {
        public RemoveHyperlinkFieldCommand(IRichEditControl control) : base(control) { }
        public override void ForceExecute(ICommandUIState state)
        {
            var d = Control.Document;
            foreach (var link in d.Hyperlinks.Where(x => x.Range.Contains(d.CaretPosition)).ToList()) d.Hyperlinks.Remove(link);
        }
    }

    public class ToggleViewMergedDataCommand : RichEditCommand
    {
        public ToggleViewMergedDataCommand(IRichEditControl control) : base(control) { }
        public override void ForceExecute(ICommandUIState state)
        {
            if (Control is RichEditControl c) c.Options.MailMerge.ViewMergedData = !c.Options.MailMerge.ViewMergedData;
        }
    }
}

namespace DevExpress.XtraRichEdit.Services
{
    public interface IRichEditCommandFactoryService
    {
        RichEditCommand CreateCommand(RichEditCommandId commandId);
    }
}

namespace DevExpress.XtraRichEdit.Services.Implementation
{
    public class WinFormsRichEditCommandFactoryService : Services.IRichEditCommandFactoryService
    {
        public WinFormsRichEditCommandFactoryService(RichEditControl control) { Control = control; }
        protected RichEditControl Control { get; }
        public virtual RichEditCommand CreateCommand(RichEditCommandId commandId)
        {
            switch (commandId)
            {
                case RichEditCommandId.EditHyperlink: return new EditHyperlinkCommand(Control);
                case RichEditCommandId.ShowHyperlinkForm: return new ShowHyperlinkFormCommand(Control);
                case RichEditCommandId.PasteSelection: return new PasteSelectionCommand(Control);
                case RichEditCommandId.CutSelection: return new CutSelectionCommand(Control);
                case RichEditCommandId.EnterKey: return new EnterKeyCommand(Control);
                case RichEditCommandId.TabKey: return new TabKeyCommand(Control);
                case RichEditCommandId.ShiftTabKey: return new ShiftTabKeyCommand(Control);
            }
            return null;
        }
    }
}

namespace DevExpress.XtraRichEdit.Model
{
    // A position in the model; converts to and from its integer offset.
    public struct DocumentLogPosition : Utils.IConvertToInt<DocumentLogPosition>
    {
        private readonly int _value;
        public DocumentLogPosition(int value) { _value = value; }
        public static implicit operator DocumentLogPosition(int value) { return new DocumentLogPosition(value); }
        public static implicit operator int(DocumentLogPosition value) { return value._value; }
        int Utils.IConvertToInt<DocumentLogPosition>.ToInt() { return _value; }
        DocumentLogPosition Utils.IConvertToInt<DocumentLogPosition>.FromInt(int value) { return new DocumentLogPosition(value); }
    }

    // The document as the commands' model sees it: its selection.
    public class DocumentModel
    {
        internal DocumentModel(Document document) { Selection = new Selection(document); }
        public Selection Selection { get; }
    }

    // The selection of the document; setting Start or End moves the document's selection and caret.
    public class Selection
    {
        private readonly Document _doc;
        internal Selection(Document doc) { _doc = doc; }
        private DocumentRange Current => _doc.Selection != null && _doc.Selection.Length > 0 ? _doc.Selection : _doc.CreateRange(_doc.CaretPosition, 0);
        public int Start
        {
            get { return Current.Start.ToInt(); }
            set { int end = End; _doc.Selection = _doc.CreateRange(value, Math.Max(0, end - value)); _doc.CaretPosition = _doc.CreatePosition(value); }
        }
        public int End
        {
            get { return Current.End.ToInt(); }
            set { int start = Math.Min(Start, value); _doc.Selection = _doc.CreateRange(start, value - start); _doc.CaretPosition = _doc.CreatePosition(value); }
        }
        internal RunInfo Interval => new RunInfo(new PieceTable(_doc), Start, End);
    }

    public class RunInfo
    {
        internal RunInfo(PieceTable pieceTable, int start, int end)
        {
            NormalizedStart = new DocumentModelPosition(pieceTable) { LogPosition = Math.Min(start, end) };
            NormalizedEnd = new DocumentModelPosition(pieceTable) { LogPosition = Math.Max(start, end) };
        }
        public DocumentModelPosition NormalizedStart { get; }
        public DocumentModelPosition NormalizedEnd { get; }
    }
}
