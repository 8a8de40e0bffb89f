namespace WinApp.UpdateUtil.Controls
{
    partial class ProcessorRecordControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblFileName = new DevExpress.XtraEditors.LabelControl();
            this.lblFileSize = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblRate = new DevExpress.XtraEditors.LabelControl();
            this.lblLeftTime = new DevExpress.XtraEditors.LabelControl();
            this.lblRateValue = new DevExpress.XtraEditors.LabelControl();
            this.lblLeftTimeValue = new DevExpress.XtraEditors.LabelControl();
            this.peFileType = new DevExpress.XtraEditors.PictureEdit();
            this.tmrUpdateRate = new System.Windows.Forms.Timer();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.tmrUpdateFile = new System.Windows.Forms.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peFileType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(50, 6);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(0, 13);
            this.lblFileName.TabIndex = 2;
            // 
            // lblFileSize
            // 
            this.lblFileSize.Location = new System.Drawing.Point(50, 21);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new System.Drawing.Size(21, 13);
            this.lblFileSize.TabIndex = 3;
            this.lblFileSize.Text = "0 KB";
            // 
            // progressBarControl
            // 
            this.progressBarControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl.Location = new System.Drawing.Point(174, 4);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Properties.ShowTitle = true;
            this.progressBarControl.Size = new System.Drawing.Size(241, 16);
            this.progressBarControl.TabIndex = 4;
            this.progressBarControl.PositionChanged += new System.EventHandler(this.progressBarControl_PositionChanged);
            // 
            // lblRate
            // 
            this.lblRate.Location = new System.Drawing.Point(324, 21);
            this.lblRate.Name = "lblRate";
            this.lblRate.Size = new System.Drawing.Size(23, 13);
            this.lblRate.TabIndex = 5;
            this.lblRate.Text = "Rate";
            // 
            // lblLeftTime
            // 
            this.lblLeftTime.Location = new System.Drawing.Point(176, 21);
            this.lblLeftTime.Name = "lblLeftTime";
            this.lblLeftTime.Size = new System.Drawing.Size(44, 13);
            this.lblLeftTime.TabIndex = 6;
            this.lblLeftTime.Text = "Left Time";
            // 
            // lblRateValue
            // 
            this.lblRateValue.Location = new System.Drawing.Point(357, 21);
            this.lblRateValue.Name = "lblRateValue";
            this.lblRateValue.Size = new System.Drawing.Size(30, 13);
            this.lblRateValue.TabIndex = 7;
            this.lblRateValue.Text = "0 Kb/s";
            // 
            // lblLeftTimeValue
            // 
            this.lblLeftTimeValue.Location = new System.Drawing.Point(228, 21);
            this.lblLeftTimeValue.Name = "lblLeftTimeValue";
            this.lblLeftTimeValue.Size = new System.Drawing.Size(32, 13);
            this.lblLeftTimeValue.TabIndex = 8;
            this.lblLeftTimeValue.Text = "--:--:--";
            // 
            // peFileType
            // 
            this.peFileType.EditValue = global::WinApp.UpdateUtil.Properties.Resources.Winrar_icon;
            this.peFileType.Location = new System.Drawing.Point(3, 6);
            this.peFileType.Name = "peFileType";
            this.peFileType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.peFileType.Properties.Appearance.Options.UseBackColor = true;
            this.peFileType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peFileType.Size = new System.Drawing.Size(37, 30);
            this.peFileType.TabIndex = 0;
            // 
            // tmrUpdateRate
            // 
            this.tmrUpdateRate.Interval = 200;
            this.tmrUpdateRate.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblStatus.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblStatus.Location = new System.Drawing.Point(15, 49);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(19, 13);
            this.lblStatus.TabIndex = 9;
            this.lblStatus.Text = "test";
            // 
            // tmrUpdateFile
            // 
            this.tmrUpdateFile.Interval = 200;
            this.tmrUpdateFile.Tick += new System.EventHandler(this.tmrUpdateFile_Tick);
            // 
            // ProcessorRecordControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblLeftTimeValue);
            this.Controls.Add(this.lblRateValue);
            this.Controls.Add(this.lblLeftTime);
            this.Controls.Add(this.lblRate);
            this.Controls.Add(this.progressBarControl);
            this.Controls.Add(this.lblFileSize);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.peFileType);
            this.Name = "ProcessorRecordControl";
            this.Size = new System.Drawing.Size(421, 70);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peFileType.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.PictureEdit peFileType;
        private DevExpress.XtraEditors.LabelControl lblFileName;
        private DevExpress.XtraEditors.LabelControl lblFileSize;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
        private DevExpress.XtraEditors.LabelControl lblRate;
        private DevExpress.XtraEditors.LabelControl lblLeftTime;
        private DevExpress.XtraEditors.LabelControl lblRateValue;
        private DevExpress.XtraEditors.LabelControl lblLeftTimeValue;
        private System.Windows.Forms.Timer tmrUpdateRate;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private System.Windows.Forms.Timer tmrUpdateFile;
    }
}
