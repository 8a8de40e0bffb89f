namespace WinApp.GeneralModules.Modules.MultimediaManagement
{
    partial class MultimediaBrowserWithoutLibraryDialog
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
            this.chkImport = new DevExpress.XtraEditors.CheckEdit();
            this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.txtImportFile = new ImportFileTextEdit();
            this.chkScan = new DevExpress.XtraEditors.CheckEdit();
            this.btnScan = new DevExpress.XtraEditors.SimpleButton();
            this.pnlMain = new WinApp.Editors.Panels.BasePanelControl();
            this.txtScanFile = new ScanFileTextEdit();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).BeginInit();
            this.pnlOkCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkImport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImportFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkScan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanFile.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.ApplyButton.Location = new System.Drawing.Point(323, 5);
            this.pnlOkCancel.ApplyButton.ToolTip = "F2";
            this.pnlOkCancel.ApplyButtonVisible = true;
            this.pnlOkCancel.ApplyNewButton.Location = new System.Drawing.Point(242, 5);
            this.pnlOkCancel.ApplyNewButtonVisible = true;
            this.pnlOkCancel.CancelButton.Location = new System.Drawing.Point(485, 5);
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 109);
            this.pnlOkCancel.OkButton.Location = new System.Drawing.Point(404, 5);
            this.pnlOkCancel.OkButton.ToolTip = "F3";
            this.pnlOkCancel.Size = new System.Drawing.Size(565, 33);
            // 
            // chkImport
            // 
            this.chkImport.Location = new System.Drawing.Point(5, 6);
            this.chkImport.Name = "chkImport";
            this.chkImport.Properties.Caption = "Import";
            this.chkImport.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkImport.Properties.RadioGroupIndex = 0;
            this.chkImport.Size = new System.Drawing.Size(171, 19);
            this.chkImport.TabIndex = 0;
            this.chkImport.TabStop = false;
            this.chkImport.CheckedChanged += new System.EventHandler(this.chkMultimediaSourceType_CheckedChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(527, 28);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(26, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtImportFile
            // 
            this.txtImportFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtImportFile.Location = new System.Drawing.Point(26, 31);
            this.txtImportFile.Name = "txtImportFile";
            this.txtImportFile.Size = new System.Drawing.Size(495, 20);
            this.txtImportFile.TabIndex = 1;
            // 
            // chkScan
            // 
            this.chkScan.Location = new System.Drawing.Point(4, 57);
            this.chkScan.Name = "chkScan";
            this.chkScan.Properties.Caption = "Scan";
            this.chkScan.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkScan.Properties.RadioGroupIndex = 0;
            this.chkScan.Size = new System.Drawing.Size(171, 19);
            this.chkScan.TabIndex = 3;
            this.chkScan.TabStop = false;
            this.chkScan.CheckedChanged += new System.EventHandler(this.chkMultimediaSourceType_CheckedChanged);
            // 
            // btnScan
            // 
            this.btnScan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScan.Location = new System.Drawing.Point(527, 79);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(26, 23);
            this.btnScan.TabIndex = 5;
            this.btnScan.Text = "...";
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.txtScanFile);
            this.pnlMain.Controls.Add(this.btnScan);
            this.pnlMain.Controls.Add(this.chkImport);
            this.pnlMain.Controls.Add(this.txtImportFile);
            this.pnlMain.Controls.Add(this.chkScan);
            this.pnlMain.Controls.Add(this.btnBrowse);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(565, 111);
            this.pnlMain.TabIndex = 0;
            // 
            // txtScanFile
            // 
            this.txtScanFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtScanFile.Enabled = false;
            this.txtScanFile.Location = new System.Drawing.Point(26, 82);
            this.txtScanFile.Name = "txtScanFile";
            this.txtScanFile.Properties.ReadOnly = true;
            this.txtScanFile.Size = new System.Drawing.Size(495, 20);
            this.txtScanFile.TabIndex = 4;
            // 
            // MultimediaBrowserWithoutLibraryDialog
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(565, 142);
            this.Controls.Add(this.pnlMain);
            this.Name = "MultimediaBrowserWithoutLibraryDialog";
            this.Text = "Multimedia Browser...";
            this.Controls.SetChildIndex(this.pnlOkCancel, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).EndInit();
            this.pnlOkCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkImport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImportFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkScan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtScanFile.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit chkImport;
        private DevExpress.XtraEditors.SimpleButton btnBrowse;
        private ImportFileTextEdit txtImportFile;
        private DevExpress.XtraEditors.CheckEdit chkScan;
        private DevExpress.XtraEditors.SimpleButton btnScan;
        private WinApp.Editors.Panels.BasePanelControl pnlMain;
        private ScanFileTextEdit txtScanFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
