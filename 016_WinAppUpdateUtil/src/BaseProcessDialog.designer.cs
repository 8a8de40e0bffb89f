namespace WinApp.UpdateUtil
{
    using DevExpress.XtraWizard;
    using WinApp.UpdateUtil.Controls;
    
    partial class BaseProcessDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizardControl = new CustomWizardControl();
            this.pageConnecting = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.connectingControl = new Controls.ConnectingControl();
            this.pageProcessing = new DevExpress.XtraWizard.WizardPage();
            this.pageCompletion = new DevExpress.XtraWizard.CompletionWizardPage();
            this.ucUpdateResult = new Controls.ProcessResultControl();

            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.pageConnecting.SuspendLayout();
            this.pageCompletion.SuspendLayout();
            this.SuspendLayout();

            ((System.Windows.Forms.Control) (this.wizardControl)).Controls.Add((System.Windows.Forms.Control) this.pageConnecting);
            ((System.Windows.Forms.Control) (this.wizardControl)).Controls.Add((System.Windows.Forms.Control) this.pageProcessing);
            ((System.Windows.Forms.Control) (this.wizardControl)).Controls.Add((System.Windows.Forms.Control) this.pageCompletion);
            ((System.Windows.Forms.Control) (this.wizardControl)).Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control) (this.wizardControl)).Name = "wizardControl";
            this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.pageConnecting,
            this.pageProcessing,
            this.pageCompletion});
            this.wizardControl.Size = new System.Drawing.Size(477, 282);
            this.wizardControl.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            this.wizardControl.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl_SelectedPageChanged);
            this.wizardControl.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl_FinishClick);
            this.wizardControl.CustomizeCommandButtons += new DevExpress.XtraWizard.WizardCustomizeCommandButtonsEventHandler(this.wizardControl_CustomizeCommandButtons);
            // 
            // pageConnecting
            // 
            this.pageConnecting.AllowBack = false;
            this.pageConnecting.AllowCancel = false;
            this.pageConnecting.AllowNext = false;
            ((System.Windows.Forms.Control) (this.pageConnecting)).Controls.Add((System.Windows.Forms.Control) this.connectingControl);

            this.pageConnecting.IntroductionText = "";
            ((System.Windows.Forms.Control) (this.pageConnecting)).Name = "pageConnecting";
            ((System.Windows.Forms.Control) (this.pageConnecting)).Size = new System.Drawing.Size(462, 204);
            ((DevExpress.XtraWizard.BaseWizardPage)(this.pageConnecting)).Text = "Connecting to Server";
            // 
            // connectingControl
            // 
            this.connectingControl.Location = new System.Drawing.Point(39, 65);
            ((System.Windows.Forms.Control) (this.connectingControl)).Name = "connectingControl";
            ((System.Windows.Forms.Control) (this.connectingControl)).Size = new System.Drawing.Size(386, 72);
            ((System.Windows.Forms.Control) (this.connectingControl)).TabIndex = 0;
            // 
            // pageProcessing
            // 
            this.pageProcessing.DescriptionText = "";

            this.pageProcessing.AllowBack = false;
            ((System.Windows.Forms.Control) (this.pageProcessing)).Name = "pageProcessing";
            ((System.Windows.Forms.Control) (this.pageProcessing)).Size = new System.Drawing.Size(462, 204);
            ((DevExpress.XtraWizard.BaseWizardPage)(this.pageProcessing)).Text = "Downloading Files";

            ((System.Windows.Forms.Control) (this.pageCompletion)).Controls.Add((System.Windows.Forms.Control) ucUpdateResult);

            ((System.Windows.Forms.Control) (this.pageCompletion)).Name = "pageCompletion";
            ((System.Windows.Forms.Control) (this.pageCompletion)).Size = new System.Drawing.Size(462, 204);
            this.pageCompletion.Text = "Completing the download";
            // 
            // ucUpdateResult
            // 
            this.ucUpdateResult.Location = new System.Drawing.Point(4, 3);
            ((System.Windows.Forms.Control) (this.ucUpdateResult)).Name = "ucUpdateResult";
            ((System.Windows.Forms.Control) (this.ucUpdateResult)).Size = new System.Drawing.Size(458, 195);
            ((System.Windows.Forms.Control) (this.ucUpdateResult)).TabIndex = 2;

            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            ((System.Windows.Forms.ContainerControl) (this)).AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ((System.Windows.Forms.ContainerControl) (this)).AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ((System.Windows.Forms.Form) (this)).ClientSize = new System.Drawing.Size(477, 282);
            ((System.Windows.Forms.Control) (this)).Controls.Add((System.Windows.Forms.Control) this.wizardControl);
            ((System.Windows.Forms.Form) (this)).FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::WinApp.UpdateUtil.Properties.Resources.Download;
            ((System.Windows.Forms.Control) (this)).Name = "BaseProcessDialog";
            ((System.Windows.Forms.Control) (this)).Text = "ELRATIA Updater";

            ((System.Windows.Forms.Form) (this)).FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.pageConnecting.ResumeLayout(false);
            this.pageCompletion.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected CustomWizardControl wizardControl;
        protected WelcomeWizardPage pageConnecting;
        protected ConnectingControl connectingControl;
        protected WizardPage pageProcessing;
        protected CompletionWizardPage pageCompletion;
        protected ProcessResultControl ucUpdateResult;

        #endregion
    }
}
