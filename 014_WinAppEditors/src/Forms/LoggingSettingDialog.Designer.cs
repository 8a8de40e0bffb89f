using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace WinApp.Editors.Forms
{
    sealed partial class LoggingSettingDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTab.XtraTabControl tcLogging;
        private DevExpress.XtraTab.XtraTabPage tpFlatFile;
        private WinApp.Editors.Forms.FlatFileLoggingSettingControl ucFlatFile;
        private DevExpress.XtraTab.XtraTabPage tpEmail;
        private WinApp.Editors.Forms.EmailLoggingSettingControl ucEmail;
        private DevExpress.XtraTab.XtraTabPage tpDatabase;
        private ComboBoxEdit cmbTargetType;
        private LabelControl lblTargetType;
        private WinApp.Editors.Forms.DatabaseLoggingSettingControl ucDatabase;
        private System.Windows.Forms.Panel pnlTop;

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

        private void InitializeComponent()
        {
            this.tcLogging = new DevExpress.XtraTab.XtraTabControl();
            this.tpFlatFile = new DevExpress.XtraTab.XtraTabPage();
            this.ucFlatFile = new WinApp.Editors.Forms.FlatFileLoggingSettingControl();
            this.tpEmail = new DevExpress.XtraTab.XtraTabPage();
            this.ucEmail = new WinApp.Editors.Forms.EmailLoggingSettingControl();
            this.tpDatabase = new DevExpress.XtraTab.XtraTabPage();
            this.ucDatabase = new WinApp.Editors.Forms.DatabaseLoggingSettingControl();
            this.cmbTargetType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblTargetType = new DevExpress.XtraEditors.LabelControl();
            this.pnlTop = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).BeginInit();
            this.pnlOkCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcLogging)).BeginInit();
            this.tcLogging.SuspendLayout();
            this.tpFlatFile.SuspendLayout();
            this.tpEmail.SuspendLayout();
            this.tpDatabase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTargetType.Properties)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.ApplyButton.Location = new System.Drawing.Point(123, 5);
            this.pnlOkCancel.ApplyButton.ToolTip = "F2";
            this.pnlOkCancel.ApplyButtonVisible = true;
            this.pnlOkCancel.ApplyNewButton.Location = new System.Drawing.Point(42, 5);
            this.pnlOkCancel.ApplyNewButtonVisible = true;
            this.pnlOkCancel.CancelButton.Location = new System.Drawing.Point(285, 5);
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 300);
            this.pnlOkCancel.OkButton.Location = new System.Drawing.Point(204, 5);
            this.pnlOkCancel.OkButton.ToolTip = "F3";
            this.pnlOkCancel.Size = new System.Drawing.Size(365, 33);
            // 
            // tcLogging
            // 
            this.tcLogging.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcLogging.Location = new System.Drawing.Point(0, 37);
            this.tcLogging.Name = "tcLogging";
            this.tcLogging.SelectedTabPage = this.tpFlatFile;
            this.tcLogging.Size = new System.Drawing.Size(365, 263);
            this.tcLogging.TabIndex = 2;
            this.tcLogging.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpFlatFile,
            this.tpEmail,
            this.tpDatabase});
            // 
            // tpFlatFile
            // 
            this.tpFlatFile.Controls.Add(this.ucFlatFile);
            this.tpFlatFile.Name = "tpFlatFile";
            this.tpFlatFile.Size = new System.Drawing.Size(360, 237);
            this.tpFlatFile.Text = "&Flat File";
            // 
            // ucFlatFile
            // 
            this.ucFlatFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ucFlatFile.Location = new System.Drawing.Point(12, 5);
            this.ucFlatFile.Name = "ucFlatFile";
            this.ucFlatFile.Size = new System.Drawing.Size(340, 58);
            this.ucFlatFile.TabIndex = 1;
            // 
            // tpEmail
            // 
            this.tpEmail.Controls.Add(this.ucEmail);
            this.tpEmail.Name = "tpEmail";
            this.tpEmail.Size = new System.Drawing.Size(363, 238);
            this.tpEmail.Text = "&Email";
            // 
            // ucEmail
            // 
            this.ucEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEmail.Location = new System.Drawing.Point(0, 0);
            this.ucEmail.Name = "ucEmail";
            this.ucEmail.Size = new System.Drawing.Size(363, 238);
            this.ucEmail.TabIndex = 4;
            // 
            // tpDatabase
            // 
            this.tpDatabase.Controls.Add(this.ucDatabase);
            this.tpDatabase.Name = "tpDatabase";
            this.tpDatabase.Size = new System.Drawing.Size(363, 238);
            this.tpDatabase.Text = "&Database";
            // 
            // ucDatabase
            // 
            this.ucDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDatabase.Location = new System.Drawing.Point(0, 0);
            this.ucDatabase.Name = "ucDatabase";
            this.ucDatabase.Size = new System.Drawing.Size(363, 238);
            this.ucDatabase.TabIndex = 0;
            // 
            // cmbTargetType
            // 
            this.cmbTargetType.Location = new System.Drawing.Point(59, 7);
            this.cmbTargetType.Name = "cmbTargetType";
            this.cmbTargetType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTargetType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbTargetType.Size = new System.Drawing.Size(291, 20);
            this.cmbTargetType.TabIndex = 1;
            this.cmbTargetType.SelectedIndexChanged += new System.EventHandler(this.cmbTargetType_SelectedIndexChanged);
            // 
            // lblTargetType
            // 
            this.lblTargetType.Location = new System.Drawing.Point(16, 10);
            this.lblTargetType.Name = "lblTargetType";
            this.lblTargetType.Size = new System.Drawing.Size(24, 13);
            this.lblTargetType.TabIndex = 0;
            this.lblTargetType.Text = "&Type";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.cmbTargetType);
            this.pnlTop.Controls.Add(this.lblTargetType);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(365, 37);
            this.pnlTop.TabIndex = 3;
            // 
            // LoggingSettingDialog
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(365, 333);
            this.Controls.Add(this.tcLogging);
            this.Controls.Add(this.pnlTop);
            this.Name = "LoggingSettingDialog";
            this.Text = "Log Settings";
            this.Controls.SetChildIndex(this.pnlTop, 0);
            this.Controls.SetChildIndex(this.pnlOkCancel, 0);
            this.Controls.SetChildIndex(this.tcLogging, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).EndInit();
            this.pnlOkCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcLogging)).EndInit();
            this.tcLogging.ResumeLayout(false);
            this.tpFlatFile.ResumeLayout(false);
            this.tpEmail.ResumeLayout(false);
            this.tpDatabase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbTargetType.Properties)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
