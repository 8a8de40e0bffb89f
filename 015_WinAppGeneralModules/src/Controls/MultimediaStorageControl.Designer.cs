namespace WinApp.GeneralModules.Controls
{
    partial class MultimediaStorageControl
    {
        private DevExpress.XtraEditors.GroupControl gcMain;
        private WinApp.Editors.Controls.FolderBrowseButtonEdit beServerFolder;
        private DevExpress.XtraEditors.CheckEdit rdLocal;
        private DevExpress.XtraEditors.CheckEdit rdDatabase;
        private DevExpress.XtraEditors.CheckEdit rdSharedServer;
        private DevExpress.XtraEditors.TextEdit txtServerUserName;
        private DevExpress.XtraEditors.LabelControl lblServerPassword;
        private DevExpress.XtraEditors.TextEdit txtServerPassword;
        private DevExpress.XtraEditors.LabelControl lblServerUserName;
        private DevExpress.XtraEditors.LabelControl lblDomain;
        private DevExpress.XtraEditors.TextEdit txtDomain;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultimediaStorageControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.gcMain = new DevExpress.XtraEditors.GroupControl();
            this.lblDomain = new DevExpress.XtraEditors.LabelControl();
            this.txtDomain = new DevExpress.XtraEditors.TextEdit();
            this.lblServerPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtServerPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblServerUserName = new DevExpress.XtraEditors.LabelControl();
            this.txtServerUserName = new DevExpress.XtraEditors.TextEdit();
            this.beServerFolder = new WinApp.Editors.Controls.FolderBrowseButtonEdit();
            this.rdLocal = new DevExpress.XtraEditors.CheckEdit();
            this.rdDatabase = new DevExpress.XtraEditors.CheckEdit();
            this.rdSharedServer = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gcMain)).BeginInit();
            this.gcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beServerFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdLocal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdDatabase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdSharedServer.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gcMain
            // 
            this.gcMain.Controls.Add(this.lblDomain);
            this.gcMain.Controls.Add(this.txtDomain);
            this.gcMain.Controls.Add(this.lblServerPassword);
            this.gcMain.Controls.Add(this.txtServerPassword);
            this.gcMain.Controls.Add(this.lblServerUserName);
            this.gcMain.Controls.Add(this.txtServerUserName);
            this.gcMain.Controls.Add(this.beServerFolder);
            this.gcMain.Controls.Add(this.rdLocal);
            this.gcMain.Controls.Add(this.rdDatabase);
            this.gcMain.Controls.Add(this.rdSharedServer);
            this.gcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcMain.Location = new System.Drawing.Point(0, 0);
            this.gcMain.Name = "gcMain";
            this.gcMain.Size = new System.Drawing.Size(589, 194);
            this.gcMain.TabIndex = 0;
            this.gcMain.Text = "Multimedia Storage";
            // 
            // lblDomain
            // 
            this.lblDomain.Location = new System.Drawing.Point(40, 58);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new System.Drawing.Size(40, 14);
            this.lblDomain.TabIndex = 9;
            this.lblDomain.Text = "Domain";
            // 
            // txtDomain
            // 
            this.txtDomain.Location = new System.Drawing.Point(114, 55);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(381, 20);
            this.txtDomain.TabIndex = 8;
            // 
            // lblServerPassword
            // 
            this.lblServerPassword.Location = new System.Drawing.Point(40, 108);
            this.lblServerPassword.Name = "lblServerPassword";
            this.lblServerPassword.Size = new System.Drawing.Size(51, 14);
            this.lblServerPassword.TabIndex = 7;
            this.lblServerPassword.Text = "Password";
            // 
            // txtServerPassword
            // 
            this.txtServerPassword.Location = new System.Drawing.Point(114, 105);
            this.txtServerPassword.Name = "txtServerPassword";
            this.txtServerPassword.Properties.PasswordChar = '*';
            this.txtServerPassword.Size = new System.Drawing.Size(381, 20);
            this.txtServerPassword.TabIndex = 6;
            // 
            // lblServerUserName
            // 
            this.lblServerUserName.Location = new System.Drawing.Point(40, 83);
            this.lblServerUserName.Name = "lblServerUserName";
            this.lblServerUserName.Size = new System.Drawing.Size(24, 14);
            this.lblServerUserName.TabIndex = 5;
            this.lblServerUserName.Text = "User";
            // 
            // txtServerUserName
            // 
            this.txtServerUserName.Location = new System.Drawing.Point(114, 80);
            this.txtServerUserName.Name = "txtServerUserName";
            this.txtServerUserName.Size = new System.Drawing.Size(381, 20);
            this.txtServerUserName.TabIndex = 4;
            // 
            // beServerFolder
            // 
            this.beServerFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.beServerFolder.Location = new System.Drawing.Point(114, 29);
            this.beServerFolder.Name = "beServerFolder";
            this.beServerFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("beServerFolder.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Browse", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("beServerFolder.Properties.Buttons1"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "Clear", null, null, true)});
            this.beServerFolder.Size = new System.Drawing.Size(468, 22);
            this.beServerFolder.TabIndex = 1;
            // 
            // rdLocal
            // 
            this.rdLocal.Location = new System.Drawing.Point(12, 160);
            this.rdLocal.Name = "rdLocal";
            this.rdLocal.Properties.Caption = "Local Computer";
            this.rdLocal.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdLocal.Properties.RadioGroupIndex = 0;
            this.rdLocal.Size = new System.Drawing.Size(107, 19);
            this.rdLocal.TabIndex = 3;
            this.rdLocal.TabStop = false;
            this.rdLocal.CheckedChanged += new System.EventHandler(this.rdStorageType_CheckedChanged);
            // 
            // rdDatabase
            // 
            this.rdDatabase.Location = new System.Drawing.Point(12, 136);
            this.rdDatabase.Name = "rdDatabase";
            this.rdDatabase.Properties.Caption = "Database";
            this.rdDatabase.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdDatabase.Properties.RadioGroupIndex = 0;
            this.rdDatabase.Size = new System.Drawing.Size(75, 19);
            this.rdDatabase.TabIndex = 2;
            this.rdDatabase.TabStop = false;
            this.rdDatabase.CheckedChanged += new System.EventHandler(this.rdStorageType_CheckedChanged);
            // 
            // rdSharedServer
            // 
            this.rdSharedServer.Location = new System.Drawing.Point(12, 30);
            this.rdSharedServer.Name = "rdSharedServer";
            this.rdSharedServer.Properties.Caption = "Shared Server";
            this.rdSharedServer.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdSharedServer.Properties.RadioGroupIndex = 0;
            this.rdSharedServer.Size = new System.Drawing.Size(98, 19);
            this.rdSharedServer.TabIndex = 0;
            this.rdSharedServer.TabStop = false;
            this.rdSharedServer.CheckedChanged += new System.EventHandler(this.rdStorageType_CheckedChanged);
            // 
            // MultimediaStorageControl
            // 
            this.Controls.Add(this.gcMain);
            this.Name = "MultimediaStorageControl";
            this.Size = new System.Drawing.Size(589, 194);
            ((System.ComponentModel.ISupportInitialize)(this.gcMain)).EndInit();
            this.gcMain.ResumeLayout(false);
            this.gcMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beServerFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdLocal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdDatabase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdSharedServer.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
