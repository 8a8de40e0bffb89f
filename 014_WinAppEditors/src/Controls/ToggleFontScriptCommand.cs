namespace WinApp.Editors.Controls
{
    /// <summary>
    /// Toggles the current font select between regular and superscript.
    /// </summary>
    public sealed class ToggleFontSuperscriptCommand : BaseSimRichTextCommand
    {
        /// <summary>
        /// Fixed at construction, so applying the command again does not switch back. A separate
        /// instance with false is needed to clear it.
        /// </summary>
        private readonly bool _checked;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToggleFontSuperscriptCommand"/> class.
        /// </summary>
        /// <param name="richTextBox">
        /// The SlimRichTextBox to which to apply the command.
        /// </param>
        /// <param name="checked">
        /// When true, the superscript is applied. Otherwise, the font style is set to regular.
        /// </param>
        public ToggleFontSuperscriptCommand(SlimRichTextBox richTextBox, bool @checked)
            : base(richTextBox)
        {
            _checked = @checked;
        }

        /// <summary>
        /// Executes the actual command to toggle the current font's superscript state.
        /// </summary>
        public override void Execute()
        {
            // A positive offset raises the text above the baseline, and 0 returns it to the
            // baseline. Superscript and subscript both write this one property, so setting either
            // replaces the other.
            _richTextBox.SelectionCharOffset = _checked ? 20 : 0;
        }
    }

    /// <summary>
    /// Toggles the current font select between regular and subscript.
    /// </summary>
    public sealed class ToggleFontSubscriptCommand : BaseSimRichTextCommand
    {
        /// <summary>
        /// Fixed at construction. Pass false to drop the selection back to the baseline.
        /// </summary>
        private readonly bool _checked;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToggleFontSubscriptCommand"/> class.
        /// </summary>
        /// <param name="richTextBox">
        /// The SlimRichTextBox to which to apply the command.
        /// </param>
        /// <param name="checked">
        /// When true, the subscript is applied. Otherwise, the font style is set to regular.
        /// </param>
        public ToggleFontSubscriptCommand(SlimRichTextBox richTextBox, bool @checked)
            : base(richTextBox)
        {
            _checked = @checked;
        }

        /// <summary>
        /// Executes the actual command to toggle the current font's subscript state.
        /// </summary>
        public override void Execute()
        {
            // A negative offset lowers the text below the baseline. The drop here is half the
            // superscript's rise of 20.
            _richTextBox.SelectionCharOffset = _checked ? -10 : 0;
        }
    }
}
