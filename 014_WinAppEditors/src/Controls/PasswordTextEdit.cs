/*
 * Hides typed characters behind asterisks and limits input to twenty characters.
 */
using DevExpress.XtraEditors;

namespace WinApp.Editors.Controls
{
    public class PasswordTextEdit : TextEdit
    {
        public PasswordTextEdit() : base()
        {
            this.Properties.PasswordChar = '*';
            this.Properties.MaxLength = 20;
        }
    }
}
