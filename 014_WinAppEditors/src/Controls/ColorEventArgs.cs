using System;
using System.Drawing;

namespace WinApp.Editors.Controls
{
	/// <summary>
	/// Basic event args that provide access to a Color object.
	/// </summary>
	public class ColorEventArgs : EventArgs
	{
		/// <summary>
		/// Set only in the constructor, so handlers all see the same colour.
		/// </summary>
		private readonly Color _color;

		public Color Color { get { return _color; } }

		public ColorEventArgs(Color color)
		{
			_color = color;
		}
	}
}
