namespace WinApp.GeneralModules.Modules
{
    partial class BaseAboutDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseAboutDialog));
            this.gcVersion = new DevExpress.XtraEditors.GroupControl();
            this.lblIEVersionNumber = new DevExpress.XtraEditors.LabelControl();
            this.lblIEVersion = new DevExpress.XtraEditors.LabelControl();
            this.chkIsServer = new DevExpress.XtraEditors.CheckEdit();
            this.lblDBVersion = new DevExpress.XtraEditors.LabelControl();
            this.lblDBVersionNumber = new DevExpress.XtraEditors.LabelControl();
            this.lblAppVersion = new DevExpress.XtraEditors.LabelControl();
            this.lblVersionNumber = new DevExpress.XtraEditors.LabelControl();
            this.pnlConnecting = new WinApp.Editors.Controls.CenterProgressPanel();
            this.gcLicense = new DevExpress.XtraEditors.GroupControl();
            this.lblDeactivate = new System.Windows.Forms.LinkLabel();
            this.lblChange = new System.Windows.Forms.LinkLabel();
            this.lblSerialNoValue = new DevExpress.XtraEditors.LabelControl();
            this.lblSerialNo = new DevExpress.XtraEditors.LabelControl();
            this.lblTip = new DevExpress.XtraEditors.LabelControl();
            this.lblTrialDaysLeftValue = new DevExpress.XtraEditors.LabelControl();
            this.lblTrialDaysLeft = new DevExpress.XtraEditors.LabelControl();
            this.lblLicenseTypeValue = new DevExpress.XtraEditors.LabelControl();
            this.lblLicenseType = new DevExpress.XtraEditors.LabelControl();
            this.lblUserNameValue = new DevExpress.XtraEditors.LabelControl();
            this.lblUserName = new DevExpress.XtraEditors.LabelControl();
            this.lblProduct = new DevExpress.XtraEditors.LabelControl();
            this.lblCopyrightNotice = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlClose.Panel)).BeginInit();
            this.pnlClose.Panel.SuspendLayout();
            this.pnlClose.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcVersion)).BeginInit();
            this.gcVersion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcLicense)).BeginInit();
            this.gcLicense.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlClose
            // 
            this.pnlClose.Appearance.Options.UseFont = true;
            this.pnlClose.CloseButton.Location = new System.Drawing.Point(382, 5);
            this.pnlClose.CloseButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pnlClose.Location = new System.Drawing.Point(0, 338);
            this.pnlClose.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.pnlClose.Panel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pnlClose.Panel.Size = new System.Drawing.Size(462, 33);
            this.pnlClose.Size = new System.Drawing.Size(462, 33);
            // 
            // gcVersion
            // 
            this.gcVersion.Controls.Add(this.lblIEVersionNumber);
            this.gcVersion.Controls.Add(this.lblIEVersion);
            this.gcVersion.Controls.Add(this.chkIsServer);
            this.gcVersion.Controls.Add(this.lblDBVersion);
            this.gcVersion.Controls.Add(this.lblDBVersionNumber);
            this.gcVersion.Controls.Add(this.lblAppVersion);
            this.gcVersion.Controls.Add(this.lblVersionNumber);
            this.gcVersion.Controls.Add(this.pnlConnecting);
            this.gcVersion.Location = new System.Drawing.Point(5, 45);
            this.gcVersion.Name = "gcVersion";
            this.gcVersion.Size = new System.Drawing.Size(450, 86);
            this.gcVersion.TabIndex = 0;
            this.gcVersion.Text = "Version Info";
            // 
            // lblIEVersionNumber
            // 
            this.lblIEVersionNumber.Location = new System.Drawing.Point(352, 25);
            this.lblIEVersionNumber.Name = "lblIEVersionNumber";
            this.lblIEVersionNumber.Size = new System.Drawing.Size(36, 13);
            this.lblIEVersionNumber.TabIndex = 10;
            this.lblIEVersionNumber.Text = "1.0.0.0";
            // 
            // lblIEVersion
            // 
            this.lblIEVersion.Location = new System.Drawing.Point(293, 25);
            this.lblIEVersion.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblIEVersion.Name = "lblIEVersion";
            this.lblIEVersion.Size = new System.Drawing.Size(52, 13);
            this.lblIEVersion.TabIndex = 9;
            this.lblIEVersion.Text = "IE Version:";
            // 
            // chkIsServer
            // 
            this.chkIsServer.Enabled = false;
            this.chkIsServer.Location = new System.Drawing.Point(12, 63);
            this.chkIsServer.Name = "chkIsServer";
            this.chkIsServer.Properties.Caption = "Is Server";
            this.chkIsServer.Properties.ReadOnly = true;
            this.chkIsServer.Size = new System.Drawing.Size(75, 19);
            this.chkIsServer.TabIndex = 8;
            this.chkIsServer.Visible = false;
            // 
            // lblDBVersion
            // 
            this.lblDBVersion.Location = new System.Drawing.Point(14, 44);
            this.lblDBVersion.Name = "lblDBVersion";
            this.lblDBVersion.Size = new System.Drawing.Size(84, 13);
            this.lblDBVersion.TabIndex = 6;
            this.lblDBVersion.Text = "Database Version";
            // 
            // lblDBVersionNumber
            // 
            this.lblDBVersionNumber.Location = new System.Drawing.Point(113, 44);
            this.lblDBVersionNumber.Name = "lblDBVersionNumber";
            this.lblDBVersionNumber.Size = new System.Drawing.Size(36, 13);
            this.lblDBVersionNumber.TabIndex = 7;
            this.lblDBVersionNumber.Text = "1.0.0.0";
            // 
            // lblAppVersion
            // 
            this.lblAppVersion.Location = new System.Drawing.Point(14, 25);
            this.lblAppVersion.Name = "lblAppVersion";
            this.lblAppVersion.Size = new System.Drawing.Size(57, 13);
            this.lblAppVersion.TabIndex = 4;
            this.lblAppVersion.Text = "App Version";
            // 
            // lblVersionNumber
            // 
            this.lblVersionNumber.Location = new System.Drawing.Point(113, 25);
            this.lblVersionNumber.Name = "lblVersionNumber";
            this.lblVersionNumber.Size = new System.Drawing.Size(36, 13);
            this.lblVersionNumber.TabIndex = 5;
            this.lblVersionNumber.Text = "1.0.0.0";
            // 
            // pnlConnecting
            // 
            this.pnlConnecting.Description = "Connecting...";
            this.pnlConnecting.Location = new System.Drawing.Point(88, -9);
            this.pnlConnecting.Name = "pnlConnecting";
            this.pnlConnecting.Size = new System.Drawing.Size(200, 66);
            this.pnlConnecting.TabIndex = 8;
            // 
            // gcLicense
            // 
            this.gcLicense.Controls.Add(this.lblDeactivate);
            this.gcLicense.Controls.Add(this.lblChange);
            this.gcLicense.Controls.Add(this.lblSerialNoValue);
            this.gcLicense.Controls.Add(this.lblSerialNo);
            this.gcLicense.Controls.Add(this.lblTip);
            this.gcLicense.Controls.Add(this.lblTrialDaysLeftValue);
            this.gcLicense.Controls.Add(this.lblTrialDaysLeft);
            this.gcLicense.Controls.Add(this.lblLicenseTypeValue);
            this.gcLicense.Controls.Add(this.lblLicenseType);
            this.gcLicense.Controls.Add(this.lblUserNameValue);
            this.gcLicense.Controls.Add(this.lblUserName);
            this.gcLicense.Location = new System.Drawing.Point(5, 137);
            this.gcLicense.Name = "gcLicense";
            this.gcLicense.Size = new System.Drawing.Size(450, 173);
            this.gcLicense.TabIndex = 1;
            this.gcLicense.Text = "License Info";
            // 
            // lblDeactivate
            // 
            this.lblDeactivate.AutoSize = true;
            this.lblDeactivate.Location = new System.Drawing.Point(288, 28);
            this.lblDeactivate.Name = "lblDeactivate";
            this.lblDeactivate.Size = new System.Drawing.Size(59, 13);
            this.lblDeactivate.TabIndex = 12;
            this.lblDeactivate.TabStop = true;
            this.lblDeactivate.Text = "Deactivate";
            this.lblDeactivate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblDeactivate_LinkClicked);
            // 
            // lblChange
            // 
            this.lblChange.AutoSize = true;
            this.lblChange.Location = new System.Drawing.Point(240, 28);
            this.lblChange.Name = "lblChange";
            this.lblChange.Size = new System.Drawing.Size(44, 13);
            this.lblChange.TabIndex = 11;
            this.lblChange.TabStop = true;
            this.lblChange.Text = "Change";
            this.lblChange.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblChange_LinkClicked);
            // 
            // lblSerialNoValue
            // 
            this.lblSerialNoValue.Location = new System.Drawing.Point(113, 68);
            this.lblSerialNoValue.Name = "lblSerialNoValue";
            this.lblSerialNoValue.Size = new System.Drawing.Size(37, 13);
            this.lblSerialNoValue.TabIndex = 10;
            this.lblSerialNoValue.Text = "Serial #";
            // 
            // lblSerialNo
            // 
            this.lblSerialNo.Location = new System.Drawing.Point(14, 68);
            this.lblSerialNo.Name = "lblSerialNo";
            this.lblSerialNo.Size = new System.Drawing.Size(41, 13);
            this.lblSerialNo.TabIndex = 9;
            this.lblSerialNo.Text = "Serial #:";
            // 
            // lblTip
            // 
            this.lblTip.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblTip.Location = new System.Drawing.Point(13, 125);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(430, 41);
            this.lblTip.TabIndex = 7;
            this.lblTip.Text = "Tip";
            // 
            // lblTrialDaysLeftValue
            // 
            this.lblTrialDaysLeftValue.Location = new System.Drawing.Point(113, 89);
            this.lblTrialDaysLeftValue.Name = "lblTrialDaysLeftValue";
            this.lblTrialDaysLeftValue.Size = new System.Drawing.Size(69, 13);
            this.lblTrialDaysLeftValue.TabIndex = 6;
            this.lblTrialDaysLeftValue.Text = "Trial Days Left";
            // 
            // lblTrialDaysLeft
            // 
            this.lblTrialDaysLeft.Location = new System.Drawing.Point(14, 89);
            this.lblTrialDaysLeft.Name = "lblTrialDaysLeft";
            this.lblTrialDaysLeft.Size = new System.Drawing.Size(73, 13);
            this.lblTrialDaysLeft.TabIndex = 5;
            this.lblTrialDaysLeft.Text = "Trial Days Left:";
            // 
            // lblLicenseTypeValue
            // 
            this.lblLicenseTypeValue.Location = new System.Drawing.Point(113, 47);
            this.lblLicenseTypeValue.Name = "lblLicenseTypeValue";
            this.lblLicenseTypeValue.Size = new System.Drawing.Size(59, 13);
            this.lblLicenseTypeValue.TabIndex = 3;
            this.lblLicenseTypeValue.Text = "LicenseType";
            // 
            // lblLicenseType
            // 
            this.lblLicenseType.Location = new System.Drawing.Point(14, 47);
            this.lblLicenseType.Name = "lblLicenseType";
            this.lblLicenseType.Size = new System.Drawing.Size(66, 13);
            this.lblLicenseType.TabIndex = 2;
            this.lblLicenseType.Text = "License Type:";
            // 
            // lblUserNameValue
            // 
            this.lblUserNameValue.Location = new System.Drawing.Point(113, 28);
            this.lblUserNameValue.Name = "lblUserNameValue";
            this.lblUserNameValue.Size = new System.Drawing.Size(49, 13);
            this.lblUserNameValue.TabIndex = 1;
            this.lblUserNameValue.Text = "UserName";
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(14, 28);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(60, 13);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "Licensed To:";
            // 
            // lblProduct
            // 
            this.lblProduct.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
            this.lblProduct.Appearance.Options.UseFont = true;
            this.lblProduct.Location = new System.Drawing.Point(12, 12);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(113, 23);
            this.lblProduct.TabIndex = 2;
            this.lblProduct.Text = "ProductName";
            // 
            // lblCopyrightNotice
            // 
            this.lblCopyrightNotice.Location = new System.Drawing.Point(208, 316);
            this.lblCopyrightNotice.Name = "lblCopyrightNotice";
            this.lblCopyrightNotice.Size = new System.Drawing.Size(209, 13);
            this.lblCopyrightNotice.TabIndex = 10;
            this.lblCopyrightNotice.Text = " © 2015 Northwind Medical Software LLC";
            // 
            // BaseAboutDialog
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(462, 371);
            this.Controls.Add(this.lblCopyrightNotice);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.gcLicense);
            this.Controls.Add(this.gcVersion);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(7, 7, 7, 7);
            this.Name = "BaseAboutDialog";
            this.Text = "About BelneTor";
            this.Controls.SetChildIndex(this.pnlClose, 0);
            this.Controls.SetChildIndex(this.gcVersion, 0);
            this.Controls.SetChildIndex(this.gcLicense, 0);
            this.Controls.SetChildIndex(this.lblProduct, 0);
            this.Controls.SetChildIndex(this.lblCopyrightNotice, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlClose.Panel)).EndInit();
            this.pnlClose.Panel.ResumeLayout(false);
            this.pnlClose.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcVersion)).EndInit();
            this.gcVersion.ResumeLayout(false);
            this.gcVersion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcLicense)).EndInit();
            this.gcLicense.ResumeLayout(false);
            this.gcLicense.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl gcVersion;
        private DevExpress.XtraEditors.LabelControl lblDBVersion;
        private DevExpress.XtraEditors.LabelControl lblDBVersionNumber;
        private DevExpress.XtraEditors.LabelControl lblAppVersion;
        private DevExpress.XtraEditors.LabelControl lblVersionNumber;
        private DevExpress.XtraEditors.CheckEdit chkIsServer;
        private DevExpress.XtraEditors.GroupControl gcLicense;
        private DevExpress.XtraEditors.LabelControl lblTrialDaysLeftValue;
        private DevExpress.XtraEditors.LabelControl lblTrialDaysLeft;
        private DevExpress.XtraEditors.LabelControl lblLicenseTypeValue;
        private DevExpress.XtraEditors.LabelControl lblLicenseType;
        private DevExpress.XtraEditors.LabelControl lblUserNameValue;
        private DevExpress.XtraEditors.LabelControl lblUserName;
        private DevExpress.XtraEditors.LabelControl lblTip;
        private WinApp.Editors.Controls.CenterProgressPanel pnlConnecting;
        private DevExpress.XtraEditors.LabelControl lblProduct;
        private DevExpress.XtraEditors.LabelControl lblSerialNoValue;
        private DevExpress.XtraEditors.LabelControl lblSerialNo;
        private System.Windows.Forms.LinkLabel lblChange;
        private System.Windows.Forms.LinkLabel lblDeactivate;
        private DevExpress.XtraEditors.LabelControl lblCopyrightNotice;
        private DevExpress.XtraEditors.LabelControl lblIEVersionNumber;
        private DevExpress.XtraEditors.LabelControl lblIEVersion;
    }
}
