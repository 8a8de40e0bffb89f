/*
 * Limits input to ten digits through a regular-expression mask and a ten-character maximum length,
 * saving only the typed characters.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;

namespace WinApp.Editors.Controls
{
    public class NPITextEdit : TextEdit
    {
        public NPITextEdit() : base()
        {
            this.Properties.Mask.EditMask = "\\d{10}";
            this.Properties.Mask.MaskType = MaskType.RegEx;
            this.Properties.Mask.SaveLiteral = false;
            this.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.Properties.MaxLength = 10;
        }   
    }
}
