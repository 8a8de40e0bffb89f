/*
 * Right-aligned text editor that filters typed characters and reads its value back as a nullable
 * int.
 */
using System;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.DXErrorProvider;
using WinApp.DataHelpers;
namespace WinApp.Editors.Controls
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.ViewInfo;

    public class IntTextEdit : DevExpress.XtraEditors.TextEdit
    {
        public IntTextEdit()
        {
            this.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.KeyPress += new KeyPressEventHandler(IntEdit_KeyPress);
        }

        #region Handlers

        private void IntEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks every typed character as handled, and so blocks it, except backspace, digits
            // and '.'.
            e.Handled = e.KeyChar != '\b' && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.';
        }
        #endregion

        public int? IntValue
        {
            get { return WinApp.DataHelpers.NumericHelper.Get_Null_Int(EditValue); }
        }
    }
}
