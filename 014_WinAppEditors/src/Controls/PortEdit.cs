/*
 * Integer editor restricted by a regular-expression mask to whole numbers from 1 to 65534 with no
 * leading zero; it starts with a null value.
 */
using System.Windows.Forms;

using DevExpress.Utils;
namespace WinApp.Editors.Controls
{
    using System.Windows.Forms;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraEditors.Mask;

    public class PortEdit : IntTextEdit
    {
        public PortEdit()
        {
            Properties.Mask.MaskType = MaskType.RegEx;
            Properties.Mask.EditMask = @"[1-9][0-9]{0,3}|[1-5][0-9]{4}|6[0-4][0-9]{3}|65[0-4][0-9]{2}|655[0-2][0-9]|6553[0-4]";
            Properties.Mask.UseMaskAsDisplayFormat = true;
            this.EditValue= null;
        }
    }
}
