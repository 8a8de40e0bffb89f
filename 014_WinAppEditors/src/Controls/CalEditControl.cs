/*
 * A user control pairing a text editor with a numeric keypad that opens as its popup. The button
 * handlers edit the text directly. EditValue converts that text to and from a nullable decimal in
 * invariant culture. Any value change sets HasChanges, and nothing here clears it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Resources;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;

using WinApp;
using WinApp.DataHelpers;

namespace WinApp.Editors.Controls
{
    public partial class CalEditControl : System.Windows.Forms.UserControl, IHasChangesComponent, IHasChangesGetterComponent, IHasChangesSetterComponent
    {
        public CalEditControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// The setter writes null as an empty string and any value as invariant text, so 1.5m
        /// becomes "1.5" under every UI culture.
        /// </summary>
        public decimal? EditValue
        {
            get
            {
                return popupContainerText.EditValue.Get_Null_Decimal();
            }
            set
            {
                this.popupContainerText.EditValue = (value.HasValue ?value.Value.ToString(System.Globalization.CultureInfo.InvariantCulture):string.Empty);
            }
        }

        public DevExpress.XtraEditors.TextEdit GetCalText
        {
            get { return this.popupContainerText; }
        }

   
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.popupContainerText.ClosePopup();
        }

        /// <summary>
        /// Drops the last character, so "12.5" becomes "12."; empty text is left unchanged.
        /// </summary>
        private void btnCalBack_Click(object sender, System.EventArgs e)
        {
            int intLen = popupContainerText.Text.Length;
            if (intLen != 0)
            {
                popupContainerText.Text = popupContainerText.Text.Remove(intLen - 1, 1);
            }
        }

        /// <summary>
        /// Clears value and text, then pushes the cleared value through the first data binding, if
        /// there is one, so the bound source receives it at once.
        /// </summary>
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            popupContainerText.EditValue = null;
            popupContainerText.Text = string.Empty;
            if (popupContainerText.DataBindings.Count > 0)
            {
                popupContainerText.DataBindings[0]?.WriteValue();
            }
        }

        private void btnNumber_Click(object sender, System.EventArgs e)
        {
            SimpleButton btn = (SimpleButton)sender;

            if (btn != null)
            {
                // A second decimal point is ignored.
                if (btn.Text == "." && popupContainerText.Text.Contains("."))
                {
                    return;
                }

                // The dot is appended as raw text and skips the GetDecimal round-trip below.
                if (btn.Text == ".")
                {
                    popupContainerText.Text = popupContainerText.Text + btn.Text;
                    return;
                }

                // A digit is appended, then the whole text is passed through GetDecimal and
                // rewritten in invariant form.
                string strDisplayEdit = popupContainerText.Text + btn.Text;
                popupContainerText.Text = strDisplayEdit.GetDecimal().ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        #region IHasChangesSetterComponent Members

        public bool HasChanges { get; set; }

        #endregion

        /// <summary>
        /// Any assignment that raises EditValueChanged marks the control as changed, including one
        /// made through the EditValue property.
        /// </summary>
        private void popupContainerText_EditValueChanged(object sender, System.EventArgs e)
        {
            this.HasChanges = true;
        }
    }
}
