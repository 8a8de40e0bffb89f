namespace WinApp.GeneralModules.Modules.MessageManagement
{
    partial class NewFolderDialog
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
            this.txtFolderName = new DevExpress.XtraEditors.TextEdit();
            this.lblFolderName = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).BeginInit();
            this.pnlOkCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFolderName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOkCancel.ApplyButton
            // 
            this.pnlOkCancel.ApplyButton.Location = new System.Drawing.Point(12, 32);
            this.pnlOkCancel.ApplyButton.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.pnlOkCancel.ApplyButton.ToolTip = "F2";
            this.pnlOkCancel.ApplyButton.Visible = false;
            this.pnlOkCancel.ApplyButtonVisible = true;
            // 
            // pnlOkCancel.ApplyNewButton
            // 
            this.pnlOkCancel.ApplyNewButton.Location = new System.Drawing.Point(-96, 32);
            this.pnlOkCancel.ApplyNewButton.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.pnlOkCancel.ApplyNewButtonVisible = true;
            // 
            // pnlOkCancel.CancelButton
            // 
            this.pnlOkCancel.CancelButton.Location = new System.Drawing.Point(228, 32);
            this.pnlOkCancel.CancelButton.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 92);
            this.pnlOkCancel.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            // 
            // pnlOkCancel.OkButton
            // 
            this.pnlOkCancel.OkButton.Location = new System.Drawing.Point(120, 32);
            this.pnlOkCancel.OkButton.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.pnlOkCancel.OkButton.ToolTip = "F3";
            this.pnlOkCancel.Size = new System.Drawing.Size(335, 68);
            // 
            // txtFolderName
            // 
            this.txtFolderName.Location = new System.Drawing.Point(23, 59);
            this.txtFolderName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtFolderName.Name = "txtFolderName";
            this.txtFolderName.Size = new System.Drawing.Size(277, 24);
            this.txtFolderName.TabIndex = 82;
            // 
            // lblFolderName
            // 
            this.lblFolderName.Location = new System.Drawing.Point(23, 33);
            this.lblFolderName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lblFolderName.Name = "lblFolderName";
            this.lblFolderName.Size = new System.Drawing.Size(166, 18);
            this.lblFolderName.TabIndex = 83;
            this.lblFolderName.Text = "Enter a new folder name:";
            // 
            // NewFolderDialog
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 160);
            this.Controls.Add(this.lblFolderName);
            this.Controls.Add(this.txtFolderName);
            this.Margin = new System.Windows.Forms.Padding(7, 7, 7, 7);
            this.Name = "NewFolderDialog";
            this.Text = "New Folder Dialog";
            this.Controls.SetChildIndex(this.pnlOkCancel, 0);
            this.Controls.SetChildIndex(this.txtFolderName, 0);
            this.Controls.SetChildIndex(this.lblFolderName, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).EndInit();
            this.pnlOkCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFolderName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit txtFolderName;
        private DevExpress.XtraEditors.LabelControl lblFolderName;
    }
}
