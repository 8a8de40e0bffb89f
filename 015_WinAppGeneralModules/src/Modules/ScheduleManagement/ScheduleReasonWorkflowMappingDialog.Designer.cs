namespace WinApp.GeneralModules.Modules.ScheduleManagement
{
    partial class ScheduleReasonWorkflowMappingDialog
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
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.grdMain = new WinApp.Editors.Controls.BaseGrid();
            this.grvMain = new WinApp.Editors.Controls.BaseGridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colScheduleStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riScheduleStatus = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colWorkflowName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riWorkflow = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colWorkflow = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).BeginInit();
            this.pnlOkCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riScheduleStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riWorkflow)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            // 
            // 
            // 
            this.pnlOkCancel.ApplyButton.Location = new System.Drawing.Point(314, 5);
            this.pnlOkCancel.ApplyButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pnlOkCancel.ApplyButton.ToolTip = "F2";
            this.pnlOkCancel.ApplyButtonVisible = true;
            // 
            // 
            // 
            this.pnlOkCancel.ApplyNewButton.Location = new System.Drawing.Point(232, 5);
            this.pnlOkCancel.ApplyNewButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pnlOkCancel.ApplyNewButtonVisible = true;
            // 
            // 
            // 
            this.pnlOkCancel.CancelButton.Location = new System.Drawing.Point(476, 5);
            this.pnlOkCancel.CancelButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 279);
            this.pnlOkCancel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // 
            // 
            // 
            this.pnlOkCancel.OkButton.Location = new System.Drawing.Point(394, 5);
            this.pnlOkCancel.OkButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pnlOkCancel.OkButton.ToolTip = "F3";
            this.pnlOkCancel.Size = new System.Drawing.Size(555, 33);
            // 
            // grdMain
            // 
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.Edit.Visible = false;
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
            this.grdMain.EmbeddedNavigator.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.Center;
            this.grdMain.IsLayoutToBeSaved = false;
            gridLevelNode1.RelationName = "Level1";
            this.grdMain.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.grdMain.Location = new System.Drawing.Point(0, 0);
            this.grdMain.MainView = this.grvMain;
            this.grdMain.Name = "grdMain";
            this.grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riScheduleStatus,
            this.riWorkflow});
            this.grdMain.ShowOnlyPredefinedDetails = true;
            this.grdMain.Size = new System.Drawing.Size(555, 279);
            this.grdMain.TabIndex = 0;
            this.grdMain.UseEmbeddedNavigator = true;
            this.grdMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvMain});
            this.grdMain.EmbeddedNavigatorButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.grdMain_EmbeddedNavigatorButtonClick);
            // 
            // grvMain
            // 
            this.grvMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colScheduleStatus,
            this.colWorkflowName,
            this.colWorkflow});
            this.grvMain.GridControl = this.grdMain;
            this.grvMain.Name = "grvMain";
            this.grvMain.OptionsBehavior.Editable = false;
            this.grvMain.OptionsBehavior.ReadOnly = true;
            this.grvMain.OptionsDetail.EnableMasterViewMode = false;
            this.grvMain.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.grvMain.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colScheduleStatus, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.grvMain.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.grv_InvalidRowException);
            this.grvMain.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.grvMain_ValidateRow);
            this.grvMain.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.grvMain_CustomUnboundColumnData);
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
            this.colID.Width = 100;
            // 
            // colScheduleStatus
            // 
            this.colScheduleStatus.Caption = "Status";
            this.colScheduleStatus.ColumnEdit = this.riScheduleStatus;
            this.colScheduleStatus.FieldName = "ScheduleStatusID";
            this.colScheduleStatus.Name = "colScheduleStatus";
            this.colScheduleStatus.Visible = true;
            this.colScheduleStatus.VisibleIndex = 1;
            this.colScheduleStatus.Width = 167;
            // 
            // riScheduleStatus
            // 
            this.riScheduleStatus.AutoHeight = false;
            this.riScheduleStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riScheduleStatus.Name = "riScheduleStatus";
            // 
            // colWorkflowName
            // 
            this.colWorkflowName.Caption = "Workflow";
            this.colWorkflowName.ColumnEdit = this.riWorkflow;
            this.colWorkflowName.FieldName = "WorkflowName";
            this.colWorkflowName.Name = "colWorkflowName";
            this.colWorkflowName.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colWorkflowName.Visible = true;
            this.colWorkflowName.VisibleIndex = 2;
            this.colWorkflowName.Width = 452;
            // 
            // riWorkflow
            // 
            this.riWorkflow.AutoHeight = false;
            this.riWorkflow.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
            this.riWorkflow.Name = "riWorkflow";
            this.riWorkflow.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.riWorkflow.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.riWorkflow_ButtonClick);
            // 
            // colWorkflow
            // 
            this.colWorkflow.Caption = "Workflows";
            this.colWorkflow.FieldName = "WorkflowIDs";
            this.colWorkflow.Name = "colWorkflow";
            this.colWorkflow.Width = 648;
            // 
            // ScheduleReasonWorkflowMappingDialog
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(555, 312);
            this.Controls.Add(this.grdMain);
            this.Margin = new System.Windows.Forms.Padding(7, 7, 7, 7);
            this.Name = "ScheduleReasonWorkflowMappingDialog";
            this.Text = "Workflow Mapping";
            this.Controls.SetChildIndex(this.pnlOkCancel, 0);
            this.Controls.SetChildIndex(this.grdMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).EndInit();
            this.pnlOkCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riScheduleStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riWorkflow)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private WinApp.Editors.Controls.BaseGrid grdMain;
        private WinApp.Editors.Controls.BaseGridView grvMain;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colScheduleStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colWorkflow;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit riScheduleStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colWorkflowName;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit riWorkflow;
    }
}
