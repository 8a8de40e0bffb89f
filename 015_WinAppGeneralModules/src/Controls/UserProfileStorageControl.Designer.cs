namespace WinApp.GeneralModules.Controls
{
    partial class UserProfileStorageControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserProfileStorageControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.gcMain = new DevExpress.XtraEditors.GroupControl();
            this.beSharedServerFolder = new WinApp.Editors.Controls.FolderBrowseButtonEdit();
            this.rdLocal = new DevExpress.XtraEditors.CheckEdit();
            this.rdSharedServer = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gcMain)).BeginInit();
            this.gcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beSharedServerFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdLocal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdSharedServer.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gcMain
            // 
            this.gcMain.Controls.Add(this.beSharedServerFolder);
            this.gcMain.Controls.Add(this.rdLocal);
            this.gcMain.Controls.Add(this.rdSharedServer);
            this.gcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcMain.Location = new System.Drawing.Point(0, 0);
            this.gcMain.Name = "gcMain";
            this.gcMain.Size = new System.Drawing.Size(694, 84);
            this.gcMain.TabIndex = 0;
            this.gcMain.Text = "User Profile Storage";
            // 
            // beSharedServerFolder
            // 
            this.beSharedServerFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.beSharedServerFolder.Location = new System.Drawing.Point(116, 29);
            this.beSharedServerFolder.Name = "beSharedServerFolder";
            this.beSharedServerFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("beSharedServerFolder.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Browse", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("beSharedServerFolder.Properties.Buttons1"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "Clear", null, null, true)});
            this.beSharedServerFolder.Size = new System.Drawing.Size(573, 22);
            this.beSharedServerFolder.TabIndex = 1;
            // 
            // rdLocal
            // 
            this.rdLocal.Location = new System.Drawing.Point(12, 57);
            this.rdLocal.Name = "rdLocal";
            this.rdLocal.Properties.Caption = "Local Computer";
            this.rdLocal.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdLocal.Properties.RadioGroupIndex = 0;
            this.rdLocal.Size = new System.Drawing.Size(107, 19);
            this.rdLocal.TabIndex = 2;
            this.rdLocal.TabStop = false;
            this.rdLocal.CheckedChanged += new System.EventHandler(this.rdStorageType_CheckedChanged);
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
            // UserProfileStorageControl
            // 
            this.Controls.Add(this.gcMain);
            this.Name = "UserProfileStorageControl";
            this.Size = new System.Drawing.Size(694, 84);
            ((System.ComponentModel.ISupportInitialize)(this.gcMain)).EndInit();
            this.gcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.beSharedServerFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdLocal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdSharedServer.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl gcMain;
        private WinApp.Editors.Controls.FolderBrowseButtonEdit beSharedServerFolder;
        private DevExpress.XtraEditors.CheckEdit rdLocal;
        private DevExpress.XtraEditors.CheckEdit rdSharedServer;
    }
}
