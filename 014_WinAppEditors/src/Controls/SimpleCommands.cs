namespace WinApp.Editors.Controls
{
    /// <summary>
    /// Simple command to perform a redo on the SlimRichTextBox.
    /// </summary>
    public sealed class RedoCommand : BaseSimRichTextCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RedoCommand"/> class.
        /// </summary>
        /// <param name="richTextBox">
        /// The SlimRichTextBox to which to apply the command.
        /// </param>
        public RedoCommand(SlimRichTextBox richTextBox)
            : base(richTextBox) { }

        /// <summary>
        /// Performs a redo on the SlimRichTextBox.
        /// </summary>
        public override void Execute()
        {
            // The call is guarded so that an empty redo history leaves the box untouched.
            if (_richTextBox.CanRedo)
            {
                _richTextBox.Redo();
            }
        }
    }

    /// <summary>
    /// Simple command to perform an undo on the SlimRichTextBox.
    /// </summary>
    public sealed class UndoCommand : BaseSimRichTextCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UndoCommand"/> class.
        /// </summary>
        /// <param name="richTextBox">
        /// The SlimRichTextBox to which to apply the command.
        /// </param>
        public UndoCommand(SlimRichTextBox richTextBox)
            : base(richTextBox) { }

        /// <summary>
        /// Performs an undo on the SlimRichTextBox.
        /// </summary>
        public override void Execute()
        {
            // Undo runs only when there is history to undo, so the command is harmless when
            // nothing has changed.
            if (_richTextBox.CanUndo)
            {
                _richTextBox.Undo();
            }
        }
    }

    /// <summary>
    /// Simple command that performs a copy function with the SlimRichTextBox.
    /// </summary>
    public sealed class CopyCommand : BaseSimRichTextCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CopyCommand"/> class.
        /// </summary>
        /// <param name="richTextBox">
        /// The SlimRichTextBox to which to apply the command.
        /// </param>
        public CopyCommand(SlimRichTextBox richTextBox)
            : base(richTextBox) { }

        /// <summary>
        /// Performs the copy function.
        /// </summary>
        public override void Execute()
        {
            // Copies the current selection to the clipboard. Unlike cut and paste, any exception
            // is not caught here.
            _richTextBox.Copy();
        }
    }

    /// <summary>
    /// Simple command that performs a cut function with the SlimRichTextBox.
    /// </summary>
    public sealed class CutCommand : BaseSimRichTextCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CutCommand"/> class.
        /// </summary>
        /// <param name="richTextBox">
        /// The SlimRichTextBox to which to apply the command.
        /// </param>
        public CutCommand(SlimRichTextBox richTextBox)
            : base(richTextBox) { }

        /// <summary>
        /// Performs the cut function.
        /// </summary>
        public override void Execute()
        {
            // Any exception from Cut is swallowed, so a failed cut leaves the text and clipboard
            // as they were and raises no error to the caller.
            try
            {
                _richTextBox.Cut();
            }
            catch
            {
                // Very ugly, but there seems to be no way to test whether or not the cut failed
            }
        }
    }

    /// <summary>
    /// Simple command that performs a paste function with the SlimRichTextBox.
    /// </summary>
    public sealed class PasteCommand : BaseSimRichTextCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PasteCommand"/> class.
        /// </summary>
        /// <param name="richTextBox">
        /// The SlimRichTextBox to which to apply the command.
        /// </param>
        public PasteCommand(SlimRichTextBox richTextBox)
            : base(richTextBox) { }

        /// <summary>
        /// Performs the paste function.
        /// </summary>
        public override void Execute()
        {
            // Any exception from Paste is swallowed. The caller gets no signal when nothing was
            // inserted.
            try
            {
                _richTextBox.Paste();
            }
            catch
            {
                // Very ugly, but there seems to be no way to test whether or not the paste failed
            }
        }
    }
}
