/*
 * Command base holding the SlimRichTextBox that each subclass's Execute reads or changes; the box
 * is fixed at construction.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace WinApp.Editors.Controls
{
    public abstract class BaseSimRichTextCommand
    {
        protected readonly SlimRichTextBox _richTextBox;

        public abstract void Execute();

        protected BaseSimRichTextCommand(SlimRichTextBox richTextBox)
        {
            _richTextBox = richTextBox;
        }
    }
}
