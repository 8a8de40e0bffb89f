using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;

namespace WinApp.Editors.Controls
{
    public partial class LoginNameControl : BaseUserControl
    {
        /// <summary>
        /// Goes straight to the field's text, so typed text counts as the name even when nothing
        /// was picked.
        /// </summary>
        public string UserName { get { return this.pceUser.Text; } set { this.pceUser.Text = value; } }

        public LoginNameControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passing true disables the control and sets the field read-only; passing false enables it
        /// and makes the field editable.
        /// </summary>
        public void Disable(bool isDisabled)
        {
            this.Enabled = !isDisabled;
            this.pceUser.Properties.ReadOnly = isDisabled;
        }

        public bool CanFocus { get { return this.pceUser.CanFocus; } }

        private void pceUser_EditValueChanging(object sender, ChangingEventArgs e)
        {
        }
    }
}
