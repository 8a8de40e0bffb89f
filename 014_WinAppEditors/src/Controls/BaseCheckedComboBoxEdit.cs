/*
 * Checked combo box that sets HasChanges whenever its edit value changes, so forms can detect user
 * edits.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(true)]
    public class BaseCheckedComboBoxEdit : CheckedComboBoxEdit, IHasChangesComponent
    {
        public bool DesignMode { get { return DesignHelper.IsDesignMode(); } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasChanges { get; set; }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible)
            {
                // The handler is attached only once the control becomes visible, so changes made
                // before the first show are not flagged; each later show attaches it again, and
                // each call just sets the same flag.
                this.EditValueChanged += BaseCheckedComboBoxEdit_EditValueChanged;
            }
        }

        private void BaseCheckedComboBoxEdit_EditValueChanged(object sender, EventArgs e)
        {
            HasChanges = true;
        }
    }
}
