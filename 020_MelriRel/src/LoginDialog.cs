// The practice login: choose a practice of the practice list, then the user name and password of its Membership.
using System;
using System.Drawing;
using System.Linq;
using System.Web.Security;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MelriRel.BussinessManager.Configuration;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataControls.Toolkit;
using WinApp;
using WinApp.DataAccess.Connection;
using WinApp.UICommon;

namespace MelriRel
{
    /// <summary>
    /// Modal login; the caller reads Practice and UserName after it closes with OK.
    /// </summary>
    public class LoginDialog : Form
    {
        private readonly PracticeLookUpEdit lkpPractice = new PracticeLookUpEdit();
        private readonly TextEdit txtUserName = new TextEdit();
        private readonly TextEdit txtPassword = new TextEdit();

        /// <summary>
        /// The practice list is loaded here, so a failure to read it is thrown from the
        /// constructor; MainForm.OpenPractice catches it.
        /// </summary>
        public LoginDialog(string practiceListConnectionString)
        {
            Text = "Open Practice";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 150);
            // Rows are 32 pixels apart, and each label sits 3 pixels below its editor's top so
            // that they line up.
            AddRow("Practice:", lkpPractice, 12);
            AddRow("User Name:", txtUserName, 44);
            AddRow("Password:", txtPassword, 76);
            txtPassword.Properties.UseSystemPasswordChar = true;
            var btnOK = new SimpleButton { Text = "OK", Location = new Point(192, 112), Size = new Size(75, 25) };
            // Cancel closes through its DialogResult; OK has none, so the dialog closes only when
            // TryLogin sets DialogResult.
            var btnCancel = new SimpleButton { Text = "Cancel", Location = new Point(273, 112), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            btnOK.Click += (s, e) => TryLogin();
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            lkpPractice.SetPracticeList(practiceListConnectionString);
            // Preselects the first practice; Practice is null when the list is empty or nothing is
            // selected.
            lkpPractice.ItemIndex = 0;
        }

        /// <summary>
        /// Null when no row is selected or the row is not a PracticeList.
        /// </summary>
        public PracticeList Practice => lkpPractice.GetSelectedDataRow() as PracticeList;

        /// <summary>
        /// Trimmed, so spaces around the name do not reach Membership; the password is passed
        /// untrimmed.
        /// </summary>
        public string UserName => txtUserName.Text.Trim();

        private void AddRow(string caption, Control editor, int top)
        {
            Controls.Add(new LabelControl { Text = caption, Location = new Point(12, top + 3), AutoSize = true });
            editor.Location = new Point(100, top);
            editor.Width = 248;
            Controls.Add(editor);
        }

        // Points the data access and Membership at the chosen practice and checks the password there.
        private void TryLogin()
        {
            var practice = Practice;
            if (practice == null)
            {
                L.Get<IMessagerWrapper>().ShowOk(this, "Please choose a practice.");
                return;
            }
            // Both settings must point at the chosen practice before ValidateUser checks the
            // password there; they stay set even when the login fails.
            ConfigHelper.ConnString = practice.ConnectionString;
            AspNetDBHelper.SetMembershipProviderConnectionString(practice.ConnectionString);
            if (Membership.ValidateUser(UserName, txtPassword.Text))
            {
                DialogResult = DialogResult.OK;
                return;
            }
            // Looked up only after a failed validation, to tell a locked account apart from a
            // wrong name or password.
            MembershipUser user = Membership.GetUser(UserName);
            L.Get<IMessagerWrapper>().ShowOk(this, user != null && user.IsLockedOut ? UserMgr.YOUR_ACCOUNT_HAS_BEEN_LOCKED : UserMgr.INVALID_USERNAME);
        }
    }
}
