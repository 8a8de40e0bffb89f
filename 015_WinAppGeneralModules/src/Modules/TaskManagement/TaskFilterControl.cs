/*
 * Builds a one-row task filter bar from DevExpress editors: Me/All options for assignment, a
 * due-date range, and a status dropdown whose popup shows a grid of statuses with a check column.
 * The constructor calls InitializeComponent to create and lay out every control. Most editors are
 * public fields, so the hosting code reads and fills them directly.
 */
using System.Windows.Forms;
using WinApp.Editors.Controls;

namespace WinApp.GeneralModules.Modules.TaskManagement
{
    public class TaskFilterControl : BaseUserControl
    {
        #region Constructors 
        public TaskFilterControl()
        {            
            InitializeComponent();
        }
        #endregion
        #region Protected methods 
        /// <summary>
        /// Releases the designer container only when disposing is true, then lets the base class
        /// finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colID;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPriority;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colSubject;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDueDate;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCreator;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colAssignedTo;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lkpPriority;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lkpStatus;
        /// <summary>
        /// Both options use radio check style with RadioGroupIndex 0, so checking one clears the
        /// other.
        /// </summary>
        public DevExpress.XtraEditors.CheckEdit rgAssignedToAll;
        public DevExpress.XtraEditors.CheckEdit rgAssignedToMe;
        public DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lkpUser;
        public DevExpress.XtraEditors.DateEdit deDueEnd;
        public DevExpress.XtraEditors.LabelControl lblDueDateTo;
        public DevExpress.XtraEditors.DateEdit deDueStart;
        public DevExpress.XtraEditors.LabelControl lblAssignedTo;
        public DevExpress.XtraEditors.LabelControl lblDueDate;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCreatedDate;
        /// <summary>
        /// Popup panel bound as the PopupControl of pceStatus; it is filled by grdSatus.
        /// </summary>
        public DevExpress.XtraEditors.PopupContainerControl pccStatus;
        public BaseGrid grdSatus;
        /// <summary>
        /// Shows Flag as a check box and Name as text; the view is set non-editable and read-only.
        /// </summary>
        public BaseGridView grvStatus;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colSelected;
        public DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkSelected;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colName;
        public DevExpress.XtraEditors.PopupContainerEdit pceStatus;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private DevExpress.XtraBars.BarDockControl barDockControl1;

