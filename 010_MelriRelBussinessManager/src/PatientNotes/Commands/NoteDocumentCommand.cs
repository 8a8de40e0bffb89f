/*
 * Editing commands for the note editor built on DevExpress rich edit. NoteDocumentCommand is a
 * small base holding the RichEditControl for commands run directly through Execute, such as
 * deleting a blank line or removing clickable hyperlinks. The RichEditCommand subclasses work on
 * the internal document model, some through reflection on non-public members.
 * NoteCommandFactoryService installs the note overrides in the control's command factory, and
 * RemoveClickableHyperlinkCommand chains into DeleteEmptyLineCommand after each deletion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Localization;
using DevExpress.XtraRichEdit.Services;
using DevExpress.XtraRichEdit.Services.Implementation;
using WinApp.DataAccess;
using System.Collections;
using MelriRel.DataAccess.Enums;
using WinApp.Editors.DXUtil;
using WinApp;
using MelriRel.DataAccess.PatientNotes;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.PatientNotes.Commands
{
    public abstract class NoteDocumentCommand
    {
        protected readonly RichEditControl _richEdit;

        protected NoteDocumentCommand(RichEditControl richEdit)
        {
            this._richEdit = richEdit;
        }

        public abstract void Execute();
    }

    public class DeleteEmptyLineCommand:NoteDocumentCommand
    {

        public DeleteEmptyLineCommand(RichEditControl richEdit) : base(richEdit)
        {
        }

        public override void Execute()
        {
            var doc = this._richEdit.Document;
            // The two caret moves find the current line's bounds and leave the caret at the line
            // end, whether or not anything is deleted.
            new StartOfLineCommand(this._richEdit).Execute();
            var start = doc.CaretPosition;
            new EndOfLineCommand(this._richEdit).Execute();
            var end = doc.CaretPosition;
            // The +1 takes in the character at the end position too: a blank line whose start and
            // end are both 20 gives a one-character range at 20.
            var range = doc.CreateRange(start, end.ToInt() - start.ToInt() + 1);
            // Only lines holding nothing but whitespace are deleted; a failing delete is swallowed
            // and the line is left as it is.
            if (String.IsNullOrEmpty(doc.GetText(range).Trim()))
            {
                try
                {
                    doc.Delete(range);
                }
                catch
                { }
            }
        }
    }

    public class DeletePreWordCommand : RichEditCommand
    {
        public DeletePreWordCommand(IRichEditControl control) : base(control)
        {

        }

        /// <summary>
        /// Finds the word before the selection start with MacroWordsDocumentModelIterator, replaces
        /// it with one space and then shifts the selection so it keeps its place after the shorter
        /// text.
        /// </summary>
        private void ModifyModel()
        {
            var interval = GetInterval();
            DocumentModelPosition end = interval.NormalizedStart;
            DocumentModelPosition start = new MacroWordsDocumentModelIterator(this.ActivePieceTable).MoveBack(interval.NormalizedStart);
            // Example: a word from 10 to 13 with a selection of 13 to 13 gives length 3; the word
            // becomes a space at 10 and the selection becomes 11 to 11 (13 - 3 + 1). With length 0
            // nothing changes.
            int length = end.LogPosition - start.LogPosition;
            if (length > 0)
            {
                DocumentLogPosition selectionEnd = interval.NormalizedEnd.LogPosition;
                this.ActivePieceTable.ReplaceText(start.LogPosition, length, " ");
                base.DocumentModel.Selection.Start = start.LogPosition + 1;
                base.DocumentModel.Selection.End = selectionEnd - length + 1;
            }
        }

        private RunInfo GetInterval()
        {
            // The selection's interval is read through reflection on the non-public Interval
            // property of Selection, so this call depends on that member being present.
            var interval = (RunInfo)typeof(Selection).GetProperty("Interval", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(base.DocumentModel.Selection, null);
            return interval;
        }

        public override XtraRichEditStringId MenuCaptionStringId { get; }
        public override XtraRichEditStringId DescriptionStringId { get; }
        public override void ForceExecute(ICommandUIState state)
        {
            // The model change comes first, so DeleteSelectionCommand then acts on the adjusted
            // selection.
            ModifyModel();
            new DeleteSelectionCommand(base.Control, true).ForceExecute(state);
        }

        /// <summary>
        /// Left empty, so the UI state passed in is not changed.
        /// </summary>
        protected override void UpdateUIStateCore(ICommandUIState state)
        {
        }
    }

    public class MacroGetWordCommand : DeleteWordBackCommand
    {
        private int _selectionLength;

        public MacroGetWordCommand(IRichEditControl control)
            : base(control)
        {
        }

        /// <summary>
        /// Returns the plain text of the word before the selection start, found as in
        /// DeletePreWordCommand and read through the non-public GetPlainText method, or an empty
        /// string when there is no word. Each read also stores the word's length in
        /// _selectionLength.
        /// </summary>
        public string Text {
            get {
                string text = null;
                var interval = (RunInfo) typeof (Selection).GetProperty("Interval",BindingFlags.NonPublic | BindingFlags.Instance).GetValue(base.DocumentModel.Selection,null);
                DocumentModelPosition end = interval.NormalizedStart;
                DocumentModelPosition start = new MacroWordsDocumentModelIterator(this.ActivePieceTable).MoveBack(interval.NormalizedStart);
                _selectionLength = end.LogPosition - start.LogPosition;
                if (_selectionLength > 0)
                {
                    text = this.ActivePieceTable.GetType().GetMethod("GetPlainText", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this.ActivePieceTable, new object[] { start, end }).ToString();
                }
                return text ?? string.Empty;
            }
        }
    }

    public class NoteCommandFactoryService : WinFormsRichEditCommandFactoryService
    {
        public NoteCommandFactoryService(RichEditControl control)
            : base(control)
        {
        }

        public static void Subscribe(RichEditControl richEdit)
        {
            // The existing factory service is removed before this one is added, so the control is
            // left with this factory in its place.
            richEdit.RemoveService(typeof(IRichEditCommandFactoryService));
            richEdit.AddService(typeof(IRichEditCommandFactoryService), new NoteCommandFactoryService(richEdit));

        }

        public override RichEditCommand CreateCommand(RichEditCommandId commandId)
        {
            switch (commandId)
            {
                    case RichEditCommandId.EditHyperlink:
                        return new NoteEditHyperlinkCommand(this.Control);
                    case RichEditCommandId.ShowHyperlinkForm:
                        return new NoteShowHyperlinkCommnd(this.Control);

                    case RichEditCommandId.PasteSelection:
                        return new NotePasteSelectionCommand(this.Control);
                    case RichEditCommandId.CutSelection:
                        return new NoteCutSelectionCommand(this.Control);
                    case RichEditCommandId.EnterKey:
                        return new NoteEnterKeyCommand(this.Control);

                   case RichEditCommandId.TabKey:
                        return new NoteTabKeyCommand(this.Control);
                    case RichEditCommandId.ShiftTabKey:
                        return new NoteShiftTabKeyCommand(this.Control);
            }
            // Any command id not listed keeps the base command.
            return base.CreateCommand(commandId);
        }

    }

    public class RemoveClickableHyperlinkCommand : NoteDocumentCommand
    {
        private readonly Hyperlink _hyperlink;
        /// <summary>
        /// The initializer is always replaced by the constructor argument.
        /// </summary>
        private readonly Boolean _removeEmptyLine = true;

        public RemoveClickableHyperlinkCommand(RichEditControl richEdit, Hyperlink hyperlink, Boolean removeEmptyLine)
            : base(richEdit)
        {
            this._hyperlink = hyperlink;
            this._removeEmptyLine = removeEmptyLine;
        }


        public override void Execute()
        {
            // A null hyperlink means every clickable hyperlink is removed; a given one is removed
            // only if it is clickable.
            if (this._hyperlink == null)
            {
                this.RemoveAllHyperlink();
                return;
            }
            this.RemoveHyperlink(this._hyperlink, true);
        }


        private void RemoveHyperlink(Hyperlink link, Boolean check)
        {
            if (check && !link.IsClickable()) return;
            // The caret goes to the link start first so DeleteEmptyLineCommand then examines the
            // line the link was on; the delete takes the link's text with it.
            this._richEdit.Document.CaretPosition = link.Range.Start;
            this._richEdit.Document.Delete(link.Range);
            if (_removeEmptyLine) new DeleteEmptyLineCommand(this._richEdit).Execute();
        }


        private void RemoveAllHyperlink()
        {
            this._richEdit.BeginUpdate();
            // Links are gathered up front because each delete changes the document's hyperlink
            // collection; a failure on one link is ignored and the rest are still removed.
            var links = this.GetToBeDeletedHyperlinks();
            for (int i = 0; i < links.Count; i++)
            {
                try
                {
                    RemoveHyperlink(links[i], false);
                }
                catch
                {
                        
                }
            }
            this._richEdit.EndUpdate();
        }

        private IList<Hyperlink> GetToBeDeletedHyperlinks()
        {
            var links = this._richEdit.Document.Hyperlinks;
            IList<Hyperlink> result = new List<Hyperlink>();
            foreach (var link in links)
            {
                // The Contains check keeps one link from being listed twice, and links that aren't
                // clickable are left in place.
                if (!result.Contains(link) && link.IsClickable()) { result.Add(link); }
            }
            return result;

        }
    }

    public class RemoveClickableHyperlinkFieldCommand : NoteDocumentCommand
    {
        private readonly Hyperlink _link;

        public RemoveClickableHyperlinkFieldCommand(RichEditControl richEdit, Hyperlink link)
            : base(richEdit)
        {
            this._link = link;
        }


        public override void Execute()
        {
            if (_link == null)
            {
                this.RemoveAllHyperlinkField();
                return;
            }
            this.RemoveHyperlinkField(this._link);
        }

        /// <summary>
        /// This path recolours the link text to the document default and runs the DevExpress
        /// RemoveHyperlinkFieldCommand with the caret at the link's end, rather than deleting the
        /// range.
        /// </summary>
        private void RemoveHyperlinkField(Hyperlink link)
        {
            if (!link.IsClickable()) return;
            var document = _richEdit.Document;
            var charProps = document.BeginUpdateCharacters(link.Range);
            charProps.ForeColor = document.DefaultCharacterProperties.ForeColor;
            document.EndUpdateCharacters(charProps);
            document.CaretPosition = link.Range.End;
            new RemoveHyperlinkFieldCommand(this._richEdit).Execute();
        }

        private void RemoveAllHyperlinkField()
        {
            // The merged-data view is switched off first whenever it is on.
            if (this._richEdit.Options.MailMerge.ViewMergedData) new ToggleViewMergedDataCommand(this._richEdit).Execute();
            var links = this._richEdit.Document.Hyperlinks;
            // Walking backwards means removing a field doesn't shift the indices still to be
            // visited.
            for (int i = links.Count - 1; i >= 0; i--)
            {
                this.RemoveHyperlinkField(links[i]);
            }
        }
    }

    public class StartOfLineTextCommand : StartOfLineCommand
    {
        public StartOfLineTextCommand(RichEditControl richEdit) : base(richEdit)
        {
        }

        /// <summary>
        /// Returns the text from the first visible position of the caret's layout row up to the
        /// caret, or empty when the caret is at the row start or that start lies outside the
        /// document.
        /// </summary>
        public string Text
        {
            get
            {
                var start = ((IConvertToInt<DocumentLogPosition>)this.GetLeftVisibleLogPosition(this.CaretPosition.LayoutPosition.Row.GetFirstPosition(base.ActivePieceTable))).ToInt();
                var end = this.Control.Document.CaretPosition.ToInt();
                var range = this.Control.Document.CreatePosition(start);
                if (end - start > 0 && range.ToInt() >= 0 && range.ToInt() <= this.Control.Document.Range.End.ToInt())
                {
                    return this.Control.Document.GetText(this.Control.Document.CreateRange(range, end - start));
                }
                return string.Empty;
            }

        }

        protected override DocumentLogPosition ChangePosition(DocumentModelPosition pos)
        {
            return pos.LogPosition;
        }

        /// <summary>
        /// Together with ChangePosition returning the position unchanged, this keeps the command
        /// from moving the caret, leaving Text as its use.
        /// </summary>
        protected override bool CanChangePosition(DocumentModelPosition pos)
        {
            return false;
        }
    }

}
