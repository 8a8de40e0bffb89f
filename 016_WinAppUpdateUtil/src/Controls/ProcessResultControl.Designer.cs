namespace WinApp.UpdateUtil.Controls
{
    partial class ProcessResultControl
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
            this.lblResult = new DevExpress.XtraEditors.LabelControl();
            this.peResult = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.peResult.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblResult
            // 
            this.lblResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblResult.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblResult.Location = new System.Drawing.Point(17, 140);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(373, 14);
            this.lblResult.TabIndex = 1;
            this.lblResult.Text = "test ";
            // 
            // peResult
            // 
            this.peResult.EditValue = global::WinApp.UpdateUtil.Properties.Resources.computer_accept_icon;
            this.peResult.Location = new System.Drawing.Point(136, 5);
            this.peResult.Name = "peResult";
            this.peResult.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.peResult.Properties.Appearance.Options.UseBackColor = true;
            this.peResult.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peResult.Size = new System.Drawing.Size(132, 123);
            this.peResult.TabIndex = 0;
            // 
            // ProcessResultControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.peResult);
            this.Name = "ProcessResultControl";
            this.Size = new System.Drawing.Size(407, 186);
            ((System.ComponentModel.ISupportInitialize)(this.peResult.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblResult;
        private DevExpress.XtraEditors.PictureEdit peResult;
    }
}
