/*
 * A WinForms user control for editing proxy settings: a radio group chooses None, HTTP/1.1 or
 * SOCKS5, and editors take the host, port, user name and password. The ProxyData property builds a
 * new ProxyData from the editors on every read and copies a non-null one into them on write.
 * Picking a type turns the host, port and authentication check box on or off, then reruns the
 * check box handler so the credential editors follow both settings. ValidateProxy reads ProxyData
 * and gathers errors keyed by field name.
 */
using AlexPilotti.FTPS.Client.Proxy;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;

namespace WinApp.UpdateUtil.Controls
{
    [ToolboxItem(true)]
    public class ProxyControl : WinApp.Editors.Controls.BaseUserControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lblProxyServerType;
        private DevExpress.XtraEditors.RadioGroup rdoProxyServerType;
        private DevExpress.XtraEditors.LabelControl lblProxyPassword;
        private DevExpress.XtraEditors.LabelControl lblProxyUserName;
        private DevExpress.XtraEditors.LabelControl lblProxyHost;
        private FtpHostTextEdit txtProxyHost;
        private FtpHostTextEdit txtProxyUserName;
        private FtpHostTextEdit txtProxyPassword;
        private DevExpress.XtraEditors.CheckEdit chkNeedAuthentication;
        private WinApp.Editors.Controls.IntTextEdit txtProxyPort;
        private DevExpress.XtraEditors.LabelControl lblPort;

        public ProxyControl()
        {
            this.InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ProxyData ProxyData
        {
            get
            {
                // A new object is built on each read, so changing the returned ProxyData does not
                // change the editors.
                ProxyData proxyData = new ProxyData();

                proxyData.Host = txtProxyHost.Text;
                proxyData.NeedAuthentication = chkNeedAuthentication.Checked;
                proxyData.Password = txtProxyPassword.Text;
                // An empty port editor yields 0, which ValidateProxy rejects whenever a proxy type
                // other than None is chosen.
                proxyData.Port = txtProxyPort.IntValue ?? 0;
                // The radio items hold the values 0, 1 and 4, which are cast straight to
                // ProxyType; choosing SOCKS5, for example, gives (ProxyType)4.
                proxyData.ProxyType = (ProxyType)rdoProxyServerType.EditValue.GetInt();
                proxyData.UserName = txtProxyUserName.Text;

                return proxyData;
            }
            set
            {
                // A null value leaves every editor as it was.
                if (value != null)
                {
                    txtProxyHost.Text = value.Host;
                    chkNeedAuthentication.Checked = value.NeedAuthentication;
                    txtProxyPassword.Text = value.Password;
                    txtProxyPort.EditValue = value.Port;
                    rdoProxyServerType.EditValue = (int)value.ProxyType;
                    txtProxyUserName.Text = value.UserName;
                }
            }
        }

        public ModelStateDictionary ValidateProxy()
        {
            ModelStateDictionary results = new ModelStateDictionary();
            ProxyData proxyData = this.ProxyData;

            if (proxyData.ProxyType != ProxyType.None)
            {
                results.AddAll(Validator.Validate_Not_Null_String(proxyData.Host, "ProxyHost"));
                results.AddAll(Validator.Validate_Decimal_Range(proxyData.Port, "ProxyPort", 1, 65535, string.Empty));
            }
            // This check is separate from the proxy type check above and runs whenever the box is
            // ticked.
            if (proxyData.NeedAuthentication)
            {
                results.AddAll(Validator.Validate_Not_Null_String(proxyData.UserName, "ProxyUserName"));
                results.AddAll(Validator.Validate_Not_Null_String(proxyData.Password, "ProxyPassword"));
            }
            return results;
        }

        private void rdoProxyServerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProxyType proxyType = (ProxyType)rdoProxyServerType.EditValue.GetInt();

            txtProxyHost.Enabled = (proxyType != ProxyType.None);
            txtProxyPort.Enabled = txtProxyHost.Enabled;

            // A default port for the chosen type is filled in only when the field is blank, so a
            // port the user typed is kept when the type changes.
            if (txtProxyPort.Text.IsBlank())
            {
                txtProxyPort.Text = ProxyHelper.GetDefaultProxyPort(proxyType).ToString();
            }
            chkNeedAuthentication.Enabled = (proxyType != ProxyType.None);
            // The handler is called directly because changing Enabled does not raise
            // CheckedChanged, and the credential editors must follow the new state.
            chkNeedAuthentication_CheckedChanged(chkNeedAuthentication, EventArgs.Empty);
        }

