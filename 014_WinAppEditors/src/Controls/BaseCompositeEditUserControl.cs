/*
 * Base for the child control a BaseCompositeEdit hosts; the editor gives it its position through
 * UpdateBounds and its value through EditValue.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WinApp.Editors.Controls
{
	using DevExpress.XtraEditors.Controls;
	[ToolboxItem(false)]
	public class BaseCompositeEditUserControl : DevExpress.XtraEditors.XtraUserControl
    {
		public virtual void UpdateBounds(Rectangle bound, InplaceType inplaceType) {
			this.Bounds = bound;
		}

        public virtual object EditValue { get; set; }
    }
}
