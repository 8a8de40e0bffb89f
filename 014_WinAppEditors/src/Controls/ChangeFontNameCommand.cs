using System.Drawing;
using System.Windows.Forms;

namespace WinApp.Editors.Controls
{
    public sealed class ChangeFontNameCommand : BaseInteratableCommand
    {
        private readonly string _fontFamilyName;

        public ChangeFontNameCommand(SlimRichTextBox richTextBox, string fontFamilyName)
            : base(richTextBox)
        {
            _fontFamilyName = fontFamilyName;
        }

        protected override Font ExecuteCore(Font currentFont)
        {
            // Keeps the size and style (bold, italic, underline) of the current font.
            return new Font(_fontFamilyName, currentFont.Size, currentFont.Style);
        }
    }
}
