namespace WinApp.GeneralModules.Modules.TaskManagement
{
    using System;
    using System.Windows.Forms;
    /// <summary>
    /// Task management main form
    /// </summary>
    partial class TaskDashboardControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The rg assigned to me
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit rgAssignedToMe;
        /// <summary>
        /// The rg assigned to all
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit rgAssignedToAll;
        /// <summary>
        /// The BGRD task main
        /// </summary>
        private Editors.Controls.BaseGrid grdTaskMain;
        /// <summary>
        /// The BGV task main
        /// </summary>
        private Editors.Controls.BaseGridView grvTaskMain;
        /// <summary>
        /// The col ID
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        /// <summary>
        /// The col priority
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colPriority;
        /// <summary>
        /// The col subject
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colSubject;
        /// <summary>
        /// The col due date
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate;
        /// <summary>
        /// The col creator
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colCreator;
        /// <summary>
        /// The col assigned to
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colAssignedTo;
        /// <summary>
        /// The col status
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        /// <summary>
        /// The lkp priority
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lkpPriority;
        
        /// <summary>
        /// The lkp status
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lkpStatus;
        /// <summary>
        /// The pnl main
        /// </summary>
        private Panel pnlMain;
        /// <summary>
        /// The LCI panel
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem lciPanel;
        private Panel pnlTop;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private StatuesCheckedComboxEdit cboStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colEntityName;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskDashboardControl));
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();            
            this.colSubject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriority = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lkpPriority = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lkpStatus = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCreator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssignedTo = new DevExpress.XtraGrid.Columns.GridColumn(); 
            this.rgAssignedToMe = new DevExpress.XtraEditors.CheckEdit();
            this.rgAssignedToAll = new DevExpress.XtraEditors.CheckEdit();
            this.grdTaskMain = new Editors.Controls.BaseGrid();
            this.grvTaskMain = new Editors.Controls.BaseGridView();
            this.colEntityName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.cboStatus = new WinApp.GeneralModules.Modules.TaskManagement.TaskDashboardControl.StatuesCheckedComboxEdit();
            this.lciPanel = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).BeginInit();
            this.lcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcgModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgAssignedToMe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgAssignedToAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTaskMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvTaskMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // lcMain
            // 
            this.lcMain.Controls.Add(this.pnlMain);
            this.lcMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(383, 161, 250, 350);
            this.lcMain.Size = new System.Drawing.Size(878, 475);
            // 
            // lcgModule
            // 
            this.lcgModule.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciPanel});
            this.lcgModule.Size = new System.Drawing.Size(878, 475);
            // 
            // colID
            // 
            this.colID.Caption = "ID";
            this.colID.FieldName = "ID";
            this.colID.MinWidth = 23;
            this.colID.Name = "colID";
            this.colID.Visible = true;
            this.colID.VisibleIndex = 0;
            this.colID.Width = 87;
            // 
            // colSubject
            // 
            this.colSubject.Caption = "Subject";
            this.colSubject.FieldName = "Name";
            this.colSubject.MinWidth = 23;
            this.colSubject.Name = "colSubject";
            this.colSubject.Visible = true;
            this.colSubject.VisibleIndex = 2;
            this.colSubject.Width = 87;
            // 
            // colPriority
            // 
            this.colPriority.Caption = "Priority";
            this.colPriority.ColumnEdit = this.lkpPriority;
            this.colPriority.FieldName = "PriorityID";            
            this.colPriority.MinWidth = 23;
            this.colPriority.Name = "colPriority";
            this.colPriority.Visible = true;
            this.colPriority.VisibleIndex = 1;
            this.colPriority.Width = 87;
            // 
            // lkpPriority
            //             
            this.lkpPriority.AutoHeight = false;
            this.lkpPriority.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpPriority.Name = "lkpPriority";
            this.lkpPriority.NullText = "";            
            // 
            // colDueDate
            // 
            this.colDueDate.Caption = "Due Date";
            this.colDueDate.FieldName = "DueDate";
            this.colDueDate.MinWidth = 23;
            this.colDueDate.Name = "colDueDate";
            this.colDueDate.Visible = true;
            this.colDueDate.VisibleIndex = 3;
            this.colDueDate.Width = 87;
            // 
            // colStatus
            // 
            this.colStatus.Caption = "Status";
            this.colStatus.ColumnEdit = this.lkpStatus;
            this.colStatus.FieldName = "StatusID";
            this.colStatus.MinWidth = 23;
            this.colStatus.Name = "colStatus";
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 4;
            this.colStatus.Width = 87;
            // 
            // lkpStatus
            // 
            this.lkpStatus.AutoHeight = false;
            this.lkpStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});            
            this.lkpStatus.Name = "lkpStatus";
            this.lkpStatus.NullText = "";            
            // 
            // colCreator
            // 
            this.colCreator.Caption = "Creator";
            this.colCreator.FieldName = "CreatorName";
            this.colCreator.MinWidth = 23;
            this.colCreator.Name = "colCreator";
            this.colCreator.Visible = true;
            this.colCreator.VisibleIndex = 5;
            this.colCreator.Width = 87;
            // 
            // colAssignedTo
            // 
            this.colAssignedTo.Caption = "Assigned To";
            this.colAssignedTo.FieldName = "AssignedTo";
            this.colAssignedTo.MinWidth = 23;
            this.colAssignedTo.Name = "colAssignedTo";
            this.colAssignedTo.Visible = true;
            this.colAssignedTo.VisibleIndex = 6;
            this.colAssignedTo.Width = 87;
            // 
            // rgAssignedToMe
            // 
            this.rgAssignedToMe.Location = new System.Drawing.Point(20, 2);
            this.rgAssignedToMe.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rgAssignedToMe.Name = "rgAssignedToMe";
            this.rgAssignedToMe.Properties.Caption = "Assigned to Me";
            this.rgAssignedToMe.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rgAssignedToMe.Properties.RadioGroupIndex = 0;
            this.rgAssignedToMe.Size = new System.Drawing.Size(177, 20);
            this.rgAssignedToMe.TabIndex = 1;
            this.rgAssignedToMe.TabStop = false;
            this.rgAssignedToMe.CheckedChanged += new System.EventHandler(this.rgAssignedType_CheckedChanged);
            // 
            // rgAssignedToAll
            // 
            this.rgAssignedToAll.Location = new System.Drawing.Point(140, 2);
            this.rgAssignedToAll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rgAssignedToAll.Name = "rgAssignedToAll";
            this.rgAssignedToAll.Properties.Caption = "Assigned to All";
            this.rgAssignedToAll.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rgAssignedToAll.Properties.RadioGroupIndex = 0;
            this.rgAssignedToAll.Size = new System.Drawing.Size(118, 20);
            this.rgAssignedToAll.TabIndex = 2;
            this.rgAssignedToAll.TabStop = false;
            this.rgAssignedToAll.CheckedChanged += new System.EventHandler(this.rgAssignedType_CheckedChanged);
            // 
            // grdTaskMain
            // 
            this.grdTaskMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdTaskMain.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grdTaskMain.IsLayoutToBeSaved = true;
            this.grdTaskMain.Location = new System.Drawing.Point(0, 25);
            this.grdTaskMain.MainView = this.grvTaskMain;
            this.grdTaskMain.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grdTaskMain.Name = "grdTaskMain";
            this.grdTaskMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lkpPriority,
            this.lkpStatus});
            this.grdTaskMain.Size = new System.Drawing.Size(870, 421);
            this.grdTaskMain.TabIndex = 4;
            this.grdTaskMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvTaskMain});
            
            // 
            // grvTaskMain
            // 
            this.grvTaskMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colSubject,
            this.colPriority,
            this.colDueDate,
            this.colStatus,
            this.colCreator,
            this.colAssignedTo,
            this.colEntityName});
            this.grvTaskMain.DetailHeight = 377;
            this.grvTaskMain.GridControl = this.grdTaskMain;
            this.grvTaskMain.Name = "grvTaskMain";            
            this.grvTaskMain.OptionsBehavior.Editable = false;
            this.grvTaskMain.OptionsBehavior.ReadOnly = true;
            this.grvTaskMain.OptionsFilter.UseNewCustomFilterDialog = true;
            this.grvTaskMain.OptionsView.ShowAutoFilterRow = true;
            this.grvTaskMain.OptionsView.ShowFooter = true;
            // 
            // colEntityName
            // 
            this.colEntityName.Caption = "Patient Name";
            this.colEntityName.FieldName = "EntityName";
            this.colEntityName.Name = "colEntityName";
            this.colEntityName.Visible = true;
            this.colEntityName.VisibleIndex = 7;
            this.colEntityName.Width = 87;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grdTaskMain);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Location = new System.Drawing.Point(4, 25);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(870, 446);
            this.pnlMain.TabIndex = 5;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblStatus);
            this.pnlTop.Controls.Add(this.cboStatus);
            this.pnlTop.Controls.Add(this.rgAssignedToAll);
            this.pnlTop.Controls.Add(this.rgAssignedToMe);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(870, 25);
            this.pnlTop.TabIndex = 5;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(280, 4);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(39, 14);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "Status";
            // 
            // cboStatus
            // 
            this.cboStatus.EditValue = "";
            this.cboStatus.Items = ((System.Collections.Generic.IList<WinApp.Objects.IDName>)(resources.GetObject("cboStatus.Items")));
            this.cboStatus.Location = new System.Drawing.Point(323, 2);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});            
            this.cboStatus.Size = new System.Drawing.Size(90, 20);
            this.cboStatus.TabIndex = 3;
            // 
            // lciPanel
            // 
            this.lciPanel.Control = this.pnlMain;
            this.lciPanel.CustomizationFormText = "lciPanel";
            this.lciPanel.Location = new System.Drawing.Point(0, 0);
            this.lciPanel.Name = "lciPanel";
            this.lciPanel.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lciPanel.Size = new System.Drawing.Size(870, 446);
            this.lciPanel.TextSize = new System.Drawing.Size(0, 0);
            this.lciPanel.TextVisible = false;
            // 
            // TaskDashboardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Name = "TaskDashboardControl";
            this.Size = new System.Drawing.Size(878, 475);
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).EndInit();
            this.lcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lcgModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgAssignedToMe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgAssignedToAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTaskMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvTaskMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPanel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
