/*
 * Modal dialog for multimedia storage settings, hosting a MultimediaStorageControl that does the
 * real work. OK and Apply call DoSave, which forwards to the control's Save. The Test Connection
 * button runs the control's storage validation and reports the result. ShowMe opens the dialog
 * only when no MDI child form is active.
 */
namespace WinApp.GeneralModules.Modules.MultimediaManagement
{
    using GeneralModules.Controls;
    using System;
    using System.Windows.Forms;
    using WinApp.Editors;
    using WinApp.Editors.Forms;
    using WinApp.Resources;
    using WinApp.UICommon;

    public sealed class MultimediaStorageSettingDialog : OKCancelDialog
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnTestConnection;
        private MultimediaStorageControl multimediaStorageControl;

        public MultimediaStorageSettingDialog()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, which sets this button visible, so it ends up
            // hidden.
            base.OKCancelPanel.ApplyNewButtonVisible = false;
        }

        public static void ShowMe(IWin32Window owner, IBaseForm activeMdiChild)
        {
            // Any open child form blocks the dialog; the user is told to close forms first.
            if (activeMdiChild != null)
            {
                Messager.ShowOk(owner, StringResources.BEFORE_CHANGING_ANY_SETTING_PLEASE_ENSURE_ALL_FORMS_ARE_CLOSED);
                return;
            }

            MultimediaStorageSettingDialog c = new MultimediaStorageSettingDialog();
            // Set before showing, so the embedded control opens without its setting message.
            c.multimediaStorageControl.ShowSettingMessage = false;
            // The using block disposes the dialog once the modal call returns.
            using (MultimediaStorageSettingDialog a = c)
            {
                a.ShowDialog(owner);
            }
        }

        protected override OperationResult DoSave(object data = null)
        {
            return this.multimediaStorageControl.Save();
        }

        private void btnValidation_Click(object sender, EventArgs e)
        {
            try
            {
                // The true argument is passed through to the control. A null result shows nothing,
                // and exceptions are reported by their message.
                bool? a = this.multimediaStorageControl.ValidateStorage(true);
                if (a != null)
                {
                    Messager.ShowOk(this, "Test connection " + (a.Value ? "success" : "failure") + "!");
                }
            }
            catch (Exception exception)
            {
                Messager.ShowOk(this, exception.Message);
            }
        }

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
            this.btnTestConnection = new DevExpress.XtraEditors.SimpleButton();
            this.multimediaStorageControl = new MultimediaStorageControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).BeginInit();
            this.pnlOkCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.ApplyButton.Location = new System.Drawing.Point(297, 5);
            this.pnlOkCancel.ApplyButton.ToolTip = "F2";
            this.pnlOkCancel.ApplyButtonVisible = true;
            this.pnlOkCancel.ApplyNewButton.Location = new System.Drawing.Point(216, 5);
            this.pnlOkCancel.ApplyNewButtonVisible = true;
            this.pnlOkCancel.CancelButton.Location = new System.Drawing.Point(459, 5);
            this.pnlOkCancel.Controls.Add(this.btnTestConnection);
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 203);
            this.pnlOkCancel.OkButton.Location = new System.Drawing.Point(378, 5);
            this.pnlOkCancel.OkButton.ToolTip = "F3";
            this.pnlOkCancel.Size = new System.Drawing.Size(539, 33);
            this.pnlOkCancel.Controls.SetChildIndex(this.btnTestConnection, 0);
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.Location = new System.Drawing.Point(184, 5);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Size = new System.Drawing.Size(106, 23);
            this.btnTestConnection.TabIndex = 31;
            this.btnTestConnection.Text = "Test Connection";
            this.btnTestConnection.Click += new System.EventHandler(this.btnValidation_Click);
            // 
            // multimediaStorageControl
            // 
            this.multimediaStorageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multimediaStorageControl.Location = new System.Drawing.Point(0, 0);
            this.multimediaStorageControl.Name = "multimediaStorageControl";
            this.multimediaStorageControl.Size = new System.Drawing.Size(539, 203);
            this.multimediaStorageControl.TabIndex = 0;
            // 
            // MultimediaStorageSettingDialog
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(539, 236);
            this.Controls.Add(this.multimediaStorageControl);
            this.Name = "MultimediaStorageSettingDialog";
            this.Text = "Multimedia Storage Setting";
            this.Controls.SetChildIndex(this.pnlOkCancel, 0);
            this.Controls.SetChildIndex(this.multimediaStorageControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).EndInit();
            this.pnlOkCancel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
