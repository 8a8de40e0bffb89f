using System.Drawing;
using DevExpress.XtraRichEdit.UI;

namespace WinApp.Editors.Controls
{
	/// <summary>
	/// A command to change the background color of text within the SlimRichTextBox.
	/// </summary>
	public sealed class ChangeBackColorItemCommand : BaseSimRichTextCommand
	{
		/// <summary>
		/// Set once in the constructor; every Execute applies this same colour.
		/// </summary>
		private readonly Color _color;

		/// <summary>
		/// Initializes a new instance of the <see cref="ChangeBackColorItemCommand"/> class.
		/// </summary>
		/// <param name="richTextBox">
		/// The SlimRichTextBox to which to apply the command.
		/// </param>
		/// <param name="color">
		/// The new background color to apply to the text.
		/// </param>
		public ChangeBackColorItemCommand(SlimRichTextBox richTextBox, Color color)
			: base(richTextBox)
		{
			_color = color;
		}

		/// <summary>
		/// Applies the command to the specified SlimRichTextBox.
		/// </summary>
		public override void Execute()
		{
			// Applies only to the current selection. With nothing selected it sets the colour for
			// text typed at the caret.
			_richTextBox.SelectionBackColor = _color;
		}
	}
}
