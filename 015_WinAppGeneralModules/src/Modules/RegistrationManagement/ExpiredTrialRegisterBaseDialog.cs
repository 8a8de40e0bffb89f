/*
 * Registration dialog for an expired trial or license. The user enters a name and serial, and the
 * Register button hands them to the background registration in BaseRegistrationDialog. The
 * constructor picks the title from the dialog type and optionally applies skins. Whether the
 * server accepts the key or the offline check succeeds, the same UI update runs: it disables the
 * Register button and the input, and calls ChangeRegisterButtonVisibility on the form supplied by
 * overriding RegistrationForm.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AppRegistrationHelper;
using AppRegistrationHelper.Enums;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.XtraEditors;
using WinApp.Editors;
using WinApp.Editors.Forms;
using WinApp.Editors.Panels;
using WinApp.Resources;
using WinApp.UICommon;



namespace WinApp.GeneralModules.Modules.RegistrationManagement
{
    public class ExpiredTrialRegisterBaseDialog : BaseRegistrationDialog
    {
        private IContainer components;
        private LabelControl lblTitle;
        private OKCancelPanel pnlOKCancel;
        private RegistrationUserControl ucRegistrationInfo;

        public ExpiredTrialRegisterBaseDialog()
        {
            InitializeComponent();

            BonusSkins.Register();
            SkinManager.EnableFormSkins();
            SkinHelper.SetSkin();

            // The parameterless path always loads skins and starts with Register disabled.
            pnlOKCancel.SetOKApplyButtonEnabled(false);
        }

        public ExpiredTrialRegisterBaseDialog(ShowRegistrationDialogType showRegistrationDialogType, bool loadSkin)
            : base(showRegistrationDialogType)
        {
            InitializeComponent();

            if (loadSkin)
            {
                BonusSkins.Register();
                SkinManager.EnableFormSkins();
                SkinHelper.SetSkin();
            }

            // Types other than these three keep the designer's default title text.
            if (showRegistrationDialogType == ShowRegistrationDialogType.StandardRegistration)
                lblTitle.Text = StringResources.PLEASE_ENTER_REGISTERED_NAME_SERIAL_NO;
            else if (showRegistrationDialogType == ShowRegistrationDialogType.TrialExpired)
                lblTitle.Text = "The trial period has expired.";
            else if (showRegistrationDialogType == ShowRegistrationDialogType.StrictRegistration)
                lblTitle.Text = "The license has expired.";
        }

        protected override void UpdateUIStateOnRegisteredOnlineSuccess()
        {
            UpdateUIStateOnStandardRegisteredButNetworkBroken();
        }

        protected override void UpdateUIStateOnStandardRegisteredButNetworkBroken()
        {
            // This is called from the registration worker thread, so the control changes go
            // through ControlHelper.Invoke on this form.
            ControlHelper.Invoke(this, () =>
            {
                RegistrationForm.ChangeRegisterButtonVisibility();
                pnlOKCancel.SetOKApplyButtonEnabled(false);
                ucRegistrationInfo.Enabled = false;
            });
        }

        #region Component events

        private void pnlOKCancel_OkClick(object sender, EventArgs e)
        {
            // When IsBlack() returns true, a prompt asks for name and serial and no registration
            // is started.
            if (ucRegistrationInfo.IsBlack())
            {
                Messager.ShowOk(this, StringResources.PLEASE_ENTER_REGISTERED_NAME_SERIAL_NO);
                return;
            }

            DoRegister(ucRegistrationInfo);
        }

        private void pnlOKCancel_CancelClick(object sender, EventArgs e)
        {
            HandleCancelClick();
        }
        #endregion

        /// <summary>
        /// Returns null here; the UI update after registration calls into it, so subclasses must
        /// override it for that step to complete.
        /// </summary>
        protected virtual IRegistrationForm RegistrationForm
        {
            get { return null; }
        }

        #region Components

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.pnlOKCancel = new WinApp.Editors.Panels.OKCancelPanel();
            this.ucRegistrationInfo = new WinApp.GeneralModules.Modules.RegistrationManagement.RegistrationUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOKCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(15, 13);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(464, 14);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "The trial period has expired, Please enter the user name, Serial No and VAR.";
            // 
            // pnlOKCancel
            // 
            this.pnlOKCancel.ApplyButtonVisible = false;
            this.pnlOKCancel.ApplyNewButtonVisible = false;
            this.pnlOKCancel.CancelButton.Text = "Close";
            this.pnlOKCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOKCancel.Location = new System.Drawing.Point(0, 316);
            this.pnlOKCancel.Name = "pnlOKCancel";
            this.pnlOKCancel.OkButton.Text = "Register";
            this.pnlOKCancel.Size = new System.Drawing.Size(521, 36);
            this.pnlOKCancel.TabIndex = 2;
            this.pnlOKCancel.OkClick += new System.EventHandler(this.pnlOKCancel_OkClick);
            this.pnlOKCancel.CancelClick += new System.EventHandler(this.pnlOKCancel_CancelClick);
            // 
            // ucRegistrationInfo
            // 
            this.ucRegistrationInfo.Location = new System.Drawing.Point(12, 42);
            this.ucRegistrationInfo.Name = "ucRegistrationInfo";
            this.ucRegistrationInfo.Size = new System.Drawing.Size(499, 270);
            this.ucRegistrationInfo.TabIndex = 1;
            // 
            // Appearance
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(521, 352);
            this.Controls.Add(this.ucRegistrationInfo);
            this.Controls.Add(this.pnlOKCancel);
            this.Controls.Add(this.lblTitle);
            this.Name = "BaseProductRegistrationDialog";
            this.ShowInTaskbar = true;
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.pnlOKCancel, 0);
            this.Controls.SetChildIndex(this.ucRegistrationInfo, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOKCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows Forms Designer generated code
    }
}
