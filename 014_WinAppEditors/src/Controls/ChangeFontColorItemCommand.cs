/*
 * Applies a fixed color to the current selection in one assignment, or to the typing color when
 * nothing is selected.
 */
using System.Drawing;

namespace WinApp.Editors.Controls
{
    public sealed class ChangeFontColorItemCommand : BaseSimRichTextCommand
    {
        private readonly Color _color;

        public ChangeFontColorItemCommand(SlimRichTextBox richTextBox, Color color) : base(richTextBox)
        {
            _color = color;
        }

        public override void Execute()
        {
            _richTextBox.SelectionColor = _color;
        }
    }
}
