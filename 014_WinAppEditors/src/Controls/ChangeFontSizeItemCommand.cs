using System.Drawing;
using System.Windows.Forms;

namespace WinApp.Editors.Controls
{
    public sealed class ChangeFontSizeItemCommand : BaseInteratableCommand
    {
        private readonly int _fontSize;

        public ChangeFontSizeItemCommand(SlimRichTextBox richTextBox, int fontSize)
            : base(richTextBox)
        {
            _fontSize = fontSize;
        }

        protected override Font ExecuteCore(Font currentFont)
        {
            // Keeps the font family and the style. The size is in points.
            return new Font(currentFont.FontFamily, _fontSize, currentFont.Style);
        }
    }
}
