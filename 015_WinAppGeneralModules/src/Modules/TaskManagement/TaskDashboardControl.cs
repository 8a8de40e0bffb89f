namespace WinApp.GeneralModules.Modules.TaskManagement
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraEditors;
    using WinApp.DataAccess;
    using WinApp.Editors.DXUtil.Extensions;
    using WinApp.GeneralModules.DataAccess.Entities;
    using WinApp.GeneralModules.Modules.DashboardManagement;
    using WinApp.GeneralModules.DataAccess;
    using WinApp.GeneralModules.DataAccess.Accessor;
    using WinApp.GeneralModules.Controls;

    /// <summary>
    /// This form is for Task
    /// </summary>
    public partial class TaskDashboardControl : BaseDashboardModuleControl
    {
        /// <summary>
        /// Status selector that stores the checked statuses per user.
        /// </summary>
        private class StatuesCheckedComboxEdit : StorageCheckedComboBoxEdit
        {
            /// <summary>
            /// Saves the database.
            /// </summary>
            /// <param name="checkedTaskStatusIDs">The checked task status i ds.</param>
            protected override void SaveDatabase(string checkedTaskStatusIDs)
            {
                // The key carries the user ID, so each user keeps their own checked statuses;
                // DoInit_Common reads the same key back.
                SettingDAO.SaveSetting(checkedTaskStatusIDs, App.AppendUserID("TASK_STATUSES"));
            }
        }

        /// <summary>
        /// The entity ID
        /// </summary>
        protected int? EntityID;

        /// <summary>
        /// When true, the status selector is hidden and its checked statuses do not narrow the list.
        /// </summary>
        private bool ignoreStatusFilter;

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskDashboardControl"/> class.
        /// </summary>
        public TaskDashboardControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskDashboardControl"/> class.
        /// </summary>
        /// <param name="entityID">The entity ID.</param>
        public TaskDashboardControl(int entityID)
            : this()
        {
            EntityID = entityID;
        }

        #region 隐藏该Form里面的任务过滤条件（显示任务列表）
        /// <summary>
        /// 隐藏任务过滤条件
        /// </summary>
        public void IgnoreFilter()
        {
            // "All" is checked before the toggles are hidden, so the list is not left limited to
            // the current user with no visible way to change it. Checking it raises
            // CheckedChanged, which refreshes the grid.
            this.ignoreStatusFilter = true;
            rgAssignedToAll.Checked = true;
            rgAssignedToAll.Visible = false;
            rgAssignedToMe.Visible = false;

            cboStatus.Visible = false;
            lblStatus.Visible = false;
        }
        #endregion

        /// <summary>
        /// Gets the name of the module.
        /// </summary>
        /// <value>The name of the module.</value>
        public override string ModuleName
        {
            get { return "Task"; }
        }

        public override DashboardModuleType ModuleType
        {
            get { return DashboardModuleType.Task; }
        }

        /// <summary>
        /// Initializes the grid, lookups and filters, then loads the data.
        /// </summary>
        protected override void DoInit_Common()
        {
            base.DoInit_Common();

            // Master-detail is turned off so rows show no expandable detail views.
            grdTaskMain.ShowOnlyPredefinedDetails = true;
            grvTaskMain.OptionsDetail.EnableMasterViewMode = false;
            this.grvTaskMain.NewDoubleClick += this.gridView_DoubleClick;
            this.grvTaskMain.ColumnFilterChanged += this.GrvTaskMain_ColumnFilterChanged;

            #region Bind Lookup Entity
            lkpPriority.BindReDDL(ConstantList.TaskPriorities, "Priority");
            lkpStatus.BindReDDL(ConstantList.TaskStatuses, "Status");
            #endregion

            // The handler is detached while the default is set, so checking this box does not
            // trigger a refresh before the saved statuses are loaded. The explicit RefreshData
            // call below does that single load.
            rgAssignedToMe.CheckedChanged -= rgAssignedType_CheckedChanged;
            rgAssignedToMe.Checked = true;
            rgAssignedToMe.CheckedChanged += rgAssignedType_CheckedChanged;

            this.cboStatus.Items = ConstantList.TaskStatuses;
            Setting setting = (SettingDAO.GetSingle(App.AppendUserID("TASK_STATUSES")));
            // A missing or empty saved value falls back to the single default status below.
            if (setting != null && !string.IsNullOrEmpty(setting.Value))
            {
                this.cboStatus.CheckItems(setting.Value);
            }
            else
            {
                this.cboStatus.CheckItems(((int)DataAccess.Enums.TaskStatus.Completed).ToString());
            }

            this.RefreshData(DashboardData.Empty);
            // This is attached only after the saved statuses are checked, so restoring them
            // neither writes the setting back nor causes a second refresh.
            this.cboStatus.EditValueChanged += this.cboStatus_EditValueChanged;
        }

        private void GrvTaskMain_ColumnFilterChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the EditValueChanged event of the cboStatus control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cboStatus_EditValueChanged(object sender, EventArgs e)
        {
            var control = sender as StorageCheckedComboBoxEdit;
            if (control != null)
            {
                // Only a storage combo can persist its checked values. The grid refreshes whatever
                // the sender is.
                control.SaveSetting();
            }
            
            this.RefreshData(DashboardData.Empty);
        }

        /// <summary>
        /// Handles the DoubleClick event of the gridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="entity">The selected row entity.</param>
        private void gridView_DoubleClick(object sender, Objects.IDNameCodeEntity entity)
        {
            // The double-click may land where no row is focused; in that case nothing opens.
            TaskList task = this.grvTaskMain.GetFocusedRow() as TaskList;
            if (task == null)
            {
                return;
            }

            var form = this.GetTaskDetailForm(task.ID);
            form.MaximizeBox = false;
            form.StartPosition = FormStartPosition.CenterScreen;
            // The form is modal, and the grid is not refreshed after it closes.
            form.ShowDialog(this);
        }

        /// <summary>
        /// This is virtual so a derived dashboard can open a different detail form for the same
        /// task ID.
        /// </summary>
        protected virtual Form GetTaskDetailForm(int id)
        {            
            return new TaskDetailForm(id);
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rgAssignedType control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rgAssignedType_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshData(DashboardData.Empty);
        }

        /// <summary>
        /// Refreshes the data.
        /// </summary>
        /// <param name="dashboardData">The dashboard data.</param>
        public override void RefreshData(DashboardData dashboardData)
        {
            // When "Assigned to Me" is unchecked, Guid.Empty is passed in place of the user's ID.
            List<TaskList> taskList = TaskList.GetList(this.rgAssignedToMe.Checked ? App.UserGID : Guid.Empty);

            // When EntityID is null, the lifted comparison is false, so no filtering happens. Only
            // a positive ID narrows the list to that entity's tasks.
            if (this.EntityID > 0)
            {
                taskList = taskList.Where(e => e.EntityID == this.EntityID.Value).ToList();
            }

            // Distinct IDs let a single lookup call cover every linked patient, even when many
            // tasks share one.
            List<int> entityIDs = taskList.Where(p => p.EntityID.HasValue).Select(p => p.EntityID.Value).Distinct().ToList();
            if (entityIDs.Count > 0)
            {
                // If the helper is not set, or the lookup returns null, EntityName stays unset for
                // every task.
                var entities = Entry.Instance.EntityDetailHelper?.GetEntityList.Invoke(entityIDs);                    
                if (entities != null)
                {
                    foreach (var itemTask in taskList)
                    {
                        if (itemTask.EntityID.HasValue)
                        {
                            // A task whose entity is not found in the result gets a null name,
                            // which shows as a blank cell.
                            itemTask.EntityName = entities.FirstOrDefault(q => q.ID == itemTask.EntityID.Value)?.Name;
                        }
                    }
                }
            }

            var taskStatusIDs = this.cboStatus.GetCheckedIDs();
            // When no status is checked, the status filter is skipped and tasks of every status
            // are shown.
            if (!this.ignoreStatusFilter && taskStatusIDs.Count > 0)
            {
                taskList = taskList.Where(p => taskStatusIDs.Contains(p.StatusID)).ToList();
            }

            // The filtered list replaces the data source on every refresh.
            grdTaskMain.DataSource = taskList;
        }

        private void SetStatusFilter()
        {
            var filterValue = string.Empty;
            var filterName = string.Empty;
            var checkedIDs = this.cboStatus.GetCheckedIDs();

            if (checkedIDs == null)
            {
                return;
            }

            foreach (var id in checkedIDs)
            {
                var status = ConstantList.TaskStatuses.FirstOrDefault(p => p.ID == id);
                if (status != null)
                {
                    filterValue = filterValue + "[StatusID]=" + id + " OR ";
                    filterName = filterName + "Status = " + status.Name + " OR ";
                }
            }

            if (filterValue.Length > 0)
            {
                filterValue = filterValue.Remove(filterValue.Length - " OR ".Length);
            }

            if (filterName.Length > 0)
            {
                filterName = filterName.Remove(filterName.Length - " OR ".Length);
            }

            var filterInfo = new ColumnFilterInfo(filterValue, filterName);

            if (this.colStatus != null)
            {
                this.colStatus.FilterInfo = filterInfo;
            }
        }
    }
}
