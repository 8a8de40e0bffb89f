/*
 * Shows a grid of tasks with a filter panel for assignee, due-date range and statuses, and keeps
 * each user's filter choices between sessions. Rows come from TaskList.GetList through
 * GridDataSource. They are narrowed to one entity when an EntityID is given. Saved per-user
 * settings are read into the filter editors in DoLoadData. DoAfterLoaded then turns the editor
 * values into DevExpress column filters on the DueDate and StatusID columns. Closing the form
 * writes the current choices back through SettingDAO under the same user-suffixed keys.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using WinApp.Editors.EditorEx;

using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.Objects;
using WinApp.UICommon;
using WinApp.GeneralModules.Interfaces;
using WinApp.DataHelpers;
using WinApp.Editors.Forms;
using DevExpress.XtraGrid.Views.Grid;
using WinApp.Editors.DXUtil.Extensions;
using DevExpress.XtraEditors.Controls;
using WinApp.GeneralModules.Helpers;

namespace WinApp.GeneralModules.Modules.TaskManagement
{
    /// <summary>
    /// List form for tasks, built on the ListForm base. It plugs task-specific data, detail forms,
    /// delete handling and filters into the base's Do... hooks and property overrides.
    /// </summary>
    public class TaskListForm : ListForm
    {
        /// <summary>
        /// When set and positive, GridDataSource keeps only tasks whose EntityID matches, and new
        /// tasks are opened for this entity.
        /// </summary>
        protected int? EntityID;
        /// <summary>
        /// Passed to TaskList.GetList. It is true unless a constructor taking isPermissionAndAudit
        /// overrides it after the parameterless constructor has run.
        /// </summary>
        private readonly bool _isPermissionAndAudit;
        /// <summary>
        /// User names loaded in DoInit_Common. They feed the Creator lookup and are passed to
        /// TaskList.GetList, so they must be loaded before the grid data is read.
        /// </summary>
        private List<InactiveGuidName> _liUsers;
        /// <summary>
        /// Created in the constructor before InitializeComponent and then added to the
        /// SpecificFilter panel. Every filter handler in this form reads its editors.
        /// </summary>
        private readonly TaskFilterControl _filterControl;

        public TaskListForm() : base()
        {
            _isPermissionAndAudit = true;
            var c = new TaskFilterControl();
            c.Dock = DockStyle.Fill;
            _filterControl = c;
            InitializeComponent();
            SpecificFilter.Controls.Add(_filterControl);
            _filterControl.rgAssignedToAll.CheckedChanged += rgAssignedType_CheckedChanged;
            _filterControl.rgAssignedToMe.CheckedChanged += rgAssignedType_CheckedChanged;
            _filterControl.pceStatus.Closed += pceStatus_Closed;
        }

        public TaskListForm(int entityID) : this()
        {
            EntityID = entityID;
        }

        public TaskListForm(bool isPermissionAndAudit) : this()
        {
            _isPermissionAndAudit = isPermissionAndAudit;
        }

        public TaskListForm(int entityID, bool isPermissionAndAudit) : this(entityID)
        {
            _isPermissionAndAudit = isPermissionAndAudit;
        }

        /// <summary>
        /// When the status popup closes, its text is rebuilt from the flagged rows, sorted by name.
        /// </summary>
        private void pceStatus_Closed(object sender, ClosedEventArgs e)
        {

            _filterControl.pceStatus.EditValue = GetSelectedStatues();
        }

        private void rgAssignedType_CheckedChanged(object sender, EventArgs e)
        {
            BindGrid();
        }

        public static event EventHandler TaskChanged;

        #region DoXXX

        protected override void DoInit_Common()
        {
            // Status rows must be editable so their Flag checkbox can be ticked.
            _filterControl.grvStatus.SetEditable(true);
            grdMain.ShowOnlyPredefinedDetails = true;
            grvMain.OptionsDetail.EnableMasterViewMode = false;
            lkpPriority.BindReDDL(ConstantList.TaskPriorities, "Priority");
            lkpStatus.BindReDDL(ConstantList.TaskStatuses, "Status");

            _liUsers = L.Get<IUserDataHelper>().GetUserNames(new GMDataContextWrapper());
            lkpUser.BindReDDL(_liUsers, "Guid", "Name", "User");
            // Sets "assigned to me" as the default before any saved setting is applied in
            // DoLoadData.
            _filterControl.rgAssignedToMe.Checked = true;
        }

        protected override void DoLoadData()
        {
            base.DoLoadData();


            // Keys are made per user by App.AppendUserID, so each user restores only their own
            // filter choices.
            Setting settingAssignedTo = SettingDAO.GetSingle(App.AppendUserID("TASK_ASSIGNED_TO"));
            Setting settingFrom = SettingDAO.GetSingle(App.AppendUserID("TASK_DUE_DATE_FROM"));
            Setting settingTo = SettingDAO.GetSingle(App.AppendUserID("TASK_DUE_DATE_TO"));

            if (settingAssignedTo?.Value != null)
            {
                // "ME" selects the assigned-to-me option, and any other stored value selects all.
                // SaveSettings writes only "ME" or "ALL".
                if (settingAssignedTo.Value == "ME")
                {
                    _filterControl.rgAssignedToMe.Checked = true;
                }
                else
                {
                    _filterControl.rgAssignedToAll.Checked = true;
                }
            }

            if (settingFrom?.Value != null)
            {
                DateTime? from = DateTimeHelper.GetDate(settingFrom.Value);
                if (from != null)
                {
                    _filterControl.deDueStart.EditValue = from;
                }
            }

            if (settingTo?.Value != null)
            {
                DateTime? to = DateTimeHelper.GetDate(settingTo.Value);
                if (to != null)
                {
                    _filterControl.deDueEnd.EditValue = to;
                }
            }

            // Status flags are restored last. This fills the status grid that GetSeletedStatusIDs
            // and SetStatusFilter later read.
            SetStatus();

        }

        /// <summary>
        /// Builds the status checklist from ConstantList.TaskStatuses, with every Flag false at
        /// first. It then flags the saved statuses and sets the popup text.
        /// </summary>
        void SetStatus()
        {
            Setting settingStatus = SettingDAO.GetSingle(App.AppendUserID("TASK_STATUSES"));

            List<IDName> statuses = ConstantList.TaskStatuses;
            List<IDNameFlag> items = new List<IDNameFlag>();
            foreach (IDName sObj in statuses)
            {
                items.Add(new IDNameFlag() { ID = sObj.ID, Name = sObj.Name });
            }

            // Stays null when no saved ID matches, which leaves the popup text empty.
            string status = null;
            if (settingStatus?.Value != null)
            {
                // The saved value is a comma-separated ID list. Each entry is parsed with
                // NumericHelper.GetInt, and only positive IDs that match a known status are kept.
                // For example, "2,5" flags the items with IDs 2 and 5.
                var selectedItems = settingStatus.Value.Split(',').Select(s => NumericHelper.GetInt(s)).Where(sid => sid > 0).Select(sid => items.FirstOrDefault(e => e.ID == sid)).Where(flagItem => flagItem != null);
                foreach (var selectedItem in selectedItems)
                {
                    selectedItem.Flag = true;
                    status += selectedItem.Name + ", ";
                }
            }
            else
            {
                // With no saved setting, Completed is the only status flagged.
                IDNameFlag completed = items.FirstOrDefault(p => p.ID == (int)TaskStatus.Completed);
                completed.Flag = true;
                status = TaskStatus.Completed + ", ";
            }

            // Removes the trailing ", " left by the loop. For example, "Open, Closed, " becomes
            // "Open, Closed".
            if (status != null && status.Length > 2)
            {
                status = status?.Substring(0, status.Length - 2);
            }
            // The list object given here is the same one GetSelectedStatues and
            // GetSeletedStatusIDs cast back from DataSource.
            _filterControl.grdSatus.DataSource = items;
            _filterControl.pceStatus.EditValue = status;
        }

        string GetSelectedStatues()
        {
            // Commits any pending edit in the status grid so the Flag values read below are
            // current.
            _filterControl.grvStatus.UpdateCurrentRow();
            string result = null;
            List<IDNameFlag> items = _filterControl.grdSatus.DataSource as List<IDNameFlag>;
            if (items != null)
            {
                foreach (IDNameFlag item in items.Where(c => c.Flag).OrderBy(c => c.Name))
                {
                    result += item.Name + ", ";
                }
            }

            // Drops the trailing ", ". A null or empty result means no status is flagged.
            if (!string.IsNullOrEmpty(result))
            {
                result = result.Substring(0, result.Length - 2);
            }

            return result;
        }


        private void chkSelected_EditValueChanged(object sender, EventArgs e)
        {

            // Posts the checkbox value into the row first. Without it, SetStatusFilter would read
            // the Flag from before the click.
            _filterControl.grvStatus.PostEditor();
            SetStatusFilter();
        }

        /// <summary>
        /// Attaches the change handlers only after the editors have been filled. Setting values on
        /// them earlier does not re-filter the grid. Both filters are then applied once from the
        /// current values.
        /// </summary>
        protected override void DoAfterLoaded()
        {
            base.DoAfterLoaded();

            _filterControl.deDueStart.EditValueChanged += deDueDate_EditValueChanged;
            _filterControl.deDueEnd.EditValueChanged += deDueDate_EditValueChanged;
            _filterControl.chkSelected.EditValueChanged += chkSelected_EditValueChanged;

            SetDueDateFilter();
            SetStatusFilter();
        }

        protected override Form DoGetNewDetailForm()
        {
            return OpenDetail();
        }

        protected override Form DoGetInstancedDetailFormWithIntPrimaryKey(int id)
        {
            return OpenDetail(id);
        }

        /// <summary>
        /// Virtual, so derived forms can open a different detail form for an existing task.
        /// </summary>
        protected virtual Form OpenDetail(int id)
        {
            return new TaskDetailForm(id);
        }

        /// <summary>
        /// Passes EntityID, which may be null, so a new task can start linked to the current
        /// entity.
        /// </summary>
        protected virtual Form OpenDetail()
        {
            return new TaskDetailForm(EntityID);
        }

        /// <summary>
        /// Deletes through TaskDAO and then raises the static TaskChanged event with null sender
        /// and arguments. It reports success whenever Delete returns without throwing.
        /// </summary>
        protected override bool DoDeleteEntityWithIntPrimaryKey(int id)
        {
            TaskDAO.Delete(id);
            TaskChanged?.Invoke(null, null);
            return true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The form stays open after a detail form opens, uses the specific filter panel, and skips
        /// the base permission check.
        /// </summary>
        protected override bool CloseAfterOpeningDetailForm => false;

        protected override bool HasSpecificFilter => true;

        protected override bool ToCheckPermission => false;

        protected override string FormName => "Tasks";

        /// <summary>
        /// Read each time the grid is bound, for example by BindGrid after the assignee option
        /// changes.
        /// </summary>
        protected override object GridDataSource
        {
            get
            {
                // Guid.Empty is passed when "all" is selected. App.UserGID is passed when
                // "assigned to me" is checked.
                var ret = TaskList.GetList(_isPermissionAndAudit, _filterControl.rgAssignedToMe.Checked ? App.UserGID : Guid.Empty, _liUsers);
                if (EntityID != null && EntityID > 0)
                {
                    return ret.Where(e => e.EntityID == EntityID.Value).ToList();
                }
                return ret;
            }
        }

        protected override CheckAccessHelper.Operation Operation_Retrieve => CheckAccessHelper.Operation.Task_Retrieve;

        protected override CheckAccessHelper.Operation Operation_Create => CheckAccessHelper.Operation.Task_Create;

        protected override CheckAccessHelper.Operation Operation_Update => CheckAccessHelper.Operation.Task_Update;

        protected override CheckAccessHelper.Operation Operation_Delete => CheckAccessHelper.Operation.Task_Delete;
        #endregion

        #region Specific

        private void deDueDate_EditValueChanged(object sender, EventArgs e)
        {
            SetDueDateFilter();
        }

        /// <summary>
        /// Turns the two date editors into one DueDate column filter. The start date is inclusive
        /// and the end date is exclusive. A null editor leaves that side of the range open.
        /// </summary>
        private void SetDueDateFilter()
        {

            DateTime? from = null;
            DateTime? to = null;
            if (_filterControl.deDueStart.EditValue != null)
            {
                from = _filterControl.deDueStart.DateTime;
            }

            if (_filterControl.deDueEnd.EditValue != null)
            {
                to = _filterControl.deDueEnd.DateTime;
            }

            // With neither date set, the DueDate filter is replaced by an empty one, which clears
            // it.
            if (from == null && to == null)
            {
                grvMain.Columns["DueDate"].FilterInfo = new ColumnFilterInfo(string.Empty, string.Empty);
                return;
            }

            var filterString = string.Empty;
            string filterDisplayText;
            if (from == null)
            {
                // Only an end date is set, so the filter is "[DueDate]<#yyyy-MM-dd#" and has no
                // lower bound.
                filterString = $"[DueDate]<#{FilterDate(to.Value)}#";
                filterDisplayText = $"Due Date is less than {to:d}";
            }
            else if (to == null)
            {
                filterString = $"[DueDate]>=#{FilterDate(from.Value)}#";
                filterDisplayText = $"Due Date is greater than or equal to {from:d}";
            }
            else
            {
                // Both dates are set, so the two conditions are joined with AND into one criteria
                // string.
                filterString = $"[DueDate]>=#{FilterDate(from.Value)}# AND [DueDate]<#{FilterDate(to.Value)}#";
                filterDisplayText = $"Due Date is between {from:d} and {to:d}";
            }

            var filterInfo = new ColumnFilterInfo(filterString, filterDisplayText);
            grvMain.Columns["DueDate"].FilterInfo = filterInfo;
        }

        // A filter's date literal, written the same in every culture.
        private static string FilterDate(DateTime date)
        {
            return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Joins the flagged statuses into one OR criteria on StatusID. For example, IDs 1 and 3
        /// give "[StatusID]=1 OR [StatusID]=3". Flagged IDs with no match in
        /// ConstantList.TaskStatuses are skipped.
        /// </summary>
        private void SetStatusFilter()
        {
            string filterString = string.Empty;
            string filterDisplayText = string.Empty;
            foreach (int id in GetSeletedStatusIDs())
            {
                IDName status = ConstantList.TaskStatuses.FirstOrDefault(e => e.ID == id);
                if (status != null)
                {
                    filterString += "[StatusID]=" + id + " OR ";
                    filterDisplayText += "Status = " + status.Name + " OR ";
                }
            }

            // Removes the final " OR ". When nothing is flagged, both strings stay empty and the
            // StatusID filter is cleared.
            if (filterString.Length > 0)
            {
                filterString = filterString.Remove(filterString.Length - " OR ".Length);
            }

            if (filterDisplayText.Length > 0)
            {
                filterDisplayText = filterDisplayText.Remove(filterDisplayText.Length - " OR ".Length);
            }


            var filterInfo = new ColumnFilterInfo(filterString, filterDisplayText);
            grvMain.Columns["StatusID"].FilterInfo = filterInfo;
        }

        private void TaskListForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Loads or creates the four per-user settings in one data context and then saves. These
        /// are the same keys DoLoadData reads.
        /// </summary>
        private void SaveSettings()
        {
            // All four settings are tracked by this single context. New settings are only added to
            // it with AddWithoutSubmit.
            GMDataContextWrapper dw = new GMDataContextWrapper(new GMDataContext());

            var settingAssignedTo = SettingDAO.GetSingle(dw, App.AppendUserID("TASK_ASSIGNED_TO"));
            if (settingAssignedTo == null)
            {
                settingAssignedTo = new Setting();
                settingAssignedTo.Key = App.AppendUserID("TASK_ASSIGNED_TO");
                SettingDAO.AddWithoutSubmit(dw, settingAssignedTo);
            }

            // Stored as "ME" or "ALL", the two values DoLoadData compares against.
            settingAssignedTo.Value = _filterControl.rgAssignedToMe.Checked ? "ME" : "ALL";

            var settingDueDateFrom = SettingDAO.GetSingle(dw, App.AppendUserID("TASK_DUE_DATE_FROM"));
            if (settingDueDateFrom == null)
            {
                settingDueDateFrom = new Setting();
                settingDueDateFrom.Key = App.AppendUserID("TASK_DUE_DATE_FROM");
                SettingDAO.AddWithoutSubmit(dw, settingDueDateFrom);
            }

            // Null when the editor is empty. DoLoadData then skips the value and leaves the start
            // date unset.
            settingDueDateFrom.Value = _filterControl.deDueStart.EditValue?.ToString();


            var settingDueDateTo = SettingDAO.GetSingle(dw, App.AppendUserID("TASK_DUE_DATE_TO"));
            if (settingDueDateTo == null)
            {
                settingDueDateTo = new Setting();
                settingDueDateTo.Key = App.AppendUserID("TASK_DUE_DATE_TO");
                SettingDAO.AddWithoutSubmit(dw, settingDueDateTo);
            }

            settingDueDateTo.Value = _filterControl.deDueEnd.EditValue?.ToString();


            var settingStatus = SettingDAO.GetSingle(dw, App.AppendUserID("TASK_STATUSES"));
            if (settingStatus == null)
            {
                settingStatus = new Setting();
                settingStatus.Key = App.AppendUserID("TASK_STATUSES");
                SettingDAO.AddWithoutSubmit(dw, settingStatus);
            }

            // Written as comma-separated IDs, the format SetStatus parses back. With nothing
            // flagged, an empty string is stored.
            settingStatus.Value = string.Join(",", GetSeletedStatusIDs().Select(c => c.ToString()).ToArray());

            SettingDAO.Save(dw, settingStatus);
        }

        /// <summary>
        /// Returns the IDs of flagged status rows, in list order.
        /// </summary>
        private IEnumerable<int> GetSeletedStatusIDs()
        {
            List<int> result = new List<int>();
            List<IDNameFlag> items = _filterControl.grdSatus.DataSource as List<IDNameFlag>;

            // The status grid has no data until SetStatus runs, so an empty list is returned.
            if (items == null)
            {
                return result;
            }
            foreach (IDNameFlag item in items.Where(c => c.Flag))
            {
                result.Add(item.ID);
            }

            return result;
        }

        #endregion

        #region IAuditPrint

        /// <summary>
        /// Prints the audit report for the Task entity type. The id argument is not used.
        /// </summary>
        protected override void IAuditPrint(string id)
        {
            PrintReportHelper.AuditPrint(typeof(DataAccess.Entities.Task));
        }

        #endregion

        #region Generated

        /// <summary>
        /// Holds designer components and is disposed with the form.
        /// </summary>
        private IContainer components;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colID;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPriority;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colSubject;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDueDate;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCreator;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colAssignedTo;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colStatus;
        private RepositoryItemLookUpEdit lkpPriority;
        private RepositoryItemLookUpEdit lkpStatus;
        private RepositoryItemLookUpEdit lkpUser;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCreatedDate;
        private BarDockControl barDockControl1;
        protected DevExpress.XtraGrid.Views.BandedGrid.GridBand gbDefault;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the task grid. The Status column has AllowFilter turned off, so status filtering
        /// comes only from the filter panel. Priority, Status and Creator show names through
        /// lookups bound in DoInit_Common.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(TaskListForm));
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
            this.colCreatedDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbDefault = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpUser)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Location = new System.Drawing.Point(0, 396);
            // 
            // grdMain
            // 
            this.grdMain.EmbeddedNavigator.Name = "";
            this.grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                this.lkpPriority,
                this.lkpStatus,
                this.lkpUser});
            this.grdMain.Size = new System.Drawing.Size(829, 225);
            // 
            // grvMain
            // 
            this.grvMain.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gbDefault});
            this.grvMain.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
                this.colID,
                this.colPriority,
                this.colSubject,
                this.colCreatedDate,
                this.colDueDate,
                this.colStatus,
                this.colCreator,
                this.colAssignedTo});
            this.grvMain.OptionsBehavior.Editable = false;
            this.grvMain.OptionsBehavior.ReadOnly = true;
            this.grvMain.OptionsFilter.UseNewCustomFilterDialog = true;
            this.grvMain.OptionsView.ShowAutoFilterRow = true;
            this.grvMain.OptionsView.ShowBands = false;
            this.grvMain.OptionsView.ShowFooter = true;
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
            // colCreatedDate
            // 
            this.colCreatedDate.Caption = "Created Date";
            this.colCreatedDate.FieldName = "CreatedDate";
            this.colCreatedDate.Name = "colCreatedDate";
            this.colCreatedDate.Visible = true;
            // 
            // gbDefault
            // 
            this.gbDefault.Caption = "Default";
            this.gbDefault.Columns.Add(this.colID);
            this.gbDefault.Columns.Add(this.colSubject);
            this.gbDefault.Columns.Add(this.colCreator);
            this.gbDefault.Columns.Add(this.colAssignedTo);
            this.gbDefault.Columns.Add(this.colCreatedDate);
            this.gbDefault.Columns.Add(this.colDueDate);
            this.gbDefault.Columns.Add(this.colPriority);
            this.gbDefault.Columns.Add(this.colStatus);
            this.gbDefault.Name = "gbDefault";
            this.gbDefault.Width = 600;
            // 
            // Appearance
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(829, 433);
            this.Name = "TaskListForm";
            this.NoCopy = true;
            this.Text = "Task";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TaskListForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpUser)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
