/*
 * Runs a dialog whose bottom panel of OK, Cancel, Apply and Apply New buttons feeds clicks into
 * the Save method inherited from BaseDialog. OK and both Apply buttons call Save(null). OK closes
 * the dialog on Success or NoAction, Apply leaves it open, and Apply New also runs an overridable
 * hook when the save succeeds. When the form is shown, the F2/F3 tooltips are set and the
 * Permission hook runs. ProcessCmdKey lets the same helper claim key presses before normal
 * handling.
 */
using System;
using System.Windows.Forms;
using WinApp.Editors.Panels;

namespace WinApp.Editors.Forms
{
    /// <summary>
    /// Summary description for OKCancelDialog.
    /// </summary>
    public class OKCancelFixedDialog : BaseDialog
    {
        private System.ComponentModel.IContainer components;
  
		public OKCancelFixedDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        private void pnlOkCancel_OKClick(object sender, EventArgs e)
        {
            HandleOkClick();
        }

        private void pnlOkCancel_CancelClick(object sender, EventArgs e)
        {
            HandleCancelClick();
        }

        private void pnlOkCancel_ApplyClick(object sender, EventArgs e)
        {
            // Apply ignores the save result, so the dialog stays open whatever Save returns.
            this.Save(null);
        }
        private void pnlOkCancel_ApplyNewClick(object sender, EventArgs e)
        {
            // Only a Success result runs the Apply New hook. NoAction or a failed save leaves the
            // form unchanged.
            if (this.Save(null) == OperationResult.Success)
            {
                ApplyNewSavedSuccessed();
            }
        }

        /// <summary>
        /// This empty hook is for subclasses and runs only after an Apply New save returns Success.
        /// </summary>
        protected virtual void ApplyNewSavedSuccessed()
        {

        }

        /// <summary>
        /// This empty hook is called at the end of OnShown, after the tooltips are set, so
        /// subclasses can adjust controls once the form is on screen.
        /// </summary>
        protected virtual void Permission()
        { }

        protected virtual void HandleOkClick()
        {
            OperationResult result = Save(null);
            // NoAction also closes with OK, so OK on an unedited form is not blocked. Any other
            // result keeps the dialog open.
            if (OperationResult.Success == result || OperationResult.NoAction == result)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        protected virtual void HandleCancelClick()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The tooltips are set only while the form is actually visible.
            if (Visible)
            {
                F2F3ShortcutHelper.SetToolTip(pnlOkCancel.ApplyButton, pnlOkCancel.OkButton);
            }
            Permission();
            
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // A true result means the helper handled the key for Apply or OK, so base key
            // processing is skipped.
            if (F2F3ShortcutHelper.ProcessCmdKey(keyData, pnlOkCancel.ApplyButton, pnlOkCancel.OkButton))
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected void SetOkButtonEnabled(bool isEnabled)
        {
            // The panel enables or disables OK and Apply together through this one call.
            pnlOkCancel.SetOKApplyButtonEnabled(isEnabled);
        }

        #region Property

        /// <summary>
        /// Supplies the panel's Cancel button to BaseDialog as the dialog's close button.
        /// </summary>
        protected override IButtonControl CloseButton
        {
            get { return pnlOkCancel.CancelButton; }
        }

        protected OKCancelPanel OKCancelPanel
        {
            get { return pnlOkCancel; }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
        #region Windows Form Designer Generated Code
        /// <summary>
        /// This field is protected so that subclasses can reposition and reconfigure the panel's
        /// buttons in their own InitializeComponent.
        /// </summary>
        protected WinApp.Editors.Panels.OKCancelPanel pnlOkCancel;

        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlOkCancel = new WinApp.Editors.Panels.OKCancelPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).BeginInit();
            this.pnlOkCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnApply
            // 
            this.pnlOkCancel.ApplyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOkCancel.ApplyButton.Location = new System.Drawing.Point(194, 5);
            this.pnlOkCancel.ApplyButton.Name = "btnApply";
            this.pnlOkCancel.ApplyButton.Size = new System.Drawing.Size(75, 23);
            this.pnlOkCancel.ApplyButton.TabIndex = 10;
            this.pnlOkCancel.ApplyButton.Text = "Apply";
            this.pnlOkCancel.ApplyButton.Click += new System.EventHandler(this.pnlOkCancel_ApplyClick);
            // 
            // btnApplyNew
            // 
            this.pnlOkCancel.ApplyNewButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOkCancel.ApplyNewButton.Location = new System.Drawing.Point(113, 5);
            this.pnlOkCancel.ApplyNewButton.Name = "btnApplyNew";
            this.pnlOkCancel.ApplyNewButton.Size = new System.Drawing.Size(75, 23);
            this.pnlOkCancel.ApplyNewButton.TabIndex = 20;
            this.pnlOkCancel.ApplyNewButton.Text = "Apply New";
            this.pnlOkCancel.ApplyNewButton.Visible = false;
            this.pnlOkCancel.ApplyNewButton.Click += new System.EventHandler(this.pnlOkCancel_ApplyNewClick);
            // 
            // btnCancel
            // 
            this.pnlOkCancel.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOkCancel.CancelButton.Location = new System.Drawing.Point(356, 5);
            this.pnlOkCancel.CancelButton.Name = "btnCancel";
            this.pnlOkCancel.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.pnlOkCancel.CancelButton.TabIndex = 30;
            this.pnlOkCancel.CancelButton.Text = "Cancel";
            this.pnlOkCancel.CancelButton.Click += new System.EventHandler(this.pnlOkCancel_CancelClick);
            this.pnlOkCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 244);
            this.pnlOkCancel.Name = "pnlOkCancel";
            // 
            // btnOK
            // 
            this.pnlOkCancel.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOkCancel.OkButton.Location = new System.Drawing.Point(275, 5);
            this.pnlOkCancel.OkButton.Name = "btnOK";
            this.pnlOkCancel.OkButton.Size = new System.Drawing.Size(75, 23);
            this.pnlOkCancel.OkButton.TabIndex = 5;
            this.pnlOkCancel.OkButton.Text = "OK";
            this.pnlOkCancel.OkButton.Click += new System.EventHandler(this.pnlOkCancel_OKClick);
            this.pnlOkCancel.Size = new System.Drawing.Size(436, 33);
            this.pnlOkCancel.TabIndex = 81;
            // 
            // OKCancelDialog
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(436, 277);
            this.Controls.Add(this.pnlOkCancel);
            this.Name = "OKCancelDialog";
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).EndInit();
            this.pnlOkCancel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
