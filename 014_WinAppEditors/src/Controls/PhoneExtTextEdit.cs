/*
 * Restricts a DevExpress TextEdit to at most five digits, using a numeric mask that also formats
 * the displayed value, while still allowing a null value.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;

namespace WinApp.Editors.Controls
{
    public class PhoneExtTextEdit : TextEdit
    {
        public PhoneExtTextEdit()
        {

            this.Properties.Mask.EditMask = "#####";
            this.Properties.Mask.MaskType = MaskType.Numeric;
            this.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.Properties.Mask.SaveLiteral = false;
            this.Properties.MaxLength = 5;
            this.Properties.AllowNullInput = DefaultBoolean.True;
        }
    }
}
