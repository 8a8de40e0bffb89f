/*
 * Builds a column of captioned editors in code, fills them from the e-mail trace listener of a
 * logging configuration, checks the server and both addresses, and writes the edited values back
 * through LoggingSettingHelper. Loading, validating and saving are separate calls:
 * SetLoggingSettings checks nothing itself, so DoValidation has to be called before it for the
 * checks to apply.
 */
using System.Drawing;
using DevExpress.XtraEditors;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;

namespace WinApp.Editors.Forms
{
    // The SMTP server, its login and the addresses that log mails go from and to.
    public sealed class EmailLoggingSettingControl : BaseUserControl
    {
        private readonly TextEdit txtSmtpServer = new TextEdit { Name = "txtSmtpServer" };
        private readonly TextEdit txtSmtpPort = new TextEdit { Name = "txtSmtpPort" };
        private readonly CheckEdit chkAuthenticate = new CheckEdit { Name = "chkAuthenticate", Text = "Authentication required" };
        private readonly TextEdit txtUserName = new TextEdit { Name = "txtUserName" };
        private readonly PasswordTextEdit txtPassword = new PasswordTextEdit { Name = "txtPassword" };
        private readonly EmailTextEdit txtFrom = new EmailTextEdit { Name = "txtFrom" };
        private readonly EmailTextEdit txtTo = new EmailTextEdit { Name = "txtTo" };

        public EmailLoggingSettingControl()
        {
            // y is the top of the next row. Each AddRow adds 26, so after seven rows it is 8 + 7 ×
            // 26 = 190, and the control ends up 198 pixels high.
            int y = 8;
            AddRow("SMTP server:", txtSmtpServer, ref y);
            AddRow("SMTP port:", txtSmtpPort, ref y);
            AddRow(string.Empty, chkAuthenticate, ref y);
            AddRow("User name:", txtUserName, ref y);
            AddRow("Password:", txtPassword, ref y);
            AddRow("From:", txtFrom, ref y);
            AddRow("To:", txtTo, ref y);
            // The handler runs only on a change. Until the box is first toggled, the user name and
            // password editors keep their default enabled state even while it is unchecked.
            chkAuthenticate.CheckedChanged += (s, e) => txtUserName.Enabled = txtPassword.Enabled = chkAuthenticate.Checked;
            Size = new Size(363, y + 8);
        }

        private void AddRow(string caption, System.Windows.Forms.Control editor, ref int y)
        {
            // An empty caption adds no label, as for the check box, which shows its own text.
            if (caption.Length > 0)
                Controls.Add(new LabelControl { Text = caption, Location = new Point(8, y + 3) });
            editor.Location = new Point(100, y);
            editor.Size = new Size(250, 20);
            Controls.Add(editor);
            // Each row is a 20-pixel editor plus a 6-pixel gap.
            y += 26;
        }

        public void LoadLoggingSettings(LoggingSettings loggingSettings)
        {
            // With null settings or no e-mail listener, the editors keep whatever they already
            // show.
            var data = loggingSettings?.GetEmailTraceListenerData();
            if (data == null)
                return;
            txtSmtpServer.EditValue = data.SmtpServer;
            // The port is shown as text and goes back to the helper as text on save.
            txtSmtpPort.EditValue = data.SmtpPort.ToString();
            chkAuthenticate.Checked = data.Authenticate;
            txtUserName.EditValue = data.SmtpUsername;
            txtPassword.EditValue = data.SmtpPassword;
            txtFrom.EditValue = data.FromAddress;
            txtTo.EditValue = data.ToAddress;
        }

        public bool DoValidation(out string errorText)
        {
            errorText = string.Empty;
            // Only the first failing check is reported. The port, user name and password are not
            // checked at all.
            if (StringHelper.IsBlank(txtSmtpServer.Text))
                errorText = "Please set the SMTP server.";
            else if (StringHelper.IsBlank(txtFrom.Text) || !txtFrom.DoValidate())
                errorText = "Please set a valid sender e-mail address.";
            else if (StringHelper.IsBlank(txtTo.Text) || !txtTo.DoValidate())
                errorText = "Please set a valid recipient e-mail address.";
            return errorText.Length == 0;
        }

        public void SetLoggingSettings(LoggingSettings loggingSettings)
        {
            LoggingSettingHelper.SetEmailSetting(loggingSettings, txtSmtpServer.Text, txtSmtpPort.Text, chkAuthenticate.Checked,
                txtUserName.Text, txtPassword.Text, txtFrom.Text, txtTo.Text);
        }
    }
}
