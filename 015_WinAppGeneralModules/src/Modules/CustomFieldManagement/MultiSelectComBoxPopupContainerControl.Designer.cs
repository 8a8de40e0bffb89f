namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    partial class MultiSelectComBoxPopupContainerControl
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
            this.grvColumnHeaderExtender = new WinApp.Editors.DXUtil.GridViewColumnHeaderExtender();
            this.grv = new WinApp.Editors.Controls.BaseGridView();
            this.colSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grd = new WinApp.Editors.Controls.BaseGrid();
            this.riCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.grv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riCheckEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // grvColumnHeaderExtender
            // 
            this.grvColumnHeaderExtender.DrawCheckBoxByDefault = true;
            this.grvColumnHeaderExtender.View = this.grv;
            this.grvColumnHeaderExtender.ColumnCheckedChanged += new System.EventHandler<WinApp.Editors.DXUtil.ColumnCheckedChangedEventArgs>(this.grvColumnHeaderExtender_ColumnCheckedChanged);
            // 
            // grv
            // 
            this.grv.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelected,
            this.colName});
            this.grv.GridControl = this.grd;
            this.grv.Name = "grv";
            this.grv.OptionsCustomization.AllowColumnMoving = false;
            this.grv.OptionsCustomization.AllowColumnResizing = false;
            this.grv.OptionsCustomization.AllowFilter = false;
            this.grv.OptionsCustomization.AllowGroup = false;
            this.grv.OptionsCustomization.AllowQuickHideColumns = false;
            this.grv.OptionsCustomization.AllowSort = false;
            this.grv.OptionsFilter.AllowColumnMRUFilterList = false;
            this.grv.OptionsFilter.AllowFilterEditor = false;
            this.grv.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.grv.OptionsFilter.AllowMRUFilterList = false;
            this.grv.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.grv.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.grv.OptionsFilter.ShowAllTableValuesInCheckedFilterPopup = false;
            this.grv.OptionsFind.AllowFindPanel = false;
            this.grv.OptionsFind.ShowFindButton = false;
            this.grv.OptionsMenu.EnableColumnMenu = false;
            this.grv.OptionsMenu.EnableFooterMenu = false;
            this.grv.OptionsMenu.EnableGroupPanelMenu = false;
            this.grv.OptionsMenu.ShowAutoFilterRowItem = false;
            this.grv.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.grv.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.grv.OptionsMenu.ShowSplitItem = false;
            this.grv.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
            this.grv.OptionsView.ShowGroupPanel = false;
            this.grv.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.grv_InitNewRow);
            this.grv.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.grv_InvalidRowException);
            this.grv.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.grv_ValidateRow);
            // 
            // colSelected
            // 
            this.colSelected.Caption = " ";
            this.colSelected.FieldName = "Selected";
            this.colSelected.Name = "colSelected";
            this.colSelected.Visible = true;
            this.colSelected.VisibleIndex = 0;
            this.colSelected.Width = 52;
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 345;
            // 
            // grd
            // 
            this.grd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grd.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grd.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grd.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grd.EmbeddedNavigator.Buttons.First.Visible = false;
            this.grd.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.grd.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.grd.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.grd.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.grd.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.grd.IsLayoutToBeSaved = false;
            this.grd.Location = new System.Drawing.Point(0, 0);
            this.grd.MainView = this.grv;
            this.grd.Name = "grd";
            this.grd.Size = new System.Drawing.Size(853, 330);
            this.grd.TabIndex = 0;
            this.grd.UseEmbeddedNavigator = true;
            this.grd.EmbeddedNavigatorButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.grd_EmbeddedNavigatorButtonClick);
            this.grd.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grv});
            // 
            // riCheckEdit
            // 
            this.riCheckEdit.AutoHeight = false;
            this.riCheckEdit.Name = "riCheckEdit";
            // 
            // MultiSelectComBoxPopupContainerControl
            // 
            this.Controls.Add(this.grd);
            this.Name = "MultiSelectComBoxPopupContainerControl";
            this.Size = new System.Drawing.Size(853, 330);
            ((System.ComponentModel.ISupportInitialize)(this.grv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riCheckEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private WinApp.Editors.DXUtil.GridViewColumnHeaderExtender grvColumnHeaderExtender;
        private WinApp.Editors.Controls.BaseGridView grv;
        private WinApp.Editors.Controls.BaseGrid grd;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit riCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colSelected;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
    }
}