        /// <summary>
        /// BeginInit and SuspendLayout are paired with EndInit and ResumeLayout, so all properties
        /// apply as one batch before layout runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.colID = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colSubject = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colPriority = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.lkpPriority = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDueDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colStatus = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.lkpStatus = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCreator = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.lkpUser = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAssignedTo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.rgAssignedToAll = new DevExpress.XtraEditors.CheckEdit();
            this.rgAssignedToMe = new DevExpress.XtraEditors.CheckEdit();
            this.lblAssignedTo = new DevExpress.XtraEditors.LabelControl();
            this.deDueStart = new DevExpress.XtraEditors.DateEdit();
            this.lblDueDateTo = new DevExpress.XtraEditors.LabelControl();
            this.deDueEnd = new DevExpress.XtraEditors.DateEdit();
            this.lblDueDate = new DevExpress.XtraEditors.LabelControl();
            this.colCreatedDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.pccStatus = new DevExpress.XtraEditors.PopupContainerControl();
            this.grdSatus = new WinApp.Editors.Controls.BaseGrid();
            this.grvStatus = new WinApp.Editors.Controls.BaseGridView();
            this.colSelected = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.chkSelected = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.pceStatus = new DevExpress.XtraEditors.PopupContainerEdit();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.lkpPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgAssignedToAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgAssignedToMe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDueStart.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDueStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDueEnd.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDueEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pccStatus)).BeginInit();
            this.pccStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pceStatus.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Size = new System.Drawing.Size(0, 0);
            // 
            // colID
            // 
            this.colID.Caption = "ID";
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            this.colID.Visible = true;
            // 
            // colSubject
            // 
            this.colSubject.Caption = "Subject";
            this.colSubject.FieldName = "Name";
            this.colSubject.Name = "colSubject";
            this.colSubject.Visible = true;
            // 
            // colPriority
            // 
            this.colPriority.Caption = "Priority";
            this.colPriority.ColumnEdit = this.lkpPriority;
            this.colPriority.FieldName = "PriorityID";
            this.colPriority.Name = "colPriority";
            this.colPriority.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.colPriority.Visible = true;
            // 
            // lkpPriority
            // 
            this.lkpPriority.AutoHeight = false;
            this.lkpPriority.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpPriority.Name = "lkpPriority";
            this.lkpPriority.NullText = "";
            // 
            // colDueDate
            // 
            this.colDueDate.Caption = "Due Date";
            this.colDueDate.FieldName = "DueDate";
            this.colDueDate.Name = "colDueDate";
            this.colDueDate.Visible = true;
            // 
            // colStatus
            // 
            this.colStatus.Caption = "Status";
            this.colStatus.ColumnEdit = this.lkpStatus;
            this.colStatus.FieldName = "StatusID";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsFilter.AllowFilter = false;
            this.colStatus.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.colStatus.Visible = true;
            // 
            // lkpStatus
            // 
            this.lkpStatus.AutoHeight = false;
            this.lkpStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpStatus.Name = "lkpStatus";
            this.lkpStatus.NullText = "";
            // 
            // colCreator
            // 
            this.colCreator.Caption = "Creator";
            this.colCreator.ColumnEdit = this.lkpUser;
            this.colCreator.FieldName = "CreatorID";
            this.colCreator.Name = "colCreator";
            this.colCreator.Visible = true;
            // 
            // lkpUser
            // 
            this.lkpUser.AutoHeight = false;
            this.lkpUser.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpUser.Name = "lkpUser";
            this.lkpUser.NullText = "";
            // 
            // colAssignedTo
            // 
            this.colAssignedTo.Caption = "Assigned To";
            this.colAssignedTo.FieldName = "AssignedTo";
            this.colAssignedTo.Name = "colAssignedTo";
            this.colAssignedTo.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.colAssignedTo.Visible = true;
            // 
            // rgAssignedToAll
            // 
            this.rgAssignedToAll.Location = new System.Drawing.Point(145, 5);
            this.rgAssignedToAll.Name = "rgAssignedToAll";
            this.rgAssignedToAll.Properties.Caption = "All";
            this.rgAssignedToAll.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rgAssignedToAll.Properties.RadioGroupIndex = 0;
            this.rgAssignedToAll.Size = new System.Drawing.Size(52, 19);
            this.rgAssignedToAll.TabIndex = 2;
            this.rgAssignedToAll.TabStop = false;
            // 
            // rgAssignedToMe
            // 
            this.rgAssignedToMe.Location = new System.Drawing.Point(84, 5);
            this.rgAssignedToMe.Name = "rgAssignedToMe";
            this.rgAssignedToMe.Properties.Caption = "Me";
            this.rgAssignedToMe.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rgAssignedToMe.Properties.RadioGroupIndex = 0;
            this.rgAssignedToMe.Size = new System.Drawing.Size(55, 19);
            this.rgAssignedToMe.TabIndex = 1;
            this.rgAssignedToMe.TabStop = false;
            // 
            // lblAssignedTo
            // 
            this.lblAssignedTo.Location = new System.Drawing.Point(5, 8);
            this.lblAssignedTo.Name = "lblAssignedTo";
            this.lblAssignedTo.Size = new System.Drawing.Size(68, 14);
            this.lblAssignedTo.TabIndex = 0;
            this.lblAssignedTo.Text = "Assigned to:";
            // 
            // deDueStart
            // 
            this.deDueStart.EditValue = null;
            this.deDueStart.Location = new System.Drawing.Point(275, 5);
            this.deDueStart.Name = "deDueStart";
            this.deDueStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deDueStart.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deDueStart.Size = new System.Drawing.Size(100, 20);
            this.deDueStart.TabIndex = 4;
            // 
            // lblDueDateTo
            // 
            this.lblDueDateTo.Location = new System.Drawing.Point(382, 9);
            this.lblDueDateTo.Name = "lblDueDateTo";
            this.lblDueDateTo.Size = new System.Drawing.Size(12, 14);
            this.lblDueDateTo.TabIndex = 5;
            this.lblDueDateTo.Text = "to";
            // 
            // deDueEnd
            // 
            this.deDueEnd.EditValue = null;
            this.deDueEnd.Location = new System.Drawing.Point(398, 5);
            this.deDueEnd.Name = "deDueEnd";
            this.deDueEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deDueEnd.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deDueEnd.Size = new System.Drawing.Size(100, 20);
            this.deDueEnd.TabIndex = 6;
            // 
            // lblDueDate
            // 
            this.lblDueDate.Location = new System.Drawing.Point(221, 8);
            this.lblDueDate.Name = "lblDueDate";
            this.lblDueDate.Size = new System.Drawing.Size(55, 14);
            this.lblDueDate.TabIndex = 3;
            this.lblDueDate.Text = "Due date:";
            // 
            // colCreatedDate
            // 
            this.colCreatedDate.Caption = "Created Date";
            this.colCreatedDate.FieldName = "CreatedDate";
            this.colCreatedDate.Name = "colCreatedDate";
            this.colCreatedDate.Visible = true;
            // 
            // pccStatus
            // 
            this.pccStatus.Controls.Add(this.grdSatus);
            this.pccStatus.Location = new System.Drawing.Point(632, 9);
            this.pccStatus.Name = "pccStatus";
            this.pccStatus.Size = new System.Drawing.Size(299, 100);
            this.pccStatus.TabIndex = 34;
            // 
            // grdSatus
            // 
            this.grdSatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSatus.IsLayoutToBeSaved = true;
            this.grdSatus.Location = new System.Drawing.Point(0, 0);
            this.grdSatus.MainView = this.grvStatus;
            this.grdSatus.Name = "grdSatus";
            this.grdSatus.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkSelected});
            this.grdSatus.Size = new System.Drawing.Size(299, 100);
            this.grdSatus.TabIndex = 0;
            this.grdSatus.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvStatus});
            // 
            // grvStatus
            // 
            this.grvStatus.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelected,
            this.colName});
            this.grvStatus.GridControl = this.grdSatus;
            this.grvStatus.Name = "grvStatus";
            this.grvStatus.OptionsBehavior.Editable = false;
            this.grvStatus.OptionsBehavior.ReadOnly = true;
            this.grvStatus.OptionsView.ShowGroupPanel = false;
            // 
            // colSelected
            // 
            this.colSelected.Caption = "Selected?";
            this.colSelected.ColumnEdit = this.chkSelected;
            this.colSelected.FieldName = "Flag";
            this.colSelected.Name = "colSelected";
            this.colSelected.Visible = true;
            // 
            // chkSelected
            // 
            this.chkSelected.AutoHeight = false;
            this.chkSelected.Name = "chkSelected";
            // 
            // colName
            // 
            this.colName.Caption = "Satus";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            // 
            // pceStatus
            // 
            this.pceStatus.Location = new System.Drawing.Point(595, 6);
            this.pceStatus.Name = "pceStatus";
            this.pceStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pceStatus.Properties.PopupControl = this.pccStatus;
            this.pceStatus.Size = new System.Drawing.Size(222, 20);
            this.pceStatus.TabIndex = 33;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(514, 9);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(35, 14);
            this.lblStatus.TabIndex = 32;
            this.lblStatus.Text = "Status";
            // 
            // TaskFilterControl
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.Controls.Add(this.pccStatus);
            this.Controls.Add(this.pceStatus);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblDueDate);
            this.Controls.Add(this.deDueEnd);
            this.Controls.Add(this.lblDueDateTo);
            this.Controls.Add(this.deDueStart);
            this.Controls.Add(this.lblAssignedTo);
            this.Controls.Add(this.rgAssignedToAll);
            this.Controls.Add(this.rgAssignedToMe);
            this.Name = "TaskListForm1";
            this.Size = new System.Drawing.Size(829, 31);
            ((System.ComponentModel.ISupportInitialize)(this.lkpPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgAssignedToAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgAssignedToMe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDueStart.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDueStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDueEnd.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDueEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pccStatus)).EndInit();
            this.pccStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pceStatus.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
