/*
 * A DevExpress SpinEdit limited to values from zero up to Decimal.MaxValue.
 */
using System;
using DevExpress.XtraEditors;

namespace WinApp.Editors.Controls
{
    public class PositiveSpinEdit : SpinEdit
    {
        public PositiveSpinEdit()
        {
            base.Properties.MaxValue = Decimal.MaxValue;
            base.Properties.MinValue = 0;
        }
    }
}
