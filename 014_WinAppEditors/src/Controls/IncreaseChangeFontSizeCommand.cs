using System.Drawing;
using DevExpress.XtraRichEdit.UI;

namespace WinApp.Editors.Controls
{
	/// <summary>
	/// A command to change the size of the font of the current selection.
	/// </summary>
	public sealed class IncreaseChangeFontSizeCommand : BaseInteratableCommand
	{
		private readonly int _fontSize;

		/// <summary>
		/// Initializes a new instance of the <see cref="IncreaseChangeFontSizeCommand"/> class.
		/// </summary>
		/// <param name="richTextBox">
		/// The SlimRichTextBox to which to apply the command.
		/// </param>
		/// <param name="fontSize">
		/// The amount to change the current font size.
		/// </param>
		public IncreaseChangeFontSizeCommand(SlimRichTextBox richTextBox, int fontSize)
			: base(richTextBox)
		{
			_fontSize = fontSize;
		}

		/// <summary>
		/// Returns a new Font only when the result stays above 1 point. Otherwise the current font
		/// comes back unchanged. Examples: 10 and -3 gives 7; 3 and -2 gives 1, which is rejected.
		/// </summary>
		protected override Font ExecuteCore(Font currentFont)
		{
			// The change is added to the font's size, so a negative value shrinks the text.
			return currentFont.Size + _fontSize > 1 ?
				new Font(currentFont.FontFamily, currentFont.Size + _fontSize, currentFont.Style) :
				currentFont;
		}
	}
}
