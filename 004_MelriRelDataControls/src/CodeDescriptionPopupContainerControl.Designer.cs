namespace MelriRel.DataControls {
    partial class CodeDescriptionPopupContainerControl {
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkSelected;
        private DevExpress.XtraGrid.Columns.GridColumn colCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colSelected;
        private WinApp.Editors.Controls.BaseGrid grd;
        private WinApp.Editors.Controls.BaseGridView grv;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.grd = new WinApp.Editors.Controls.BaseGrid();
            this.grv = new WinApp.Editors.Controls.BaseGridView();
            this.colSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkSelected = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            DevExpress.XtraGrid.Columns.GridColumn gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelected)).BeginInit();
            this.SuspendLayout();
            // 
            // grd
            // 
            this.Controls.Add(this.grd);
            this.grd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd.IsLayoutToBeSaved = false;
            this.grd.Location = new System.Drawing.Point(0, 0);
            this.grd.MainView = this.grv;
            this.grd.Name = "grd";
            this.grd.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkSelected});
            this.grd.Size = new System.Drawing.Size(413, 125);
            this.grd.TabIndex = 0;
            this.grd.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grv});
            // 
            // grv
            // 
            this.grv.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelected,
            gridColumn1,
            this.colCode,
            this.colDescription});
            this.grv.GridControl = this.grd;
            this.grv.Name = "grv";
            this.grv.OptionsBehavior.Editable = false;
            this.grv.OptionsBehavior.ReadOnly = true;
            this.grv.OptionsFind.AlwaysVisible = true;
            this.grv.OptionsFind.ShowCloseButton = false;
            this.grv.OptionsFind.ShowClearButton = false;
            this.grv.OptionsFind.FindDelay = 500;
            this.grv.OptionsFind.ClearFindOnClose = true;
            this.grv.OptionsFind.FindFilterColumns = "Code;Description";
            this.grv.OptionsView.ShowGroupPanel = false;
            // 
            // colSelected
            // 
            this.colSelected.Caption = "Selected?";
            this.colSelected.ColumnEdit = this.chkSelected;
            this.colSelected.FieldName = "Flag";
            this.colSelected.Name = "colSelected";
            this.colSelected.Visible = true;
            this.colSelected.VisibleIndex = 0;
            this.colSelected.Width = 78;
            // 
            // chkSelected
            // 
            this.chkSelected.AutoHeight = false;
            this.chkSelected.Name = "chkSelected";
            this.chkSelected.CheckedChanged += new System.EventHandler(this.ChkSelected_CheckedChanged);
            // 
            // gridColumn1
            // 
            gridColumn1.Caption = "ID";
            gridColumn1.FieldName = "ID";
            gridColumn1.Name = "colID";
            gridColumn1.Visible = false;
            // 
            // colCode
            // 
            this.colCode.Caption = "Code";
            this.colCode.FieldName = "Code";
            this.colCode.Name = "colCode";
            this.colCode.Visible = true;
            this.colCode.VisibleIndex = 2;
            this.colCode.Width = 160;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 3;
            this.colDescription.Width = 160;
            // 
            // CodeDescriptionPopupContainerControl
            // 
            this.Size = new System.Drawing.Size(974, 630);
            ((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelected)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
