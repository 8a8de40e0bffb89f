namespace WinApp.Editors.Forms
{
    partial class ValidationResultDialog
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
            this.txtMessage = new DevExpress.XtraEditors.MemoEdit();
            this.lblHeader = new DevExpress.XtraEditors.LabelControl();
            this.txtOtherValidationDetail = new DevExpress.XtraEditors.MemoEdit();
            this.lblValidationDetail = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOtherValidationDetail.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtMessage
            // 
            this.txtMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMessage.Location = new System.Drawing.Point(8, 30);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Properties.ReadOnly = true;
            this.txtMessage.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtMessage.Size = new System.Drawing.Size(348, 76);
            this.txtMessage.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(8, 9);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(181, 13);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "The following fields are required fields";
            // 
            // txtOtherValidationDetail
            // 
            this.txtOtherValidationDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOtherValidationDetail.Location = new System.Drawing.Point(8, 132);
            this.txtOtherValidationDetail.Name = "txtOtherValidationDetail";
            this.txtOtherValidationDetail.Properties.ReadOnly = true;
            this.txtOtherValidationDetail.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtOtherValidationDetail.Size = new System.Drawing.Size(348, 89);
            this.txtOtherValidationDetail.TabIndex = 2;
            // 
            // lblValidationDetail
            // 
            this.lblValidationDetail.Location = new System.Drawing.Point(11, 113);
            this.lblValidationDetail.Name = "lblValidationDetail";
            this.lblValidationDetail.Size = new System.Drawing.Size(111, 13);
            this.lblValidationDetail.TabIndex = 3;
            this.lblValidationDetail.Text = "Other validation details";
            // 
            // ValidationResultDialog
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(363, 259);
            this.Controls.Add(this.lblValidationDetail);
            this.Controls.Add(this.txtOtherValidationDetail);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.lblHeader);
            this.MinimizeBox = false;
            this.Name = "ValidationResultDialog";
            this.Text = "Validation Result";
            this.Controls.SetChildIndex(this.lblHeader, 0);
            this.Controls.SetChildIndex(this.txtMessage, 0);
            this.Controls.SetChildIndex(this.txtOtherValidationDetail, 0);
            this.Controls.SetChildIndex(this.lblValidationDetail, 0);
            ((System.ComponentModel.ISupportInitialize)(this.txtMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOtherValidationDetail.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevExpress.XtraEditors.MemoEdit txtMessage;
        private DevExpress.XtraEditors.LabelControl lblHeader;
        private DevExpress.XtraEditors.MemoEdit txtOtherValidationDetail;
        private DevExpress.XtraEditors.LabelControl lblValidationDetail;
    }
}
