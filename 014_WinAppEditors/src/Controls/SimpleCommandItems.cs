using System;
using DevExpress.XtraRichEdit.UI;

namespace WinApp.Editors.Controls
{
	/// <summary>
	/// A ChangeFontColorItem with an event that fires when the color changes.
	/// </summary>
	public class CustomChangeFontColorItem : ChangeFontColorItem
	{
		/// <summary>
		/// Fires when the color property has changed.
		/// </summary>
		public event EventHandler<ColorEventArgs> ColorChanged;

		/// <summary>
		/// Called when the color property has changed and fires the event.
		/// </summary>
		protected override void OnInternalColorChanged()
		{
			// The base handling runs first. The event is raised after it, carrying the item's
			// Color at that point.
			base.OnInternalColorChanged();

			// No subscribers means nothing is raised.
			ColorChanged?.Invoke(this, new ColorEventArgs(this.Color));
		}
	}

	/// <summary>
	/// A ChangeFontBackColorItem with an event that fires when the color changes.
	/// </summary>
	public class CustomChangeBackColorItem : ChangeFontBackColorItem
	{
		/// <summary>
		/// Fires when the color property has changed.
		/// </summary>
		public event EventHandler<ColorEventArgs> ColorChanged;

		/// <summary>
		/// Called when the color property has changed and fires the event.
		/// </summary>
		protected override void OnInternalColorChanged()
		{
			// Same order as the font colour item: base handling first, then ColorChanged with the
			// current Color.
			base.OnInternalColorChanged();

			ColorChanged?.Invoke(this, new ColorEventArgs(this.Color));
		}
	}
}
