using System;
using System.Drawing;
using DevExpress.XtraBars;

namespace WinApp.Editors.Controls
{
	/// <summary>
	/// A basic class that toggles the font property between multiple states.
	/// </summary>
	public abstract class BaseToggleCommand : BaseInteratableCommand
	{
		/// <summary>
		/// The ribbon check item whose Checked state subclasses set from the selection's font.
		/// </summary>
		protected readonly BarCheckItem _barCheckItem;

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseToggleCommand"/> class.
		/// </summary>
		/// <param name="richTextBox">
		/// The SlimRichTextBox to which to apply the command.
		/// </param>
		/// <param name="barCheckItem">
		/// Button in the ribbon UI that relates to this command.
		/// Used to toggle the checked state.
		/// </param>
		protected BaseToggleCommand(SlimRichTextBox richTextBox, BarCheckItem barCheckItem)
			: base(richTextBox)
		{
			_barCheckItem = barCheckItem;
			// Subscribes to the box's SelectionChanged event for the life of the box. Every
			// instance adds its own handler, so each command constructed adds another
			// subscription.
			richTextBox.SelectionChanged += richTextBox_SelectionChanged;
		}

		private void richTextBox_SelectionChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// This method is called when the UI state of a command needs to change.
		/// </summary>
		protected abstract void OnSelectionChanged();
	}

	/// <summary>
	/// Toggles the current font's italic state.
	/// </summary>
	public sealed class ToggleFontItalicCommand : BaseToggleCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ToggleFontItalicCommand"/> class.
		/// </summary>
		/// <param name="richTextBox">
		/// The SlimRichTextBox to which to apply the command.
		/// </param>
		/// <param name="barCheckItem">
		/// Button in the ribbon UI that relates to this command.
		/// Used to toggle the checked state.
		/// </param>
		public ToggleFontItalicCommand(SlimRichTextBox richTextBox, BarCheckItem barCheckItem)
			: base(richTextBox, barCheckItem) { }

		/// <summary>
		/// Executes the actual command to toggle the current font's italic state.
		/// </summary>
		/// <param name="currentFont">
		/// The current Font being processed.
		/// </param>
		/// <returns>
		/// The current Font with a change in the italic state.
		/// </returns>
		protected override Font ExecuteCore(Font currentFont)
		{
			// XOR flips only the Italic bit and keeps the other flags. Example: Bold|Italic
			// becomes Bold, and Bold becomes Bold|Italic.
			var newStyle = currentFont.Style ^ FontStyle.Italic;
			// Family and size are copied, so only the style changes.
			return new Font(currentFont.FontFamily, currentFont.Size, newStyle);
		}

		/// <summary>
		/// Handles the case when a check item needs to change.
		/// </summary>
		protected override void OnSelectionChanged()
		{
			bool italic = (_richTextBox.SelectionFont.Style & FontStyle.Italic) == FontStyle.Italic;
			_barCheckItem.Checked = italic;
		}
	}

	/// <summary>
	/// Toggles the current font between bold and regular.
	/// </summary>
	public sealed class ToggleFontBoldItemCommand : BaseToggleCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ToggleFontBoldItemCommand"/> class.
		/// </summary>
		/// <param name="richTextBox">
		/// The SlimRichTextBox to which to apply the command.
		/// </param>
		/// <param name="barCheckItem">
		/// Button in the ribbon UI that relates to this command.
		/// Used to toggle the checked state.
		/// </param>
		public ToggleFontBoldItemCommand(SlimRichTextBox richTextBox, BarCheckItem barCheckItem)
			: base(richTextBox, barCheckItem) { }

		/// <summary>
		/// Executes the actual command to toggle the current font's bold state.
		/// </summary>
		/// <param name="currentFont">
		/// The current Font to that the command applies.
		/// </param>
		/// <returns>
		/// The current Font with a change that applies the command.
		/// </returns>
		protected override Font ExecuteCore(Font currentFont)
		{
			// XOR flips only the Bold bit. Example: Bold|Underline becomes Underline, and Regular
			// becomes Bold.
			var newStyle = currentFont.Style ^ FontStyle.Bold;
			return new Font(currentFont.FontFamily, currentFont.Size, newStyle);
		}

		/// <summary>
		/// Handles the case when a check item needs to change.
		/// </summary>
		protected override void OnSelectionChanged()
		{
			bool bold = (_richTextBox.SelectionFont.Style & FontStyle.Bold) == FontStyle.Bold;
			_barCheckItem.Checked = bold;
		}
	}

	/// <summary>
	/// Toggles the current font's underline between true and regular.
	/// </summary>
	public sealed class ToggleFontUnderlineItem : BaseToggleCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ToggleFontUnderlineItem"/> class.
		/// </summary>
		/// <param name="richTextBox">
		/// The SlimRichTextBox to which to apply the command.
		/// </param>
		/// <param name="barCheckItem">
		/// Button in the ribbon UI that relates to this command.
		/// Used to toggle the checked state.
		/// </param>
		public ToggleFontUnderlineItem(SlimRichTextBox richTextBox, BarCheckItem barCheckItem)
			: base(richTextBox, barCheckItem) { }

		/// <summary>
		/// Executes the actual command to toggle the current font's underline state.
		/// </summary>
		/// <param name="currentFont">
		/// The current Font to that the command applies.
		/// </param>
		/// <returns>
		/// The current Font with a change that applies the command.
		/// </returns>
		protected override Font ExecuteCore(Font currentFont)
		{
			// XOR flips only the Underline bit and leaves bold, italic and strikeout as they were.
			var newStyle = currentFont.Style ^ FontStyle.Underline;
			return new Font(currentFont.FontFamily, currentFont.Size, newStyle);
		}

		/// <summary>
		/// Handles the case when a check item needs to change.
		/// </summary>
		protected override void OnSelectionChanged()
		{
			bool underline = (_richTextBox.SelectionFont.Style & FontStyle.Underline) == FontStyle.Underline;
			_barCheckItem.Checked = underline;
		}
	}

	/// <summary>
	/// Toggles the current font's strikethrough between true and regular.
	/// </summary>
	public sealed class ToggleFontStrikeoutItem : BaseToggleCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ToggleFontStrikeoutItem"/> class.
		/// </summary>
		/// <param name="richTextBox">
		/// The SlimRichTextBox to which to apply the command.
		/// </param>
		/// <param name="barCheckItem">
		/// Button in the ribbon UI that relates to this command.
		/// Used to toggle the checked state.
		/// </param>
		public ToggleFontStrikeoutItem(SlimRichTextBox richTextBox, BarCheckItem barCheckItem)
			: base(richTextBox, barCheckItem) { }

		/// <summary>
		/// Executes the actual command to toggle the current font's strikeout state.
		/// </summary>
		/// <param name="currentFont">
		/// The current Font to that the command applies.
		/// </param>
		/// <returns>
		/// The current Font with a change that applies the command.
		/// </returns>
		protected override Font ExecuteCore(Font currentFont)
		{
			// XOR flips only the Strikeout bit. Applying the command twice restores the original
			// style.
			var newStyle = currentFont.Style ^ FontStyle.Strikeout;
			return new Font(currentFont.FontFamily, currentFont.Size, newStyle);
		}

		/// <summary>
		/// Handles the case when a check item needs to change.
		/// </summary>
		protected override void OnSelectionChanged()
		{
		}
	}
}
