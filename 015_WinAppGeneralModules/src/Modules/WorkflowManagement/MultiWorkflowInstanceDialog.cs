/*
 * Shows workflow instances in the left grid and the focused instance's tasks in the right grid,
 * where task assignees can be changed. Instances are loaded either by a list of instance IDs or by
 * a reason and related entity, as CreateInstance chooses. Saving writes every listed instance,
 * raises WorkflowInstanceSaved with their IDs and reloads the grid.
 */
using System;
using System.Linq;
using DevExpress.XtraGrid.Views.Base;
using WinApp.Editors;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Editors.Forms;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess;
using Accessor = WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Interfaces;

namespace WinApp.GeneralModules.Modules.WorkflowManagement
{
    public partial class MultiWorkflowInstanceDialog : OKCancelDialog
    {
        /// <summary>
        /// Raised after each save, carrying the comma-separated IDs of the saved instances.
        /// </summary>
        public event EventHandler<WorkflowInstanceEventArgs> WorkflowInstanceSaved;

        /// <summary>
        /// Both stay 0 when the dialog is built from instance IDs.
        /// </summary>
        private readonly int _reasonId;
        private readonly int _relatedEntityID;
        /// <summary>
        /// Comma-separated instance IDs; replaced after each save with the IDs just written.
        /// </summary>
        private string _workflowInstanceIDs;
        private GMDataContextWrapper _dc;

        private MultiWorkflowInstanceDialog()
        {
            this.InitializeComponent();
            // Makes the task view editable despite its designer read-only setting; per-column
            // AllowEdit still limits which cells change.
            this.grvWorkflowUser.SetEditable(true);
        }

        private MultiWorkflowInstanceDialog(string workflowInstanceIDs) : this()
        {
            this._workflowInstanceIDs = workflowInstanceIDs;
        }

        private MultiWorkflowInstanceDialog(int reasonID, int relatedEntityID) : this()
        {
            this._reasonId = reasonID;
            this._relatedEntityID = relatedEntityID;
        }

        public static MultiWorkflowInstanceDialog CreateInstance(string workflowInstanceIDs, int reasonID, int? relatedEntityID)
        {
            // A non-blank ID list wins and reason and entity are ignored; otherwise
            // relatedEntityID must have a value, as .Value on null throws.
            return !StringHelper.IsBlank(workflowInstanceIDs) ? new MultiWorkflowInstanceDialog(workflowInstanceIDs) : new MultiWorkflowInstanceDialog(reasonID, relatedEntityID.Value);
        }

        protected override void DoInit_Common()
        {
            base.DoInit_Common();
            
            this.OKCancelPanel.ApplyNewButtonVisible = false;

            this.riTask.BindReDDL(UICommon.L.Get<IWorkflowHelper>().GetTasks(), "Task");
            // The user lookup names its value and display fields, Guid and Name; the other lookups
            // use the shorter overload.
            this.riAssignedToUserID.BindReDDL(UICommon.L.Get<IUserDataHelper>().GetUserNames((IGetSequenceNumber)this._dc), "Guid", "Name", "User");
            this.riAssignedToUserGroupID.BindReDDL(UICommon.L.Get<IUserDataHelper>().GetUserGroups((IGetSequenceNumber)this._dc), "User Group");
            this.riStatusID.BindReDDL(ConstantList.TaskStatuses, "Status");
        }

        protected override void DoInit_Fields()
        {
            base.DoInit_Fields();

            this._dc = new GMDataContextWrapper(new GMDataContext());
        }

        protected override void DoLoadData()
        {
            base.DoLoadData();

            this.BindGrid();
        }

        protected override OperationResult DoSave(object data = null)
        {
            var instances = this.grdWorkflowInstance.DataSource as System.Collections.Generic.IList<WorkflowInstance>;
            Accessor.WorkflowInstanceDAO.SaveOrUpdate(this._dc, instances);
            // For example, instances with IDs 4 and 9 give "4,9", which goes to the event and to
            // the reload below.
            this._workflowInstanceIDs = string.Join(",", instances.Select(x => x.ID.ToString()).ToArray());
            this.WorkflowInstanceSaved?.Invoke(this, new WorkflowInstanceEventArgs(this._workflowInstanceIDs));

            this.BindGrid();

            return OperationResult.Success;
        }

        private void BindGrid()
        {
            var tasks = Accessor.WorkflowInstanceDAO.GetWorkflowInstances(this._dc, this._reasonId, this._relatedEntityID, this._workflowInstanceIDs);
            this.grdWorkflowInstance.DataSource = tasks;
        }

        private void grvWorkflowInstanceTask_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var task = this.grvWorkflowUser.GetFocusedRow() as WorkflowInstanceTask;

            // With no focused task, as in an empty grid, the columns' edit flags stay unchanged.
            if (task == null) return;

            this.colAssignedToUser.OptionsColumn.AllowEdit = task.EditableAssignedUser;
            this.colAssignedUserGroup.OptionsColumn.AllowEdit = task.EditableAssignedUser;
        }

        private void grvWorkflow_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var task = this.grvWorkflow.GetRow(e.FocusedRowHandle) as WorkflowInstance;
            if (task != null)
            {
                // Shows the focused instance's tasks on the right; a row that is not an instance
                // leaves the previous tasks showing.
                this.grdWorkflowInstanceTask.DataSource = task.WorkflowInstanceTasks;
            }
        }
    }
}
