/*
 * Text editor with a regex mask of two digits, a dash and seven digits. SaveLiteral is off, so the
 * dash is left out of the stored value. The MaxLength of 10 fits the displayed form including the
 * dash.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;

namespace WinApp.Editors.Controls
{
    public class TaxIDTextEdit : TextEdit
    {
        public TaxIDTextEdit()
        {
            Properties.Mask.EditMask = @"\d{2}-\d{7}";
            Properties.Mask.MaskType = MaskType.RegEx;
            Properties.Mask.SaveLiteral = false;
            Properties.Mask.UseMaskAsDisplayFormat = true;
            Properties.MaxLength = 10;
        }
    }
}
