namespace WinApp.Editors.Forms {
    partial class DefaultDBBackupDialog {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefaultDBBackupDialog));
            this.lblFolder = new DevExpress.XtraEditors.LabelControl();
            this.grdFile = new WinApp.Editors.Controls.BaseGrid();
            this.grvFile = new WinApp.Editors.Controls.BaseGridView();
            this.colIsDefault = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rgIsDefault = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txtFolder = new WinApp.Editors.Controls.LabelTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.grdFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgIsDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFolder.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFolder
            // 
            this.lblFolder.Location = new System.Drawing.Point(15, 13);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(33, 14);
            this.lblFolder.TabIndex = 0;
            this.lblFolder.Text = "Folder";
            // 
            // grdFile
            // 
            this.grdFile.IsLayoutToBeSaved = true;
            this.grdFile.Location = new System.Drawing.Point(12, 36);
            this.grdFile.MainView = this.grvFile;
            this.grdFile.Name = "grdFile";
            this.grdFile.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rgIsDefault});
            this.grdFile.Size = new System.Drawing.Size(577, 239);
            this.grdFile.TabIndex = 2;
            this.grdFile.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvFile});
            // 
            // grvFile
            // 
            this.grvFile.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIsDefault,
            this.colName,
            this.colSize,
            this.colDate});
            this.grvFile.GridControl = this.grdFile;
            this.grvFile.Name = "grvFile";
            this.grvFile.OptionsBehavior.Editable = false;
            this.grvFile.OptionsBehavior.ReadOnly = true;
            this.grvFile.OptionsView.ShowGroupPanel = false;
            this.grvFile.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.grvFile_CustomUnboundColumnData);
            this.grvFile.Click += new System.EventHandler(this.grvFile_Click);
            // 
            // colIsDefault
            // 
            this.colIsDefault.Caption = "Default?";
            this.colIsDefault.ColumnEdit = this.rgIsDefault;
            this.colIsDefault.FieldName = "UnboundChecked";
            this.colIsDefault.Name = "colIsDefault";
            this.colIsDefault.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.colIsDefault.Visible = true;
            this.colIsDefault.VisibleIndex = 0;
            // 
            // rgIsDefault
            // 
            this.rgIsDefault.AutoHeight = false;
            this.rgIsDefault.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rgIsDefault.Name = "rgIsDefault";
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            // 
            // colSize
            // 
            this.colSize.Caption = "Size(KB)";
            this.colSize.FieldName = "Size";
            this.colSize.Name = "colSize";
            this.colSize.Visible = true;
            this.colSize.VisibleIndex = 2;
            // 
            // colDate
            // 
            this.colDate.Caption = "Last Modified Date";
            this.colDate.FieldName = "LastModifiedDate";
            this.colDate.Name = "colDate";
            this.colDate.Visible = true;
            this.colDate.VisibleIndex = 3;
            // 
            // txtFolder
            // 
            this.txtFolder.Enabled = false;
            this.txtFolder.Location = new System.Drawing.Point(51, 10);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Properties.ReadOnly = true;
            this.txtFolder.Size = new System.Drawing.Size(538, 20);
            this.txtFolder.TabIndex = 1;
            // 
            // DefaultDBBackupDialog
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(594, 310);
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(this.grdFile);
            this.Controls.Add(this.lblFolder);
            this.Name = "DefaultDBBackupDialog";
            this.Text = "Default Database Backup";
            this.Controls.SetChildIndex(this.lblFolder, 0);
            this.Controls.SetChildIndex(this.grdFile, 0);
            this.Controls.SetChildIndex(this.txtFolder, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grdFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgIsDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFolder.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblFolder;
        private WinApp.Editors.Controls.BaseGrid grdFile;
        private WinApp.Editors.Controls.BaseGridView grvFile;
        private WinApp.Editors.Controls.LabelTextEdit txtFolder;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colSize;
        private DevExpress.XtraGrid.Columns.GridColumn colDate;
        private DevExpress.XtraGrid.Columns.GridColumn colIsDefault;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rgIsDefault;
    }
}
