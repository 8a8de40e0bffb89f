namespace WinApp.UpdateUtil.Controls
{
    partial class UpdateSettingControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateSettingControl));
            this.txtPort = new WinApp.Editors.Controls.PortEdit();
            this.lblPort = new DevExpress.XtraEditors.LabelControl();
            this.lblFtpType = new DevExpress.XtraEditors.LabelControl();
            this.beFolder = new WinApp.Editors.Controls.FolderBrowseButtonEdit();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.lblUserName = new DevExpress.XtraEditors.LabelControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.txtUserName = new DevExpress.XtraEditors.TextEdit();
            this.rdFolder = new DevExpress.XtraEditors.CheckEdit();
            this.rdFtp = new DevExpress.XtraEditors.CheckEdit();
            this.lkpFtpServerType = new WinApp.UpdateUtil.Controls.FtpServerTypeLookupEdit();
            this.txtFtpUrl = new WinApp.UpdateUtil.Controls.FtpHostTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdFtp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpFtpServerType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFtpUrl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtPort
            // 
            this.txtPort.EditValue = "";
            this.txtPort.Location = new System.Drawing.Point(357, 34);
            this.txtPort.Name = "txtPort";
            this.txtPort.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPort.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPort.Size = new System.Drawing.Size(34, 20);
            this.txtPort.TabIndex = 5;
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(332, 38);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(20, 13);
            this.lblPort.TabIndex = 4;
            this.lblPort.Text = "Port";
            // 
            // lblFtpType
            // 
            this.lblFtpType.Location = new System.Drawing.Point(62, 38);
            this.lblFtpType.Name = "lblFtpType";
            this.lblFtpType.Size = new System.Drawing.Size(59, 13);
            this.lblFtpType.TabIndex = 2;
            this.lblFtpType.Text = "Server Type";
            // 
            // beFolder
            // 
            this.beFolder.Location = new System.Drawing.Point(62, 115);
            this.beFolder.Name = "beFolder";
            this.beFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("beFolder.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "Browse", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("beFolder.Properties.Buttons1"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "Clear", null, null, true)});
            this.beFolder.Properties.ReadOnly = true;
            this.beFolder.Size = new System.Drawing.Size(330, 22);
            this.beFolder.TabIndex = 11;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(62, 90);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(46, 13);
            this.lblPassword.TabIndex = 8;
            this.lblPassword.Text = "Password";
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(62, 64);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(52, 13);
            this.lblUserName.TabIndex = 6;
            this.lblUserName.Text = "User Name";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(128, 87);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(262, 20);
            this.txtPassword.TabIndex = 9;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(128, 61);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(262, 20);
            this.txtUserName.TabIndex = 7;
            // 
            // rdFolder
            // 
            this.rdFolder.EditValue = 0;
            this.rdFolder.Location = new System.Drawing.Point(3, 116);
            this.rdFolder.Name = "rdFolder";
            this.rdFolder.Properties.Caption = "Folder";
            this.rdFolder.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdFolder.Properties.RadioGroupIndex = 1;
            this.rdFolder.Properties.ValueChecked = 3;
            this.rdFolder.Properties.ValueUnchecked = 0;
            this.rdFolder.Size = new System.Drawing.Size(53, 19);
            this.rdFolder.TabIndex = 10;
            this.rdFolder.TabStop = false;
            this.rdFolder.CheckedChanged += new System.EventHandler(this.rdUpdateType_CheckedChanged);
            // 
            // rdFtp
            // 
            this.rdFtp.EditValue = 2;
            this.rdFtp.Location = new System.Drawing.Point(3, 3);
            this.rdFtp.Name = "rdFtp";
            this.rdFtp.Properties.Caption = "FTP";
            this.rdFtp.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdFtp.Properties.RadioGroupIndex = 1;
            this.rdFtp.Properties.ValueChecked = 2;
            this.rdFtp.Properties.ValueUnchecked = 0;
            this.rdFtp.Size = new System.Drawing.Size(53, 19);
            this.rdFtp.TabIndex = 0;
            this.rdFtp.CheckedChanged += new System.EventHandler(this.rdUpdateType_CheckedChanged);
            // 
            // lkpFtpServerType
            // 
            this.lkpFtpServerType.Location = new System.Drawing.Point(128, 34);
            this.lkpFtpServerType.Name = "lkpFtpServerType";
            this.lkpFtpServerType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lkpFtpServerType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpFtpServerType.Properties.NullText = "";
            this.lkpFtpServerType.Size = new System.Drawing.Size(197, 20);
            this.lkpFtpServerType.TabIndex = 3;
            // 
            // txtFtpUrl
            // 
            this.txtFtpUrl.EditValue = "";
            this.txtFtpUrl.Location = new System.Drawing.Point(62, 4);
            this.txtFtpUrl.Name = "txtFtpUrl";
            this.txtFtpUrl.Size = new System.Drawing.Size(330, 20);
            this.txtFtpUrl.TabIndex = 1;
            // 
            // UpdateSettingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lkpFtpServerType);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.lblFtpType);
            this.Controls.Add(this.beFolder);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.rdFolder);
            this.Controls.Add(this.txtFtpUrl);
            this.Controls.Add(this.rdFtp);
            this.Name = "UpdateSettingControl";
            this.Size = new System.Drawing.Size(393, 140);
            ((System.ComponentModel.ISupportInitialize)(this.txtPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdFtp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpFtpServerType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFtpUrl.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private WinApp.UpdateUtil.Controls.FtpServerTypeLookupEdit lkpFtpServerType;
        private WinApp.Editors.Controls.PortEdit txtPort;
        private DevExpress.XtraEditors.LabelControl lblPort;
        private DevExpress.XtraEditors.LabelControl lblFtpType;
        private WinApp.Editors.Controls.FolderBrowseButtonEdit beFolder;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.LabelControl lblUserName;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.TextEdit txtUserName;
        private DevExpress.XtraEditors.CheckEdit rdFolder;
        private FtpHostTextEdit txtFtpUrl;
        private DevExpress.XtraEditors.CheckEdit rdFtp;
    }
}
