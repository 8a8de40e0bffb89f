/*
 * Overrides DevExpress rich-edit commands for the note editor. The cut, enter and paste classes
 * add nothing to their base commands. The two hyperlink classes skip their base action when the
 * caret is inside a clickable link. The Tab and Shift+Tab classes jump the caret between tab
 * hyperlinks when nothing is selected and fall back to normal tab handling otherwise.
 */
using DevExpress.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraRichEdit.Services;
using DevExpress.XtraRichEdit.Services.Implementation;
using System;
using System.Linq;
using System.Windows.Forms;
using MelriRel.DataAccess.PatientNotes;
using WinApp;
using WinApp.Editors.DXUtil.Extensions;

namespace MelriRel.BussinessManager.PatientNotes.Commands
{
    public class NoteCutSelectionCommand : CutSelectionCommand
    {
        public NoteCutSelectionCommand(IRichEditControl control)
            : base(control)
        {
        }
    }


    public class NoteShiftTabKeyCommand : ShiftTabKeyCommand
    {

        #region Constructor

        public NoteShiftTabKeyCommand(IRichEditControl richEdit) : base(richEdit)
        {

        }

        #endregion Constructor


        #region Functions

        public override void Execute()
        {
            var doc = this.Control.Document;

            // A selection, or a document without tab hyperlinks, gets the base Shift+Tab
            // behaviour.
            if (doc.Selection.Length > 0)
            {
                base.Execute();
                return;
            }

            var links = (doc.Range).GetTabHyperlinks(doc);
            if (links.Count == 0)
            {
                base.Execute();
                return;
            }
            // Matches links that end before the caret by at least two positions, taking the last
            // match in the list's order. The gap of two passes over the link the caret sits just
            // after: with the caret at 10, a link ending at 9 is skipped and one ending at 5 moves
            // the caret to 6.
            var preTabLink = links.LastOrDefault(x => x.Range.End.ToInt() < doc.CaretPosition.ToInt() && Math.Abs(x.Range.End.ToInt() - doc.CaretPosition.ToInt()) >= 2);
            // If no earlier link qualifies, the key does nothing.
            if (preTabLink != null)
            {
                doc.CaretPosition = doc.CreatePosition(preTabLink.Range.End.ToInt() + 1);
                this.Control.ScrollToCaret();
            }
        }

        #endregion Functions
    }

    public class NoteEditHyperlinkCommand : EditHyperlinkCommand
    {
        public NoteEditHyperlinkCommand(IRichEditControl control)
            : base(control)
        {
        }

        public override void Execute()
        {
            Hyperlink current;
            // Inside a clickable link the edit dialog is suppressed; the out value is not used.
            if (CaretHelper.CaretInsideClickable(this.Control as RichEditControl, out current))
            {
                return;
            }
            base.Execute();
        }
    }

    public class NoteEnterKeyCommand : EnterKeyCommand
    {
        public NoteEnterKeyCommand(IRichEditControl control)
            : base(control)
        {
        }
    }



    public class NotePasteSelectionCommand : PasteSelectionCommand
    {
        public NotePasteSelectionCommand(IRichEditControl control)
            : base(control)
        {
        }
    }

    public class NoteShowHyperlinkCommnd : ShowHyperlinkFormCommand
    {
        public NoteShowHyperlinkCommnd(IRichEditControl control)
            : base(control)
        {
        }

        public override void Execute()
        {
            Hyperlink current;
            if (CaretHelper.CaretInsideClickable(this.Control as RichEditControl, out current))
            {
                return;
            }
            base.Execute();
        }
    }

    public class NoteTabKeyCommand : TabKeyCommand
    {
        public NoteTabKeyCommand(IRichEditControl control) : base(control)
        {
        }

        public override void Execute()
        {
            var doc = this.Control.Document;

            if (doc.Selection.Length > 0)
            {
                base.Execute();
                return;
            }

            var links = (doc.Range).GetTabHyperlinks(doc);
            if (links.Count == 0)
            {
                base.Execute();
                return;
            }
            // The first link ending after the caret wins: with the caret at 3 and a link ending at
            // 8, the caret moves to 9, just past the link. When no link lies after the caret, the
            // key does nothing.
            var nextTabLink = links.FirstOrDefault(x => x.Range.End.ToInt() > doc.CaretPosition.ToInt());
            if (nextTabLink != null)
            {
                doc.CaretPosition = doc.CreatePosition(nextTabLink.Range.End.ToInt() + 1);
                this.Control.ScrollToCaret();
            }
        }
    }
}