        private void chkNeedAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            // When the box is disabled, as it is for type None, both credential editors are
            // disabled whatever its checked state.
            if (chkNeedAuthentication.Enabled)
            {
                txtProxyUserName.Enabled = chkNeedAuthentication.Checked;
                txtProxyPassword.Enabled = chkNeedAuthentication.Checked;
            }
            else
            {
                txtProxyUserName.Enabled = false;
                txtProxyPassword.Enabled = false;
            }
        }

        /// <summary>
        /// Disposes the designer container, if there is one, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkNeedAuthentication = new DevExpress.XtraEditors.CheckEdit();
            this.txtProxyPort = new WinApp.Editors.Controls.IntTextEdit();
            this.lblPort = new DevExpress.XtraEditors.LabelControl();
            this.lblProxyPassword = new DevExpress.XtraEditors.LabelControl();
            this.lblProxyUserName = new DevExpress.XtraEditors.LabelControl();
            this.lblProxyHost = new DevExpress.XtraEditors.LabelControl();
            this.rdoProxyServerType = new DevExpress.XtraEditors.RadioGroup();
            this.lblProxyServerType = new DevExpress.XtraEditors.LabelControl();
            this.txtProxyUserName = new FtpHostTextEdit();
            this.txtProxyPassword = new FtpHostTextEdit();
            this.txtProxyHost = new FtpHostTextEdit();
            ((ISupportInitialize)(this.chkNeedAuthentication.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtProxyPort.Properties)).BeginInit();
            ((ISupportInitialize)(this.rdoProxyServerType.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtProxyUserName.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtProxyPassword.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtProxyHost.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkNeedAuthentication
            // 
            this.chkNeedAuthentication.Enabled = false;
            this.chkNeedAuthentication.Location = new Point(9, 73);
            this.chkNeedAuthentication.Name = "chkNeedAuthentication";
            this.chkNeedAuthentication.Properties.Caption = "Need Authentication";
            this.chkNeedAuthentication.Size = new Size(131, 19);
            this.chkNeedAuthentication.TabIndex = 6;
            this.chkNeedAuthentication.CheckedChanged += new EventHandler(this.chkNeedAuthentication_CheckedChanged);
            // 
            // txtProxyPort
            // 
            this.txtProxyPort.EditValue = "";
            this.txtProxyPort.Enabled = false;
            this.txtProxyPort.Location = new Point(294, 45);
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.Properties.Appearance.Options.UseTextOptions = true;
            this.txtProxyPort.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtProxyPort.Size = new Size(34, 20);
            this.txtProxyPort.TabIndex = 5;
            // 
            // lblPort
            // 
            this.lblPort.Location = new Point(269, 48);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new Size(20, 13);
            this.lblPort.TabIndex = 4;
            this.lblPort.Text = "Port";
            // 
            // lblProxyPassword
            // 
            this.lblProxyPassword.Location = new Point(12, 127);
            this.lblProxyPassword.Name = "lblProxyPassword";
            this.lblProxyPassword.Size = new Size(77, 13);
            this.lblProxyPassword.TabIndex = 9;
            this.lblProxyPassword.Text = "Proxy Password";
            // 
            // lblProxyUserName
            // 
            this.lblProxyUserName.Location = new Point(9, 101);
            this.lblProxyUserName.Name = "lblProxyUserName";
            this.lblProxyUserName.Size = new Size(80, 13);
            this.lblProxyUserName.TabIndex = 7;
            this.lblProxyUserName.Text = "Proxy UserName";
            // 
            // lblProxyHost
            // 
            this.lblProxyHost.Location = new Point(11, 48);
            this.lblProxyHost.Name = "lblProxyHost";
            this.lblProxyHost.Size = new Size(53, 13);
            this.lblProxyHost.TabIndex = 2;
            this.lblProxyHost.Text = "Proxy Host";
            // 
            // rdoProxyServerType
            // 
            this.rdoProxyServerType.EditValue = 0;
            this.rdoProxyServerType.Location = new Point(4, 18);
            this.rdoProxyServerType.Name = "rdoProxyServerType";
            this.rdoProxyServerType.Properties.Appearance.BackColor = Color.Transparent;
            this.rdoProxyServerType.Properties.Appearance.Options.UseBackColor = true;
            this.rdoProxyServerType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rdoProxyServerType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "None"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "HTTP/1.1"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(4, "SOCKS5")});
            this.rdoProxyServerType.Size = new Size(333, 19);
            this.rdoProxyServerType.TabIndex = 1;
            this.rdoProxyServerType.SelectedIndexChanged += new EventHandler(this.rdoProxyServerType_SelectedIndexChanged);
            // 
            // lblProxyServerType
            // 
            this.lblProxyServerType.Location = new Point(11, 4);
            this.lblProxyServerType.Name = "lblProxyServerType";
            this.lblProxyServerType.Size = new Size(90, 13);
            this.lblProxyServerType.TabIndex = 0;
            this.lblProxyServerType.Text = "Proxy Server Type";
            // 
            // txtProxyUserName
            // 
            this.txtProxyUserName.EditValue = "";
            this.txtProxyUserName.Enabled = false;
            this.txtProxyUserName.Location = new Point(95, 97);
            this.txtProxyUserName.Name = "txtProxyUserName";
            this.txtProxyUserName.Size = new Size(167, 20);
            this.txtProxyUserName.TabIndex = 8;
            // 
            // txtProxyPassword
            // 
            this.txtProxyPassword.EditValue = "";
            this.txtProxyPassword.Enabled = false;
            this.txtProxyPassword.Location = new Point(95, 123);
            this.txtProxyPassword.Name = "txtProxyPassword";
            this.txtProxyPassword.Properties.PasswordChar = '*';
            this.txtProxyPassword.Size = new Size(167, 20);
            this.txtProxyPassword.TabIndex = 10;
            // 
            // txtProxyHost
            // 
            this.txtProxyHost.EditValue = "";
            this.txtProxyHost.Enabled = false;
            this.txtProxyHost.Location = new Point(70, 45);
            this.txtProxyHost.Name = "txtProxyHost";
            this.txtProxyHost.Size = new Size(193, 20);
            this.txtProxyHost.TabIndex = 3;
            // 
            // ProxyControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.chkNeedAuthentication);
            this.Controls.Add(this.txtProxyPort);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.txtProxyUserName);
            this.Controls.Add(this.txtProxyPassword);
            this.Controls.Add(this.txtProxyHost);
            this.Controls.Add(this.lblProxyPassword);
            this.Controls.Add(this.lblProxyUserName);
            this.Controls.Add(this.lblProxyHost);
            this.Controls.Add(this.rdoProxyServerType);
            this.Controls.Add(this.lblProxyServerType);
            this.Name = "ProxyControl";
            this.Size = new Size(340, 150);
            ((ISupportInitialize)(this.chkNeedAuthentication.Properties)).EndInit();
            ((ISupportInitialize)(this.txtProxyPort.Properties)).EndInit();
            ((ISupportInitialize)(this.rdoProxyServerType.Properties)).EndInit();
            ((ISupportInitialize)(this.txtProxyUserName.Properties)).EndInit();
            ((ISupportInitialize)(this.txtProxyPassword.Properties)).EndInit();
            ((ISupportInitialize)(this.txtProxyHost.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// A TextEdit subclass with nothing added, used for the host, user name and password editors.
    /// </summary>
    [ToolboxItem(true)]
    public class FtpHostTextEdit : DevExpress.XtraEditors.TextEdit
    {
        public FtpHostTextEdit()
        {
        }
    }
}
