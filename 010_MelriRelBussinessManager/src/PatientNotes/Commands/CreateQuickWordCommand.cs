/*
 * Turns text in a DevExpress RichEditControl into quick-word hyperlinks. CreateQuickWordCommand
 * checks the user's selection, wraps it in a hyperlink whose URI comes from INoteFactory, colours
 * it with the quick-word type's ForeColor and then places the caret after it. CreateTabReqCommand
 * reuses the same hyperlink and caret steps but first inserts "<Tab>" or "<Req>" at the caret, so
 * it needs an empty selection instead of a highlighted one. The factory and messager services are
 * resolved through L.Get in the constructor.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using System;
using System.Windows.Forms;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.PatientNotes;
using WinApp;
using WinApp.DataAccess;
using WinApp.DataHelpers;
using WinApp.Editors.DXUtil;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.PatientNotes.Commands
{
    public class CreateQuickWordCommand : NoteDocumentCommand
    {
        protected readonly QuickWordType _quickWordType;
        private readonly INoteFactory _noteFactory;
        private readonly IMessagerWrapper _messager;

        public CreateQuickWordCommand(RichEditControl richEdit,QuickWordType quickWordType)
            : base(richEdit)
        {
            this._quickWordType = quickWordType;
            this._noteFactory = L.Get<INoteFactory>();
            this._messager = L.Get<IMessagerWrapper>();
        }

        /// <summary>
        /// Asks the factory for a fresh hyperlink on every read and returns null when the factory
        /// gives none, which leaves NavigateUri null.
        /// </summary>
        protected String Uri
        {
            get
            {
                 var hyperlink = this._noteFactory.CreateQuickWordHyperlink(this._quickWordType, this._richEdit);
                 if (hyperlink == null) return null;
                 return hyperlink.GetUriString();
            }
        }

        public override void Execute()
        {
            var document = this._richEdit.Document;
            // Nothing changes unless validation passes; each failure has already shown its own
            // warning.
            if (this.DoValidation(document))
            {
                var link = this.CreateHyperlink(document);
                MoveCaretPosition(document, link);
                this._richEdit.Focus();
            }
        }

        private Boolean DoValidation(Document doc)
        {
            var range = doc.Selection;
            // Blank means zero length or only whitespace, e.g. a selection of three spaces.
            if (range.Length == 0 || doc.GetText(range).IsBlank())
            {
                this._messager.ShowWarning(this._richEdit, "Please highlight text to use this feature.");
                return false;
            }

            // Refusing a selection that already holds a hyperlink keeps a new link from being
            // created over an existing one.
            if (range.ContainsHyperlink(doc))
            {
                this._messager.ShowWarning(this._richEdit, "There is a placeholder in the selected text already.");
                return false;
            }
            return true;
        }

        protected static void MoveCaretPosition(Document doc, Hyperlink hyperlink)
        {
            // When the selection reaches the document's end there is no character after the link,
            // so a space is inserted after it and the caret is put past that space.
            if (doc.Range.End.ToInt() <= doc.Selection.End.ToInt())
                doc.CaretPosition = doc.InsertSingleLineText(hyperlink.Range.End, " ").End;
            else
            {
                // Moving one forward and then one back nets out at the selection's end, e.g. end
                // 15 goes to 16 and then back to 15.
                doc.CaretPosition = doc.CreatePosition(doc.Selection.End.ToInt() + 1);
                doc.CaretPosition = doc.CreatePosition(doc.CaretPosition.ToInt() - 1);
            }
        }

        protected Hyperlink CreateHyperlink(Document doc)
        {
            // The hyperlink covers exactly the current selection, so callers must set the
            // selection before calling.
            var hyperlink = doc.Hyperlinks.Create(doc.Selection.Start, doc.Selection.Length);
            hyperlink.NavigateUri = this.Uri;
            hyperlink.ToolTip = ""; //Do not use Target default tootip.
            var charProp = doc.BeginUpdateCharacters(hyperlink.Range);
            charProp.ForeColor = this._quickWordType.ForeColor;
            // Underline is removed so the link shows only through its colour.
            charProp.Underline = UnderlineType.None;
            doc.EndUpdateCharacters(charProp);
            return hyperlink;
        }
    }

    public class CreateTabReqCommand : CreateQuickWordCommand
    {
        public CreateTabReqCommand(RichEditControl richEdit, QuickWordType quickWordType) : base(richEdit, quickWordType)
        {
            // Only the Tab and Req types are accepted; any other fails the Guard check at
            // construction.
            Guard.ArgumentMatch(quickWordType, nameof(quickWordType), x => x == QuickWordType.Tab || x == QuickWordType.Req);
        }

        public override void Execute()
        {
            var document = this._richEdit.Document;
            // With text selected the command does nothing, and no warning is shown.
            if (document.Selection.Length == 0)
            {
                var link = this.CreateTabReqHyperlink();
                MoveCaretPosition(document, link);
                this._richEdit.Focus();
            }
        }

        private Hyperlink CreateTabReqHyperlink()
        {
            var document = this._richEdit.Document;
            try
            {
                document.BeginUpdate();
                // The inserted text becomes the selection that CreateHyperlink wraps; EndUpdate in
                // the finally block runs even if creating the hyperlink throws.
                document.Selection = document.InsertText(document.CaretPosition, this.GetHyperlinkText());
                return this.CreateHyperlink(document);
            }
            finally
            {
                document.EndUpdate();
            }
        }

        private String GetHyperlinkText()
        {
            if (this._quickWordType == QuickWordType.Tab) return "<Tab>";
            return "<Req>";
        }

    }
}
