namespace WinApp.UpdateUtil.Controls
{
    partial class ProcessorRecordGroupControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessorRecordGroupControl));
            this.gc = new DevExpress.XtraEditors.GroupControl();
            this.ucPackage = new WinApp.UpdateUtil.Controls.ProcessorRecordControl();
            ((System.ComponentModel.ISupportInitialize)(this.gc)).BeginInit();
            this.gc.SuspendLayout();
            this.SuspendLayout();
            // 
            // gc
            // 
            this.gc.Controls.Add(this.ucPackage);
            this.gc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc.Location = new System.Drawing.Point(0, 0);
            this.gc.Name = "gc";
            this.gc.Size = new System.Drawing.Size(532, 88);
            this.gc.TabIndex = 5;
            this.gc.Text = "Application (1 File)      Current Version 1.0.0.0 New Version 1.0.0.1";
            // 
            // ucPackage
            // 
            this.ucPackage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucPackage.Image = ((System.Drawing.Image)(resources.GetObject("ucPackage.Image")));
            this.ucPackage.Location = new System.Drawing.Point(10, 21);
            this.ucPackage.Name = "ucPackage";
            this.ucPackage.Size = new System.Drawing.Size(514, 57);
            this.ucPackage.TabIndex = 1;
            // 
            // ProcessorRecordGroupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gc);
            this.Name = "ProcessorRecordGroupControl";
            this.Size = new System.Drawing.Size(532, 88);
            ((System.ComponentModel.ISupportInitialize)(this.gc)).EndInit();
            this.gc.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl gc;
        protected ProcessorRecordControl ucPackage;
    }
}
