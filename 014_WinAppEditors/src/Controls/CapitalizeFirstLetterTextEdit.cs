/*
 * Text editor that upper-cases the first character of each new value by rewriting it in its own
 * EditValueChanging handler, before the value is applied.
 */
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

using DevExpress.XtraEditors;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;

namespace WinApp.Editors.Controls
{
    public class CapitalizeFirstLetterTextEdit : DevExpress.XtraEditors.TextEdit
    {
        #region Constructor
        public CapitalizeFirstLetterTextEdit()
            : base() 
        {
            this.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(CapitalizeFirstLetterTextEdit_EditValueChanging);
        }
        #endregion

        #region Handler
        private void CapitalizeFirstLetterTextEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Null and empty values pass through unchanged.
            if (e.NewValue == null)
                return;

            string newText = e.NewValue.ToString();
            if (string.IsNullOrEmpty(newText)) return;

            // Only the first character goes through the current culture's ToTitleCase and the rest
            // is kept, so "hELLO" becomes "HELLO".
            e.NewValue = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(newText.Substring(0, 1)) + newText.Substring(1, newText.Length - 1);
            this.SelectionStart = this.Text.Length;
        }
        #endregion
    }
}
