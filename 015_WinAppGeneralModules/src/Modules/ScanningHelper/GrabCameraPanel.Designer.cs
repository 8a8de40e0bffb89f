namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    partial class GrabCameraPanel
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelGrab = new System.Windows.Forms.Panel();
            this.picboxGrab = new System.Windows.Forms.PictureBox();
            this.cbxResolutionForWebcam = new WinApp.GeneralModules.Modules.ScanningHelper.WebcamResolutionComboBox();
            this.lblResolution = new System.Windows.Forms.Label();
            this.chkShowUIForWebcam = new System.Windows.Forms.CheckBox();
            this.panelGrab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picboxGrab)).BeginInit();
            this.SuspendLayout();
            // 
            // panelGrab
            // 
            this.panelGrab.Controls.Add(this.picboxGrab);
            this.panelGrab.Controls.Add(this.cbxResolutionForWebcam);
            this.panelGrab.Controls.Add(this.lblResolution);
            this.panelGrab.Controls.Add(this.chkShowUIForWebcam);
            this.panelGrab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrab.Location = new System.Drawing.Point(0, 0);
            this.panelGrab.Name = "panelGrab";
            this.panelGrab.Size = new System.Drawing.Size(213, 152);
            this.panelGrab.TabIndex = 86;
            // 
            // picboxGrab
            // 
            this.picboxGrab.Enabled = false;
            this.picboxGrab.Image = global::WinApp.GeneralModules.Properties.Resources.picboxGrab_Disabled;
            this.picboxGrab.Location = new System.Drawing.Point(20, 69);
            this.picboxGrab.Name = "picboxGrab";
            this.picboxGrab.Size = new System.Drawing.Size(180, 38);
            this.picboxGrab.TabIndex = 91;
            this.picboxGrab.TabStop = false;
            // 
            // cbxResolutionForWebcam
            // 
            this.cbxResolutionForWebcam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxResolutionForWebcam.Enabled = false;
            this.cbxResolutionForWebcam.FormattingEnabled = true;
            this.cbxResolutionForWebcam.Location = new System.Drawing.Point(85, 26);
            this.cbxResolutionForWebcam.Name = "cbxResolutionForWebcam";
            this.cbxResolutionForWebcam.Size = new System.Drawing.Size(112, 21);
            this.cbxResolutionForWebcam.TabIndex = 90;
            // 
            // lblResolution
            // 
            this.lblResolution.AutoSize = true;
            this.lblResolution.Location = new System.Drawing.Point(15, 30);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new System.Drawing.Size(64, 13);
            this.lblResolution.TabIndex = 89;
            this.lblResolution.Text = "Resolution :";
            // 
            // chkShowUIForWebcam
            // 
            this.chkShowUIForWebcam.AutoSize = true;
            this.chkShowUIForWebcam.Enabled = false;
            this.chkShowUIForWebcam.Location = new System.Drawing.Point(17, 10);
            this.chkShowUIForWebcam.Name = "chkShowUIForWebcam";
            this.chkShowUIForWebcam.Size = new System.Drawing.Size(66, 17);
            this.chkShowUIForWebcam.TabIndex = 84;
            this.chkShowUIForWebcam.Text = "Show UI";
            this.chkShowUIForWebcam.UseVisualStyleBackColor = false;
            // 
            // GrabCameraPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelGrab);
            this.Name = "GrabCameraPanel";
            this.Size = new System.Drawing.Size(213, 152);
            this.panelGrab.ResumeLayout(false);
            this.panelGrab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picboxGrab)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelGrab;
        private System.Windows.Forms.CheckBox chkShowUIForWebcam;
        private System.Windows.Forms.PictureBox picboxGrab;
        private WebcamResolutionComboBox cbxResolutionForWebcam;
        private System.Windows.Forms.Label lblResolution;
    }
}
