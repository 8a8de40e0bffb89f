namespace WinApp.GeneralModules.Modules.RegistrationManagement
{
    partial class RegistrationUserControl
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
            this.pnlStandard = new WinApp.Editors.Panels.BasePanelControl();
            this.lblZipExt = new DevExpress.XtraEditors.LabelControl();
            this.txtZipExt = new DevExpress.XtraEditors.TextEdit();
            this.lblEmail = new DevExpress.XtraEditors.LabelControl();
            this.lblPhone = new DevExpress.XtraEditors.LabelControl();
            this.txtZip = new DevExpress.XtraEditors.TextEdit();
            this.txtCity = new DevExpress.XtraEditors.TextEdit();
            this.lblFax = new DevExpress.XtraEditors.LabelControl();
            this.lblZip = new DevExpress.XtraEditors.LabelControl();
            this.lblCity = new DevExpress.XtraEditors.LabelControl();
            this.lblState = new DevExpress.XtraEditors.LabelControl();
            this.lblAddress = new DevExpress.XtraEditors.LabelControl();
            this.lkpState = new DevExpress.XtraEditors.LookUpEdit();
            this.txtAddress = new DevExpress.XtraEditors.TextEdit();
            this.txtFax = new Editors.Controls.PhoneTextEdit();
            this.txtPhone = new Editors.Controls.PhoneTextEdit();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.txtContactName = new DevExpress.XtraEditors.TextEdit();
            this.lblContactName = new DevExpress.XtraEditors.LabelControl();
            this.lblTip = new DevExpress.XtraEditors.LabelControl();
            this.txtSerialNo = new DevExpress.XtraEditors.TextEdit();
            this.txtRegisterName = new DevExpress.XtraEditors.TextEdit();
            this.lblSerialNo = new DevExpress.XtraEditors.LabelControl();
            this.lblRegisterName = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStandard)).BeginInit();
            this.pnlStandard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtZipExt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContactName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerialNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegisterName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlStandard
            // 
            this.pnlStandard.Controls.Add(this.lblZipExt);
            this.pnlStandard.Controls.Add(this.txtZipExt);
            this.pnlStandard.Controls.Add(this.lblEmail);
            this.pnlStandard.Controls.Add(this.lblPhone);
            this.pnlStandard.Controls.Add(this.txtZip);
            this.pnlStandard.Controls.Add(this.txtCity);
            this.pnlStandard.Controls.Add(this.lblFax);
            this.pnlStandard.Controls.Add(this.lblZip);
            this.pnlStandard.Controls.Add(this.lblCity);
            this.pnlStandard.Controls.Add(this.lblState);
            this.pnlStandard.Controls.Add(this.lblAddress);
            this.pnlStandard.Controls.Add(this.lkpState);
            this.pnlStandard.Controls.Add(this.txtAddress);
            this.pnlStandard.Controls.Add(this.txtFax);
            this.pnlStandard.Controls.Add(this.txtPhone);
            this.pnlStandard.Controls.Add(this.txtEmail);
            this.pnlStandard.Controls.Add(this.txtContactName);
            this.pnlStandard.Controls.Add(this.lblContactName);
            this.pnlStandard.Controls.Add(this.lblTip);
            this.pnlStandard.Controls.Add(this.txtSerialNo);
            this.pnlStandard.Controls.Add(this.txtRegisterName);
            this.pnlStandard.Controls.Add(this.lblSerialNo);
            this.pnlStandard.Controls.Add(this.lblRegisterName);
            this.pnlStandard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStandard.Location = new System.Drawing.Point(0, 0);
            this.pnlStandard.Name = "pnlStandard";
            this.pnlStandard.Size = new System.Drawing.Size(425, 252);
            this.pnlStandard.TabIndex = 0;
            // 
            // lblZipExt
            // 
            this.lblZipExt.Location = new System.Drawing.Point(239, 144);
            this.lblZipExt.Name = "lblZipExt";
            this.lblZipExt.Size = new System.Drawing.Size(4, 13);
            this.lblZipExt.TabIndex = 18;
            this.lblZipExt.Text = "-";
            // 
            // txtZipExt
            // 
            this.txtZipExt.Location = new System.Drawing.Point(248, 141);
            this.txtZipExt.Name = "txtZipExt";
            this.txtZipExt.Properties.Mask.EditMask = "\\d{4}";
            this.txtZipExt.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtZipExt.Size = new System.Drawing.Size(52, 20);
            this.txtZipExt.TabIndex = 19;
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new System.Drawing.Point(13, 90);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(24, 13);
            this.lblEmail.TabIndex = 8;
            this.lblEmail.Text = "Email";
            // 
            // lblPhone
            // 
            this.lblPhone.Location = new System.Drawing.Point(245, 63);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(30, 13);
            this.lblPhone.TabIndex = 6;
            this.lblPhone.Text = "Phone";
            // 
            // txtZip
            // 
            this.txtZip.Location = new System.Drawing.Point(108, 141);
            this.txtZip.Name = "txtZip";
            this.txtZip.Properties.Mask.EditMask = "\\d{5}";
            this.txtZip.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtZip.Size = new System.Drawing.Size(126, 20);
            this.txtZip.TabIndex = 17;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(284, 114);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(135, 20);
            this.txtCity.TabIndex = 15;
            // 
            // lblFax
            // 
            this.lblFax.Location = new System.Drawing.Point(245, 90);
            this.lblFax.Name = "lblFax";
            this.lblFax.Size = new System.Drawing.Size(18, 13);
            this.lblFax.TabIndex = 10;
            this.lblFax.Text = "Fax";
            // 
            // lblZip
            // 
            this.lblZip.Location = new System.Drawing.Point(13, 144);
            this.lblZip.Name = "lblZip";
            this.lblZip.Size = new System.Drawing.Size(14, 13);
            this.lblZip.TabIndex = 16;
            this.lblZip.Text = "Zip";
            // 
            // lblCity
            // 
            this.lblCity.Location = new System.Drawing.Point(245, 117);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(19, 13);
            this.lblCity.TabIndex = 14;
            this.lblCity.Text = "City";
            // 
            // lblState
            // 
            this.lblState.Location = new System.Drawing.Point(13, 117);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(26, 13);
            this.lblState.TabIndex = 12;
            this.lblState.Text = "State";
            // 
            // lblAddress
            // 
            this.lblAddress.Location = new System.Drawing.Point(13, 171);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(39, 13);
            this.lblAddress.TabIndex = 20;
            this.lblAddress.Text = "Address";
            // 
            // lkpState
            // 
            this.lkpState.Location = new System.Drawing.Point(108, 114);
            this.lkpState.Name = "lkpState";
            this.lkpState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.lkpState.Properties.NullText = "";
            this.lkpState.Size = new System.Drawing.Size(126, 20);
            this.lkpState.TabIndex = 13;
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(108, 168);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(311, 20);
            this.txtAddress.TabIndex = 21;
            // 
            // txtFax
            // 
            this.txtFax.Location = new System.Drawing.Point(284, 87);
            this.txtFax.Name = "txtFax";
            this.txtFax.Properties.Mask.EditMask = "(999)000-0000";
            this.txtFax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
            this.txtFax.Properties.Mask.SaveLiteral = false;
            this.txtFax.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtFax.Properties.MaxLength = 10;
            this.txtFax.Size = new System.Drawing.Size(135, 20);
            this.txtFax.TabIndex = 11;
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(284, 60);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Properties.Mask.EditMask = "(999)000-0000";
            this.txtPhone.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
            this.txtPhone.Properties.Mask.SaveLiteral = false;
            this.txtPhone.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPhone.Properties.MaxLength = 10;
            this.txtPhone.Size = new System.Drawing.Size(135, 20);
            this.txtPhone.TabIndex = 7;
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(108, 87);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Properties.Mask.EditMask = "[a-zA-Z0-9._-]+@[a-zA-Z0-9.-]+\\.[a-zA-Z]{2,4}";
            this.txtEmail.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtEmail.Size = new System.Drawing.Size(126, 20);
            this.txtEmail.TabIndex = 9;
            // 
            // txtContactName
            // 
            this.txtContactName.Location = new System.Drawing.Point(108, 60);
            this.txtContactName.Name = "txtContactName";
            this.txtContactName.Size = new System.Drawing.Size(126, 20);
            this.txtContactName.TabIndex = 5;
            // 
            // lblContactName
            // 
            this.lblContactName.Location = new System.Drawing.Point(13, 63);
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.Size = new System.Drawing.Size(68, 13);
            this.lblContactName.TabIndex = 4;
            this.lblContactName.Text = "Contact Name";
            // 
            // lblTip
            // 
            this.lblTip.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblTip.Location = new System.Drawing.Point(10, 195);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(402, 49);
            this.lblTip.TabIndex = 22;
            this.lblTip.Text = "This is tip";
            // 
            // txtSerialNo
            // 
            this.txtSerialNo.Location = new System.Drawing.Point(108, 33);
            this.txtSerialNo.Name = "txtSerialNo";
            this.txtSerialNo.Size = new System.Drawing.Size(311, 20);
            this.txtSerialNo.TabIndex = 3;
            // 
            // txtRegisterName
            // 
            this.txtRegisterName.Location = new System.Drawing.Point(108, 6);
            this.txtRegisterName.Name = "txtRegisterName";
            this.txtRegisterName.Size = new System.Drawing.Size(311, 20);
            this.txtRegisterName.TabIndex = 1;
            // 
            // lblSerialNo
            // 
            this.lblSerialNo.Location = new System.Drawing.Point(13, 36);
            this.lblSerialNo.Name = "lblSerialNo";
            this.lblSerialNo.Size = new System.Drawing.Size(37, 13);
            this.lblSerialNo.TabIndex = 2;
            this.lblSerialNo.Text = "Serial #";
            // 
            // lblRegisterName
            // 
            this.lblRegisterName.Location = new System.Drawing.Point(13, 9);
            this.lblRegisterName.Name = "lblRegisterName";
            this.lblRegisterName.Size = new System.Drawing.Size(82, 13);
            this.lblRegisterName.TabIndex = 0;
            this.lblRegisterName.Text = "Registered Name";
            // 
            // RegistrationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlStandard);
            this.Name = "RegistrationUserControl";
            this.Size = new System.Drawing.Size(425, 252);
            ((System.ComponentModel.ISupportInitialize)(this.pnlStandard)).EndInit();
            this.pnlStandard.ResumeLayout(false);
            this.pnlStandard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtZipExt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContactName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerialNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegisterName.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private WinApp.Editors.Panels.BasePanelControl pnlStandard;
        private DevExpress.XtraEditors.LabelControl lblTip;
        private DevExpress.XtraEditors.TextEdit txtSerialNo;
        private DevExpress.XtraEditors.TextEdit txtRegisterName;
        private DevExpress.XtraEditors.LabelControl lblSerialNo;
        private DevExpress.XtraEditors.LabelControl lblRegisterName;
        private DevExpress.XtraEditors.TextEdit txtAddress;
        private Editors.Controls.PhoneTextEdit txtFax;
        private Editors.Controls.PhoneTextEdit txtPhone;
        private DevExpress.XtraEditors.TextEdit txtEmail;
        private DevExpress.XtraEditors.TextEdit txtContactName;
        private DevExpress.XtraEditors.LabelControl lblContactName;
        private DevExpress.XtraEditors.LabelControl lblFax;
        private DevExpress.XtraEditors.LabelControl lblZip;
        private DevExpress.XtraEditors.LabelControl lblCity;
        private DevExpress.XtraEditors.LabelControl lblState;
        private DevExpress.XtraEditors.LabelControl lblAddress;
        private DevExpress.XtraEditors.LookUpEdit lkpState;
        private DevExpress.XtraEditors.TextEdit txtZip;
        private DevExpress.XtraEditors.TextEdit txtCity;
        private DevExpress.XtraEditors.LabelControl lblEmail;
        private DevExpress.XtraEditors.LabelControl lblPhone;
        private DevExpress.XtraEditors.LabelControl lblZipExt;
        private DevExpress.XtraEditors.TextEdit txtZipExt;
    }
}
