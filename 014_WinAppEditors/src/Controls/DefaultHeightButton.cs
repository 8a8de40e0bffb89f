/*
 * Button that is double-buffered and forced to 23 pixels high once it is created.
 */
using System.Windows.Forms;

namespace WinApp.Editors.Controls
{
	public class DefaultHeightButton : BaseSimpleButton
	{
		public DefaultHeightButton()
		{
			this.DoubleBuffered = true;
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			this.Height = 23;
		}
	}
}
