/*
 * Right-aligned text editor that uses the numeric mask "f" for both editing and display.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;

namespace WinApp.Editors.Controls
{
    /// <summary>
    /// The toolbox icon comes from the RealNumberEdit.bmp resource next to this type.
    /// </summary>
    [ToolboxBitmap(typeof(RealNumberEdit), "RealNumberEdit.bmp")]
    public class RealNumberEdit : TextEdit
    {
        public RealNumberEdit() : base()
        {
            Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.Properties.Mask.EditMask = "f";
            this.Properties.Mask.MaskType = MaskType.Numeric;
            this.Properties.Mask.UseMaskAsDisplayFormat = true;
        }
    }
}
