namespace WinApp.GeneralModules.Modules.WorkflowManagement
{
    partial class WorkflowInstanceDialog
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lblWorkflowName = new DevExpress.XtraEditors.LabelControl();
            this.lblWorkflow = new DevExpress.XtraEditors.LabelControl();
            this.grdTask = new WinApp.Editors.Controls.BaseGrid();
            this.grvTask = new WinApp.Editors.Controls.BaseGridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaskName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lkpTask = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAssignedUserGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lkpUserGroup = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAssignedToUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lkpUser = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lkpStatus = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.btnStart = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpUserGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // lblWorkflowName
            // 
            this.lblWorkflowName.Location = new System.Drawing.Point(12, 12);
            this.lblWorkflowName.Name = "lblWorkflowName";
            this.lblWorkflowName.Size = new System.Drawing.Size(87, 14);
            this.lblWorkflowName.TabIndex = 0;
            this.lblWorkflowName.Text = "Workflow Name";
            // 
            // lblWorkflow
            // 
            this.lblWorkflow.Location = new System.Drawing.Point(102, 12);
            this.lblWorkflow.Name = "lblWorkflow";
            this.lblWorkflow.Size = new System.Drawing.Size(127, 14);
            this.lblWorkflow.TabIndex = 1;
            this.lblWorkflow.Text = "Name for the workflow";
            // 
            // grdTask
            // 
            this.grdTask.IsLayoutToBeSaved = false;
            this.grdTask.Location = new System.Drawing.Point(12, 31);
            this.grdTask.MainView = this.grvTask;
            this.grdTask.Name = "grdTask";
            this.grdTask.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lkpTask,
            this.lkpUserGroup,
            this.lkpUser,
            this.lkpStatus});
            this.grdTask.ShowOnlyPredefinedDetails = true;
            this.grdTask.Size = new System.Drawing.Size(848, 286);
            this.grdTask.TabIndex = 2;
            this.grdTask.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvTask});
            // 
            // grvTask
            // 
            this.grvTask.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colTaskName,
            this.colAssignedUserGroup,
            this.colAssignedToUser,
            this.colStatus});
            this.grvTask.GridControl = this.grdTask;
            this.grvTask.Name = "grvTask";
            this.grvTask.OptionsBehavior.Editable = false;
            this.grvTask.OptionsBehavior.ReadOnly = true;
            this.grvTask.OptionsDetail.EnableMasterViewMode = false;
            this.grvTask.OptionsView.ShowGroupPanel = false;
            this.grvTask.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grvTask_FocusedRowChanged);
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
            this.colTaskName.ColumnEdit = this.lkpTask;
            this.colTaskName.FieldName = "TaskID";
            this.colTaskName.Name = "colTaskName";
            this.colTaskName.OptionsColumn.AllowEdit = false;
            this.colTaskName.OptionsColumn.ReadOnly = true;
            this.colTaskName.Visible = true;
            this.colTaskName.VisibleIndex = 0;
            // 
            // lkpTask
            // 
            this.lkpTask.AutoHeight = false;
            this.lkpTask.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpTask.Name = "lkpTask";
            this.lkpTask.NullText = "";
            // 
            // colAssignedUserGroup
            // 
            this.colAssignedUserGroup.Caption = "Assigned To User Group";
            this.colAssignedUserGroup.ColumnEdit = this.lkpUserGroup;
            this.colAssignedUserGroup.FieldName = "AssignedToUserGroupID";
            this.colAssignedUserGroup.Name = "colAssignedUserGroup";
            this.colAssignedUserGroup.Visible = true;
            this.colAssignedUserGroup.VisibleIndex = 1;
            // 
            // lkpUserGroup
            // 
            this.lkpUserGroup.AutoHeight = false;
            this.lkpUserGroup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpUserGroup.Name = "lkpUserGroup";
            this.lkpUserGroup.NullText = "";
            // 
            // colAssignedToUser
            // 
            this.colAssignedToUser.Caption = "Assigned To User";
            this.colAssignedToUser.ColumnEdit = this.lkpUser;
            this.colAssignedToUser.FieldName = "AssignedToUserID";
            this.colAssignedToUser.Name = "colAssignedToUser";
            this.colAssignedToUser.Visible = true;
            this.colAssignedToUser.VisibleIndex = 2;
            // 
            // lkpUser
            // 
            this.lkpUser.AutoHeight = false;
            this.lkpUser.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpUser.Name = "lkpUser";
            this.lkpUser.NullText = "";
            // 
            // colStatus
            // 
            this.colStatus.Caption = "Status";
            this.colStatus.ColumnEdit = this.lkpStatus;
            this.colStatus.FieldName = "StatusID";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.OptionsColumn.ReadOnly = true;
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 3;
            // 
            // lkpStatus
            // 
            this.lkpStatus.AutoHeight = false;
            this.lkpStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpStatus.Name = "lkpStatus";
            this.lkpStatus.NullText = "";
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStart.Location = new System.Drawing.Point(12, 328);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 23);
            this.btnStart.TabIndex = 3;
            this.btnStart.Text = "Save && Start";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.Location = new System.Drawing.Point(93, 328);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // WorkflowInstanceDialog
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(872, 356);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.lblWorkflow);
            this.Controls.Add(this.lblWorkflowName);
            this.Controls.Add(this.grdTask);
            this.Name = "WorkflowDetailDialog";
            this.Text = "Workflow";
            this.Controls.SetChildIndex(this.grdTask, 0);
            this.Controls.SetChildIndex(this.lblWorkflowName, 0);
            this.Controls.SetChildIndex(this.lblWorkflow, 0);
            this.Controls.SetChildIndex(this.btnStart, 0);
            this.Controls.SetChildIndex(this.btnDelete, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grdTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpUserGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblWorkflowName;
        private DevExpress.XtraEditors.LabelControl lblWorkflow;
        private WinApp.Editors.Controls.BaseGrid grdTask;
        private WinApp.Editors.Controls.BaseGridView grvTask;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colTaskName;
        private DevExpress.XtraGrid.Columns.GridColumn colAssignedUserGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colAssignedToUser;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lkpTask;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lkpUserGroup;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lkpUser;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lkpStatus;
        private DevExpress.XtraEditors.SimpleButton btnStart;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
    }
}
