/*
 * Registration dialog where the user picks a license type. Standard enables name and serial entry
 * and starts the shared background registration, while Trial calls WriteLocalFromRemote through
 * the registration helper. The radio group's selected index decides which controls are enabled;
 * this is applied on load and on each change. Trial data is also saved when the dialog closes with
 * Trial selected. A proxy-setting button opens a dialog whose validation posts a request through
 * the chosen proxy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlexPilotti.FTPS.Client;
using AlexPilotti.FTPS.Client.Proxy;
using AppRegistrationHelper;
using AppRegistrationHelper.Enums;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using WinApp.Editors;
using WinApp.Editors.Panels;
using WinApp.Resources;
using WinApp.UICommon;
using WinApp.UpdateUtil;



namespace WinApp.GeneralModules.Modules.RegistrationManagement
{
    public class TrialRegisterBaseDialog : BaseRegistrationDialog
    {
        private IContainer components;

        private OKCancelPanel pnlBottom;
        private GroupControl gcLicenseType;
        private LicenseTypeRadioGroup rdoLicenseType;
        private RegistrationUserControl ucRegistrationInfo;
        private SimpleButton btnProxy;

        public TrialRegisterBaseDialog()
        {
            InitializeComponent();
            CenterToScreen();
            SkinHelper.SetSkin();

            // Index 0 is Standard: the designer adds Standard then Trial, and because those items
            // exist at EndInit, the radio group's own Trial/Standard defaults are not added.
            rdoLicenseType.SelectedIndex = 0;
        }

        public TrialRegisterBaseDialog(ShowRegistrationDialogType type)
            : base(type)
        {
            InitializeComponent();
            CenterToScreen();
            SkinHelper.SetSkin();

            rdoLicenseType.SelectedIndex = 0;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Applies the enabled state for the current selection once the form loads, in addition
            // to each SelectedIndexChanged.
            OnLicenseTypeChanged();
        }

        #region 保存注册用成功的信息

        protected virtual void SaveTrialRegistrationInfo()
        {
            IRegistrationHelper rh = L.Get<IRegistrationHelper>();

            rh.WriteLocalFromRemote(DataStorePath, _proxyData);
        }
        #endregion

        #region Control event handlers

        private void rdoLicenseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnLicenseTypeChanged();
        }

        private void pnlBottom_OkClick(object sender, EventArgs e)
        {
            // Index 1 is Trial: it only saves trial data and skips the name and serial check.
            if (rdoLicenseType.SelectedIndex == 1)
            {
                SaveTrialRegistrationInfo();
                return;
            }

            if (ucRegistrationInfo.IsBlack())
            {
                Messager.ShowOk(this, StringResources.PLEASE_ENTER_REGISTERED_NAME_SERIAL_NO);
                return;
            }


            DoRegister(ucRegistrationInfo);
        }

        private void OnLicenseTypeChanged()
        {
            // The entry fields and the Register button are enabled only while Standard (index 0)
            // is selected.
            ucRegistrationInfo.Enabled = rdoLicenseType.SelectedIndex == 0;

            pnlBottom.SetOKApplyButtonEnabled(rdoLicenseType.SelectedIndex == 0);
        }

        #endregion Control event handlers

        #region 派生的虚方法

        protected override void UpdateUIStateOnRegisteredOnlineSuccess()
        {
            // BeginInvoke queues the update and returns at once, so the worker thread does not
            // wait for the UI. The license-type group is locked too, so the choice cannot change
            // after registering.
            ControlHelper.BeginInvoke(this, () =>
            {
                pnlBottom.SetOKApplyButtonEnabled(false);
                gcLicenseType.Enabled = false;
                ucRegistrationInfo.Enabled = false;
            });
        }

        protected override void UpdateUIStateOnStandardRegisteredButNetworkBroken()
        {
            // Both outcomes lock the dialog the same way.
            UpdateUIStateOnRegisteredOnlineSuccess();
        }

        private void pnlBottom_CancelClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handles the FormClosed event of the Dialog control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FormClosedEventArgs" /> instance containing the event data.</param>
        private void Dialog_FormClosed(object sender, FormClosedEventArgs e)
        {

            //为了试用标识的准确于交互，取消注册后，仍需要向注册表写入新的试用期始，如果不触发此操作，将导致此问题（初次试用时，会出现问题）
            if (rdoLicenseType.SelectedIndex == 1)
            {
                SaveTrialRegistrationInfo();
            }
        }

        protected override IButtonControl CloseButton
        {
            get { return pnlBottom.CancelButton; }
        }
        #endregion 派生的虚方法

        private void btnProxy_Click(object sender, EventArgs e)
        {
            // The validation callback is wired before the proxy dialog is shown, and the dialog is
            // disposed when it closes.
            using (var dialog = new ProxySettingDialog())
            {
                dialog.OnValidateProxy += new ProxySettingDialog.ProxyDataValidateHandler(dlg_OnValidateProxy);
                dialog.ShowDialog(this);
            }
        }

        void dlg_OnValidateProxy(ProxyData proxyData)
        {
            string response = HttpClient.PostHttps("https://registration.example/", string.Empty, proxyData);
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
            this.pnlBottom = new WinApp.Editors.Panels.OKCancelPanel();
            this.btnProxy = new DevExpress.XtraEditors.SimpleButton();
            this.gcLicenseType = new DevExpress.XtraEditors.GroupControl();
            this.rdoLicenseType = new WinApp.GeneralModules.Modules.RegistrationManagement.LicenseTypeRadioGroup();
            this.ucRegistrationInfo = new WinApp.GeneralModules.Modules.RegistrationManagement.RegistrationUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcLicenseType)).BeginInit();
            this.gcLicenseType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdoLicenseType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            // 
            // pnlBottom.ApplyButton
            // 
            this.pnlBottom.ApplyButton.Location = new System.Drawing.Point(265, 5);
            this.pnlBottom.ApplyButton.Name = "btnApply";
            this.pnlBottom.ApplyButton.Size = new System.Drawing.Size(75, 23);
            this.pnlBottom.ApplyButton.TabIndex = 10;
            // 
            // pnlBottom.ApplyNewButton
            // 
            this.pnlBottom.ApplyNewButton.Location = new System.Drawing.Point(184, 5);
            this.pnlBottom.ApplyNewButton.Name = "btnApplyNew";
            this.pnlBottom.ApplyNewButton.Size = new System.Drawing.Size(75, 23);
            this.pnlBottom.ApplyNewButton.TabIndex = 20;
            this.pnlBottom.ApplyNewButtonVisible = false;
            // 
            // pnlBottom.CancelButton
            // 
            this.pnlBottom.CancelButton.Location = new System.Drawing.Point(427, 5);
            this.pnlBottom.CancelButton.Name = "btnCancel";
            this.pnlBottom.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.pnlBottom.CancelButton.TabIndex = 30;
            this.pnlBottom.CancelButton.Text = "Close";
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 346);
            this.pnlBottom.Name = "pnlBottom";
            // 
            // pnlBottom.OkButton
            // 
            this.pnlBottom.OkButton.Location = new System.Drawing.Point(346, 5);
            this.pnlBottom.OkButton.Name = "btnOK";
            this.pnlBottom.OkButton.Size = new System.Drawing.Size(75, 23);
            this.pnlBottom.OkButton.TabIndex = 5;
            this.pnlBottom.OkButton.Text = "Register";
            this.pnlBottom.Size = new System.Drawing.Size(511, 36);
            this.pnlBottom.TabIndex = 3;
            this.pnlBottom.OkClick += new System.EventHandler(this.pnlBottom_OkClick);
            this.pnlBottom.CancelClick += new System.EventHandler(this.pnlBottom_CancelClick);
            // 
            // btnProxy
            // 
            this.btnProxy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProxy.Location = new System.Drawing.Point(263, 352);
            this.btnProxy.Name = "btnProxy";
            this.btnProxy.Size = new System.Drawing.Size(80, 23);
            this.btnProxy.TabIndex = 4;
            this.btnProxy.Text = "Proxy Setting";
            this.btnProxy.Click += new System.EventHandler(this.btnProxy_Click);
            // 
            // gcLicenseType
            // 
            this.gcLicenseType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcLicenseType.Controls.Add(this.rdoLicenseType);
            this.gcLicenseType.Location = new System.Drawing.Point(7, 4);
            this.gcLicenseType.Name = "gcLicenseType";
            this.gcLicenseType.Size = new System.Drawing.Size(497, 60);
            this.gcLicenseType.TabIndex = 1;
            this.gcLicenseType.Text = "License Type";
            // 
            // rdoLicenseType
            // 
            this.rdoLicenseType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoLicenseType.Location = new System.Drawing.Point(11, 25);
            this.rdoLicenseType.Name = "rdoLicenseType";
            this.rdoLicenseType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rdoLicenseType.Properties.Appearance.Options.UseBackColor = true;
            this.rdoLicenseType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rdoLicenseType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Standard", "Standard"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Trial", "Trial")});
            this.rdoLicenseType.Size = new System.Drawing.Size(480, 25);
            this.rdoLicenseType.TabIndex = 0;
            this.rdoLicenseType.SelectedIndexChanged += new System.EventHandler(this.rdoLicenseType_SelectedIndexChanged);
            // 
            // ucRegistrationInfo
            // 
            this.ucRegistrationInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucRegistrationInfo.Location = new System.Drawing.Point(7, 71);
            this.ucRegistrationInfo.Name = "ucRegistrationInfo";
            this.ucRegistrationInfo.Size = new System.Drawing.Size(497, 270);
            this.ucRegistrationInfo.TabIndex = 2;
            // 
            // Appearance
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(511, 382);
            this.Controls.Add(this.btnProxy);
            this.Controls.Add(this.gcLicenseType);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.ucRegistrationInfo);
            this.Name = "TrialRegisterBaseDialog";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Dialog_FormClosed);
            this.Controls.SetChildIndex(this.ucRegistrationInfo, 0);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.gcLicenseType, 0);
            this.Controls.SetChildIndex(this.btnProxy, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcLicenseType)).EndInit();
            this.gcLicenseType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rdoLicenseType.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Windows Forms Designer generated code
    }
}
