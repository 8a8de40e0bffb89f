/*
 * Base for font commands that rewrite each character's font separately, so a selection with mixed
 * fonts keeps its other attributes. Subclasses supply ExecuteCore to map one font to another.
 * Execute applies it to the caret font, or, for a selection, character by character on a copy of
 * the document, and then pastes the changed selection back.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace WinApp.Editors.Controls
{
    public abstract class BaseInteratableCommand : BaseSimRichTextCommand
    {
        protected abstract Font ExecuteCore(Font currentFont);

        protected BaseInteratableCommand(SlimRichTextBox richTextBox)
            : base(richTextBox)
        {
        }

        public sealed override void Execute()
        {
            // With nothing selected, only the typing font at the caret changes, and a null
            // SelectionFont is skipped.
            if (_richTextBox.SelectionLength == 0)
            {
                Font currentFont = _richTextBox.SelectionFont;
                if (currentFont != null)
                    _richTextBox.SelectionFont = ExecuteCore(currentFont);
                return;
            }
            // Edits are made on a copy loaded from the full RTF, so the visible box is updated
            // only once, through SelectedRtf.
            var originalRichTextBox = new SlimRichTextBox();
            originalRichTextBox.Rtf = _richTextBox.Rtf;
            var originalSelectionStart = _richTextBox.SelectionStart;
            var originalTextLength = _richTextBox.SelectionLength;
            for (int i = originalSelectionStart; i < originalSelectionStart + originalTextLength; i++)
            {
                originalRichTextBox.SelectionStart = i;
                originalRichTextBox.SelectionLength = 1;
                if (originalRichTextBox.SelectionFont != null)
                    originalRichTextBox.SelectionFont = ExecuteCore(originalRichTextBox.SelectionFont);
            }
            originalRichTextBox.SelectionStart = originalSelectionStart;
            originalRichTextBox.SelectionLength = originalTextLength;

            _richTextBox.SelectedRtf = originalRichTextBox.SelectedRtf;
            _richTextBox.SelectionStart = originalSelectionStart;
            _richTextBox.SelectionLength = originalTextLength;
        }

    }
}
