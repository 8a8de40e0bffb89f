namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    partial class GridCustomFieldDesigner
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
            this.components = new System.ComponentModel.Container();
            this.grdMain = new WinApp.Editors.Controls.BaseGrid();
            this.grvMain = new WinApp.Editors.Controls.BaseGridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txtFieldName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colDataType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pceDataType = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.colPrompt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txtPrompt = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLength = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txtLength = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colRangeStart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRangeEnd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colListNames = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pceListData = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.pccListData = new DevExpress.XtraEditors.PopupContainerControl();
            this.grdListData = new WinApp.Editors.Controls.BaseGrid();
            this.grvListData = new WinApp.Editors.Controls.BaseGridView();
            this.colListDataID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colListDataName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSortNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInactive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bmDataType = new DevExpress.XtraBars.BarManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFieldName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pceDataType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrompt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pceListData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pccListData)).BeginInit();
            this.pccListData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdListData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvListData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmDataType)).BeginInit();
            this.SuspendLayout();
            // 
            // grdMain
            // 
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.EmbeddedNavigator.Buttons.First.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.First.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.Last.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.Next.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.Prev.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.grdMain.EmbeddedNavigator.TextStringFormat = "";
            this.grdMain.IsLayoutToBeSaved = false;
            this.grdMain.Location = new System.Drawing.Point(0, 0);
            this.grdMain.MainView = this.grvMain;
            this.grdMain.Name = "grdMain";
            this.grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.pceDataType,
            this.pceListData,
            this.txtLength,
            this.txtFieldName,
            this.txtPrompt});
            this.grdMain.Size = new System.Drawing.Size(868, 478);
            this.grdMain.TabIndex = 2;
            this.grdMain.UseEmbeddedNavigator = true;
            this.grdMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvMain});
            this.grdMain.EmbeddedNavigatorButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.grdMain_EmbeddedNavigatorButtonClick);
            // 
            // grvMain
            // 
            this.grvMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colName,
            this.colDataType,
            this.colPrompt,
            this.colLength,
            this.colRangeStart,
            this.colRangeEnd,
            this.colListNames,
            this.colSortNumber,
            this.colInactive});
            this.grvMain.GridControl = this.grdMain;
            this.grvMain.Name = "grvMain";
            this.grvMain.OptionsBehavior.Editable = false;
            this.grvMain.OptionsBehavior.ReadOnly = true;
            this.grvMain.OptionsDetail.EnableMasterViewMode = false;
            this.grvMain.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
            this.grvMain.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.grvMain_CustomRowCellEdit);
            this.grvMain.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.grvMain_InitNewRow);
            this.grvMain.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grvMain_FocusedRowChanged);
            this.grvMain.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.grvMain_InvalidRowException);
            this.grvMain.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.grvMain_ValidateRow);
            // 
            // colID
            // 
            this.colID.Caption = "ID";
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            this.colID.OptionsColumn.AllowEdit = false;
            this.colID.OptionsColumn.ReadOnly = true;
            this.colID.Visible = true;
            this.colID.VisibleIndex = 0;
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.ColumnEdit = this.txtFieldName;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            // 
            // txtFieldName
            // 
            this.txtFieldName.AutoHeight = false;
            this.txtFieldName.MaxLength = 20;
            this.txtFieldName.Name = "txtFieldName";
            // 
            // colDataType
            // 
            this.colDataType.Caption = "Data Type";
            this.colDataType.ColumnEdit = this.pceDataType;
            this.colDataType.FieldName = "DataType";
            this.colDataType.Name = "colDataType";
            this.colDataType.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colDataType.Visible = true;
            this.colDataType.VisibleIndex = 2;
            // 
            // pceDataType
            // 
            this.pceDataType.AutoHeight = false;
            this.pceDataType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pceDataType.Name = "pceDataType";
            this.pceDataType.PopupSizeable = false;
            this.pceDataType.ShowPopupCloseButton = false;
            this.pceDataType.ShowPopupShadow = false;
            this.pceDataType.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.pceDataType_QueryPopUp);
            // 
            // colPrompt
            // 
            this.colPrompt.Caption = "Prompt";
            this.colPrompt.ColumnEdit = this.txtPrompt;
            this.colPrompt.FieldName = "Prompt";
            this.colPrompt.Name = "colPrompt";
            this.colPrompt.Visible = true;
            this.colPrompt.VisibleIndex = 3;
            // 
            // txtPrompt
            // 
            this.txtPrompt.AutoHeight = false;
            this.txtPrompt.MaxLength = 50;
            this.txtPrompt.Name = "txtPrompt";
            // 
            // colLength
            // 
            this.colLength.AppearanceCell.Options.UseTextOptions = true;
            this.colLength.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colLength.Caption = "Length";
            this.colLength.ColumnEdit = this.txtLength;
            this.colLength.DisplayFormat.FormatString = "d";
            this.colLength.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colLength.FieldName = "Length";
            this.colLength.Name = "colLength";
            this.colLength.Visible = true;
            this.colLength.VisibleIndex = 4;
            // 
            // txtLength
            // 
            this.txtLength.AutoHeight = false;
            this.txtLength.Mask.EditMask = "d";
            this.txtLength.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtLength.Mask.UseMaskAsDisplayFormat = true;
            this.txtLength.Name = "txtLength";
            // 
            // colRangeStart
            // 
            this.colRangeStart.AppearanceCell.Options.UseTextOptions = true;
            this.colRangeStart.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colRangeStart.Caption = "Range Start";
            this.colRangeStart.FieldName = "RangeStart";
            this.colRangeStart.Name = "colRangeStart";
            this.colRangeStart.Visible = true;
            this.colRangeStart.VisibleIndex = 5;
            // 
            // colRangeEnd
            // 
            this.colRangeEnd.AppearanceCell.Options.UseTextOptions = true;
            this.colRangeEnd.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colRangeEnd.Caption = "Range End";
            this.colRangeEnd.FieldName = "RangeEnd";
            this.colRangeEnd.Name = "colRangeEnd";
            this.colRangeEnd.Visible = true;
            this.colRangeEnd.VisibleIndex = 6;
            // 
            // colListNames
            // 
            this.colListNames.Caption = "List";
            this.colListNames.ColumnEdit = this.pceListData;
            this.colListNames.FieldName = "ListNames";
            this.colListNames.Name = "colListNames";
            this.colListNames.Visible = true;
            this.colListNames.VisibleIndex = 7;
            // 
            // pceListData
            // 
            this.pceListData.AutoHeight = false;
            this.pceListData.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pceListData.Name = "pceListData";
            this.pceListData.PopupControl = this.pccListData;
            this.pceListData.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.pceListData_Closed);
            this.pceListData.Enter += new System.EventHandler(this.pceListData_Enter);
            // 
            // pccListData
            // 
            this.pccListData.Controls.Add(this.grdListData);
            this.pccListData.Location = new System.Drawing.Point(315, 192);
            this.pccListData.Name = "pccListData";
            this.pccListData.Size = new System.Drawing.Size(290, 229);
            this.pccListData.TabIndex = 20;
            // 
            // grdListData
            // 
            this.grdListData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdListData.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.grdListData.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdListData.EmbeddedNavigator.Buttons.First.Enabled = false;
            this.grdListData.EmbeddedNavigator.Buttons.First.Visible = false;
            this.grdListData.EmbeddedNavigator.Buttons.Last.Enabled = false;
            this.grdListData.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.grdListData.EmbeddedNavigator.Buttons.Next.Enabled = false;
            this.grdListData.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.grdListData.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            this.grdListData.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.grdListData.EmbeddedNavigator.Buttons.Prev.Enabled = false;
            this.grdListData.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.grdListData.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            this.grdListData.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.grdListData.EmbeddedNavigator.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.Near;
            this.grdListData.IsLayoutToBeSaved = false;
            this.grdListData.Location = new System.Drawing.Point(0, 0);
            this.grdListData.MainView = this.grvListData;
            this.grdListData.MenuManager = this.bmDataType;
            this.grdListData.Name = "grdListData";
            this.grdListData.ShowOnlyPredefinedDetails = true;
            this.grdListData.Size = new System.Drawing.Size(290, 229);
            this.grdListData.TabIndex = 0;
            this.grdListData.UseEmbeddedNavigator = true;
            this.grdListData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvListData});
            this.grdListData.EmbeddedNavigatorButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.grdListData_EmbeddedNavigatorButtonClick);
            // 
            // grvListData
            // 
            this.grvListData.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colListDataID,
            this.colListDataName});
            this.grvListData.GridControl = this.grdListData;
            this.grvListData.Name = "grvListData";
            this.grvListData.OptionsBehavior.Editable = false;
            this.grvListData.OptionsBehavior.ReadOnly = true;
            this.grvListData.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
            this.grvListData.OptionsView.ShowGroupPanel = false;
            this.grvListData.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.grvListData_ValidateRow);
            // 
            // colListDataID
            // 
            this.colListDataID.Caption = "ID";
            this.colListDataID.FieldName = "ID";
            this.colListDataID.Name = "colListDataID";
            this.colListDataID.OptionsColumn.AllowEdit = false;
            this.colListDataID.OptionsColumn.ReadOnly = true;
            this.colListDataID.Visible = true;
            this.colListDataID.VisibleIndex = 0;
            this.colListDataID.Width = 70;
            // 
            // colListDataName
            // 
            this.colListDataName.Caption = "Name";
            this.colListDataName.FieldName = "Name";
            this.colListDataName.Name = "colListDataName";
            this.colListDataName.Visible = true;
            this.colListDataName.VisibleIndex = 1;
            this.colListDataName.Width = 305;
            // 
            // bmDataType
            // 
            this.bmDataType.DockingEnabled = false;
            this.bmDataType.Form = this;
            this.bmDataType.MaxItemId = 29;
            // 
            // colSortNumber
            // 
            this.colSortNumber.Caption = "Sort Number";
            this.colSortNumber.FieldName = "SortNumber";
            this.colSortNumber.Name = "colSortNumber";
            this.colSortNumber.Visible = true;
            this.colSortNumber.VisibleIndex = 8;
            // 
            // colInactive
            // 
            this.colInactive.Caption = "Inactive ?";
            this.colInactive.FieldName = "Inactive";
            this.colInactive.Name = "colInactive";
            this.colInactive.Visible = true;
            // 
            // GridCustomFieldDesigner
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pccListData);
            this.Controls.Add(this.grdMain);
            this.Name = "GridCustomFieldDesigner";
            this.Size = new System.Drawing.Size(868, 478);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFieldName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pceDataType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrompt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pceListData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pccListData)).EndInit();
            this.pccListData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdListData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvListData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmDataType)).EndInit();
            this.ResumeLayout(false);

        }
        
        #endregion

        private WinApp.Editors.Controls.BaseGrid grdMain;
        private WinApp.Editors.Controls.BaseGridView grvMain;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtFieldName;
        private DevExpress.XtraGrid.Columns.GridColumn colDataType;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit pceDataType;
        private DevExpress.XtraGrid.Columns.GridColumn colPrompt;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtPrompt;
        private DevExpress.XtraGrid.Columns.GridColumn colLength;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtLength;
        private DevExpress.XtraGrid.Columns.GridColumn colRangeStart;
        private DevExpress.XtraGrid.Columns.GridColumn colRangeEnd;
        private DevExpress.XtraGrid.Columns.GridColumn colListNames;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit pceListData;
        private DevExpress.XtraGrid.Columns.GridColumn colSortNumber;
        private DevExpress.XtraBars.BarManager bmDataType;
        protected DevExpress.XtraEditors.PopupContainerControl pccListData;
        private WinApp.Editors.Controls.BaseGrid grdListData;
        private WinApp.Editors.Controls.BaseGridView grvListData;
        private DevExpress.XtraGrid.Columns.GridColumn colListDataID;
        private DevExpress.XtraGrid.Columns.GridColumn colListDataName;
        private DevExpress.XtraGrid.Columns.GridColumn colInactive;
    }
}
