/*
 * Edits an age as separate year and month boxes and exposes it as one "YYY/MM" string. Reading
 * joins the boxes, zero-padding years to three digits and months to two. Writing parses the string
 * through YYYMMAge and shows zero parts as empty boxes. An edit in either box calls
 * RaiseEditValue.
 */
using System;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraPrinting;
using MelriRel.DataAccess.BizEntities;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public partial class YYYMMAgeEdit : AnyControlEditBase
    {
        public YYYMMAgeEdit()
        {
            this.InitializeComponent();
        }

        public override object EditValue
        {
            get
            {
                // Example: years "5", months "3" gives "005/03"; months "7" alone gives "000/07";
                // both blank gives null.
                if (string.IsNullOrWhiteSpace(txtYears.Text) && string.IsNullOrWhiteSpace(txtMonths.Text))
                    return null;
                else if (string.IsNullOrWhiteSpace(txtYears.Text) && !string.IsNullOrWhiteSpace(txtMonths.Text))
                    return "000/" + FormatMonth();
                else if (!string.IsNullOrWhiteSpace(txtYears.Text) && string.IsNullOrWhiteSpace(txtMonths.Text))
                    return FormatYear() + "/00";
                else
                    return this.FormatYear() + "/" + this.FormatMonth();
            }
            set
            {
                string val = value == null ? null : value.ToString();
                if (!string.IsNullOrWhiteSpace(val))
                {
                    YYYMMAge age = new YYYMMAge(val);
                    // Zero parts are left blank, so setting "000/00" and then reading it back
                    // gives null.
                    this.txtYears.EditValue = age.Year == 0 ? string.Empty : age.Year.ToString();
                    this.txtMonths.EditValue = age.Month == 0 ? string.Empty : age.Month.ToString();
                }
                else
                {
                    this.txtYears.EditValue = "";
                    this.txtMonths.EditValue = "";
                }
            }
        }

        private string FormatMonth()
        {
            // PadLeft never truncates; the designer's MaxLength of 2 keeps the month from going
            // past two digits.
            return this.txtMonths.Text.PadLeft(2, '0');
        }

        private string FormatYear()
        {
            return this.txtYears.Text.PadLeft(3, '0');
        }

        public override string GetDisplayText(object editValue)
        {
            var val = editValue == null ? null : editValue.ToString();
            if (string.IsNullOrWhiteSpace(val))
                return string.Empty;
            YYYMMAge age = new YYYMMAge(editValue.ToString());
            return "YYY/MM: " + age.GetWellFormatedString();
        }

        /// <summary>
        /// Both boxes report through the same call, so an edit in either one counts as a change to
        /// the one combined value.
        /// </summary>
        private void txtYears_EditValueChanged(object sender, EventArgs e)
        {
            this.RaiseEditValue();
        }

        private void txtMonths_EditValueChanged(object sender, EventArgs e)
        {
            this.RaiseEditValue();
        }
    }
}
