namespace WinApp.GeneralModules.Modules.WorkflowManagement {
    partial class MultiWorkflowInstanceDialog {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaskName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssignedUserGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riAssignedToUserGroupID = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAssignedToUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riStatusID = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.grdWorkflowInstanceTask = new WinApp.Editors.Controls.BaseGrid();
            this.grvWorkflowUser = new WinApp.Editors.Controls.BaseGridView();
            this.ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaskID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riTask = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAssignedToUserGroupID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssignedToUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riAssignedToUserID = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colStatusID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdWorkflowInstance = new WinApp.Editors.Controls.BaseGrid();
            this.grvWorkflow = new WinApp.Editors.Controls.BaseGridView();
            this.colWorkflowID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWorkflowName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlMain = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).BeginInit();
            this.pnlOkCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.riAssignedToUserGroupID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riStatusID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdWorkflowInstanceTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvWorkflowUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riAssignedToUserID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdWorkflowInstance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvWorkflow)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            // 
            // pnlOkCancel.ApplyButton
            // 
            this.pnlOkCancel.ApplyButton.Location = new System.Drawing.Point(1054, 10);
            this.pnlOkCancel.ApplyButton.Margin = new System.Windows.Forms.Padding(4);
            this.pnlOkCancel.ApplyButton.ToolTip = "F2";
            this.pnlOkCancel.ApplyButtonVisible = true;
            // 
            // pnlOkCancel.ApplyNewButton
            // 
            this.pnlOkCancel.ApplyNewButton.Location = new System.Drawing.Point(891, 10);
            this.pnlOkCancel.ApplyNewButton.Margin = new System.Windows.Forms.Padding(4);
            this.pnlOkCancel.ApplyNewButtonVisible = true;
            // 
            // pnlOkCancel.CancelButton
            // 
            this.pnlOkCancel.CancelButton.Location = new System.Drawing.Point(1378, 10);
            this.pnlOkCancel.CancelButton.Margin = new System.Windows.Forms.Padding(4);
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 703);
            this.pnlOkCancel.Margin = new System.Windows.Forms.Padding(4);
            // 
            // pnlOkCancel.OkButton
            // 
            this.pnlOkCancel.OkButton.Location = new System.Drawing.Point(1214, 10);
            this.pnlOkCancel.OkButton.Margin = new System.Windows.Forms.Padding(4);
            this.pnlOkCancel.OkButton.ToolTip = "F3";
            this.pnlOkCancel.Size = new System.Drawing.Size(1535, 66);
            // 
            // colID
            // 
            this.colID.Caption = "ID";
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            // 
            // colTaskName
            // 
            this.colTaskName.Caption = "Name";
            this.colTaskName.FieldName = "TaskID";
            this.colTaskName.Name = "colTaskName";
            this.colTaskName.OptionsColumn.AllowEdit = false;
            this.colTaskName.OptionsColumn.ReadOnly = true;
            this.colTaskName.Visible = true;
            this.colTaskName.VisibleIndex = 0;
            // 
            // colAssignedUserGroup
            // 
            this.colAssignedUserGroup.Caption = "Assigned To User Group";
            this.colAssignedUserGroup.ColumnEdit = this.riAssignedToUserGroupID;
            this.colAssignedUserGroup.FieldName = "AssignedToUserGroupID";
            this.colAssignedUserGroup.Name = "colAssignedUserGroup";
            this.colAssignedUserGroup.Visible = true;
            this.colAssignedUserGroup.VisibleIndex = 1;
            // 
            // riAssignedToUserGroupID
            // 
            this.riAssignedToUserGroupID.AutoHeight = false;
            this.riAssignedToUserGroupID.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riAssignedToUserGroupID.Name = "riAssignedToUserGroupID";
            this.riAssignedToUserGroupID.NullText = "";
            // 
            // colAssignedToUser
            // 
            this.colAssignedToUser.Caption = "Assigned To User";
            this.colAssignedToUser.FieldName = "AssignedToUserID";
            this.colAssignedToUser.Name = "colAssignedToUser";
            this.colAssignedToUser.Visible = true;
            this.colAssignedToUser.VisibleIndex = 2;
            // 
            // colStatus
            // 
            this.colStatus.Caption = "Status";
            this.colStatus.ColumnEdit = this.riStatusID;
            this.colStatus.FieldName = "StatusID";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.OptionsColumn.ReadOnly = true;
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 3;
            // 
            // riStatusID
            // 
            this.riStatusID.AutoHeight = false;
            this.riStatusID.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riStatusID.Name = "riStatusID";
            this.riStatusID.NullText = "";
            // 
            // grdWorkflowInstanceTask
            // 
            this.grdWorkflowInstanceTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdWorkflowInstanceTask.IsLayoutToBeSaved = false;
            this.grdWorkflowInstanceTask.Location = new System.Drawing.Point(278, 0);
            this.grdWorkflowInstanceTask.MainView = this.grvWorkflowUser;
            this.grdWorkflowInstanceTask.Name = "grdWorkflowInstanceTask";
            this.grdWorkflowInstanceTask.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riTask,
            this.riAssignedToUserGroupID,
            this.riAssignedToUserID,
            this.riStatusID});
            this.grdWorkflowInstanceTask.ShowOnlyPredefinedDetails = true;
            this.grdWorkflowInstanceTask.Size = new System.Drawing.Size(1257, 703);
            this.grdWorkflowInstanceTask.TabIndex = 82;
            this.grdWorkflowInstanceTask.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvWorkflowUser});
            // 
            // grvWorkflowUser
            // 
            this.grvWorkflowUser.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ID,
            this.colTaskID,
            this.colAssignedToUserGroupID,
            this.colAssignedToUserID,
            this.colStatusID});
            this.grvWorkflowUser.GridControl = this.grdWorkflowInstanceTask;
            this.grvWorkflowUser.Name = "grvWorkflowUser";
            this.grvWorkflowUser.OptionsBehavior.Editable = false;
            this.grvWorkflowUser.OptionsBehavior.ReadOnly = true;
            this.grvWorkflowUser.OptionsDetail.EnableMasterViewMode = false;
            this.grvWorkflowUser.OptionsView.ShowGroupPanel = false;
            this.grvWorkflowUser.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grvWorkflowInstanceTask_FocusedRowChanged);
            // 
            // ID
            // 
            this.ID.Caption = "ID";
            this.ID.FieldName = "ID";
            this.ID.Name = "ID";
            // 
            // colTaskID
            // 
            this.colTaskID.Caption = "Name";
            this.colTaskID.ColumnEdit = this.riTask;
            this.colTaskID.FieldName = "TaskID";
            this.colTaskID.Name = "colTaskID";
            this.colTaskID.OptionsColumn.AllowEdit = false;
            this.colTaskID.OptionsColumn.ReadOnly = true;
            this.colTaskID.Visible = true;
            this.colTaskID.VisibleIndex = 0;
            // 
            // riTask
            // 
            this.riTask.AutoHeight = false;
            this.riTask.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riTask.Name = "riTask";
            this.riTask.NullText = "";
            // 
            // colAssignedToUserGroupID
            // 
            this.colAssignedToUserGroupID.Caption = "Assigned To User Group";
            this.colAssignedToUserGroupID.ColumnEdit = this.riAssignedToUserGroupID;
            this.colAssignedToUserGroupID.FieldName = "AssignedToUserGroupID";
            this.colAssignedToUserGroupID.Name = "colAssignedToUserGroupID";
            this.colAssignedToUserGroupID.Visible = true;
            this.colAssignedToUserGroupID.VisibleIndex = 1;
            // 
            // colAssignedToUserID
            // 
            this.colAssignedToUserID.Caption = "Assigned To User";
            this.colAssignedToUserID.ColumnEdit = this.riAssignedToUserID;
            this.colAssignedToUserID.FieldName = "AssignedToUserID";
            this.colAssignedToUserID.Name = "colAssignedToUserID";
            this.colAssignedToUserID.Visible = true;
            this.colAssignedToUserID.VisibleIndex = 2;
            // 
            // riAssignedToUserID
            // 
            this.riAssignedToUserID.AutoHeight = false;
            this.riAssignedToUserID.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riAssignedToUserID.Name = "riAssignedToUserID";
            this.riAssignedToUserID.NullText = "";
            // 
            // colStatusID
            // 
            this.colStatusID.Caption = "Status";
            this.colStatusID.ColumnEdit = this.riStatusID;
            this.colStatusID.FieldName = "StatusID";
            this.colStatusID.Name = "colStatusID";
            this.colStatusID.OptionsColumn.AllowEdit = false;
            this.colStatusID.OptionsColumn.ReadOnly = true;
            this.colStatusID.Visible = true;
            this.colStatusID.VisibleIndex = 3;
            // 
            // grdWorkflowInstance
            // 
            this.grdWorkflowInstance.Dock = System.Windows.Forms.DockStyle.Left;
            this.grdWorkflowInstance.IsLayoutToBeSaved = false;
            this.grdWorkflowInstance.Location = new System.Drawing.Point(0, 0);
            this.grdWorkflowInstance.MainView = this.grvWorkflow;
            this.grdWorkflowInstance.Name = "grdWorkflowInstance";
            this.grdWorkflowInstance.ShowOnlyPredefinedDetails = true;
            this.grdWorkflowInstance.Size = new System.Drawing.Size(278, 703);
            this.grdWorkflowInstance.TabIndex = 84;
            this.grdWorkflowInstance.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvWorkflow});
            // 
            // grvWorkflow
            // 
            this.grvWorkflow.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colWorkflowID,
            this.colWorkflowName});
            this.grvWorkflow.GridControl = this.grdWorkflowInstance;
            this.grvWorkflow.Name = "grvWorkflow";
            this.grvWorkflow.OptionsBehavior.Editable = false;
            this.grvWorkflow.OptionsBehavior.ReadOnly = true;
            this.grvWorkflow.OptionsDetail.EnableMasterViewMode = false;
            this.grvWorkflow.OptionsView.ShowGroupPanel = false;
            this.grvWorkflow.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grvWorkflow_FocusedRowChanged);
            // 
            // colWorkflowID
            // 
            this.colWorkflowID.Caption = "ID";
            this.colWorkflowID.FieldName = "ID";
            this.colWorkflowID.Name = "colWorkflowID";
            // 
            // colWorkflowName
            // 
            this.colWorkflowName.Caption = "Workflow";
            this.colWorkflowName.FieldName = "WorkFlowName";
            this.colWorkflowName.Name = "colWorkflowName";
            this.colWorkflowName.OptionsColumn.AllowEdit = false;
            this.colWorkflowName.OptionsColumn.ReadOnly = true;
            this.colWorkflowName.Visible = true;
            this.colWorkflowName.VisibleIndex = 0;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grdWorkflowInstanceTask);
            this.pnlMain.Controls.Add(this.grdWorkflowInstance);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1535, 703);
            this.pnlMain.TabIndex = 85;
            // 
            // MultiWorkflowInstanceDialog
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.ClientSize = new System.Drawing.Size(1535, 770);
            this.Controls.Add(this.pnlMain);
            this.Margin = new System.Windows.Forms.Padding(14);
            this.Name = "MultiWorkflowInstanceDialog";
            this.Text = "Workflow Task Users";
            this.Controls.SetChildIndex(this.pnlOkCancel, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).EndInit();
            this.pnlOkCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.riAssignedToUserGroupID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riStatusID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdWorkflowInstanceTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvWorkflowUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riAssignedToUserID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdWorkflowInstance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvWorkflow)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colTaskName;
        private DevExpress.XtraGrid.Columns.GridColumn colAssignedUserGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colAssignedToUser;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private WinApp.Editors.Controls.BaseGrid grdWorkflowInstanceTask;
        private WinApp.Editors.Controls.BaseGridView grvWorkflowUser;
        private DevExpress.XtraGrid.Columns.GridColumn ID;
        private DevExpress.XtraGrid.Columns.GridColumn colTaskID;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit riTask;
        private DevExpress.XtraGrid.Columns.GridColumn colAssignedToUserGroupID;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit riAssignedToUserGroupID;
        private DevExpress.XtraGrid.Columns.GridColumn colAssignedToUserID;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit riAssignedToUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colStatusID;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit riStatusID;
        private WinApp.Editors.Controls.BaseGrid grdWorkflowInstance;
        private WinApp.Editors.Controls.BaseGridView grvWorkflow;
        private DevExpress.XtraGrid.Columns.GridColumn colWorkflowID;
        private DevExpress.XtraGrid.Columns.GridColumn colWorkflowName;
        private System.Windows.Forms.Panel pnlMain;
    }
}
