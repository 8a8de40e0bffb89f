/*
 * Shows the tasks of one workflow instance in a grid and lets the user save it, start it or delete
 * it. It is opened either for a stored instance by its ID, or for a new, not-started instance
 * built from a workflow ID, a name and an entity ID. DoInit_Fields opens the data context and
 * loads the instance, or adds the workflow's tasks to the new one. DoLoadData then binds the grid
 * and enables buttons from the instance's status and ID, and DoSave inserts an unsaved instance
 * before submitting.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WinApp.Editors;
using WinApp.UICommon;
using WinApp.Editors.Forms;
using WinApp.Editors.DXUtil;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Interfaces;

namespace WinApp.GeneralModules.Modules.WorkflowManagement
{
    public partial class WorkflowInstanceDialog : OKCancelDialog
    {
        /// <summary>
        /// Instances and tasks with this status count as not started; only they can be started or
        /// deleted here.
        /// </summary>
        private const int NotStartedStatusID = 1;

        private readonly int _workflowInstanceID;
        private readonly int _workflowID;
        private WorkflowInstance _workflowInstance;
        private GMDataContextWrapper _dc;
        
        /// <summary>
        /// Read from the instance itself, so it stays 0 or below until a new instance has been
        /// inserted and submitted.
        /// </summary>
        public int WorkflowInstanceID
        {
            get { return _workflowInstance.ID; }
        }

        private WorkflowInstanceDialog()
        {
            InitializeComponent();

            // Overrides the designer's read-only grid setting; which cells can be edited is then
            // decided per column and per focused row.
            grvTask.SetEditable(true);
        }
        public WorkflowInstanceDialog(int workflowInstanceID) : this()
        {
            _workflowInstanceID = workflowInstanceID;
        }
        public WorkflowInstanceDialog(int workflowID, string workflowName, int entityID) : this()
        {
            _workflowID = workflowID;
            _workflowInstance = WorkflowInstance.CreateNotStartedWorkflowInstance(workflowName, entityID);
        }

        protected override void DoInit_Common()
        {
            base.DoInit_Common();

            lkpTask.BindReDDL(L.Get<IWorkflowHelper>().GetTasks(), "Task");
            lkpUser.BindReDDL(L.Get<IUserDataHelper>().GetUserNames(_dc), "Guid", "Name", "User");
            lkpUserGroup.BindReDDL(L.Get<IUserDataHelper>().GetUserGroups(_dc), "User Group");
            lkpStatus.BindReDDL(ConstantList.TaskStatuses, "Status");
        }
        protected override void DoInit_Fields()
        {
            base.DoInit_Fields();

            _dc = new GMDataContextWrapper(new GMDataContext());

            if (_workflowInstanceID > 0)
                _workflowInstance = _dc.GMDataContext.WorkflowInstances.FirstOrDefault(e => e.ID == _workflowInstanceID);
            else
            {
                var workflow =
                    _dc.GMDataContext.Workflows.
                        FirstOrDefault(e => e.ID == _workflowID);

                if (workflow == null)
                {
                    Messager.ShowError(this, string.Format("The workflow ID={0} does not exist.", _workflowID));
                    Close();

                    return;
                }

                // The new instance gets its own not-started copies of the workflow's tasks, which
                // the grid then shows.
                _workflowInstance.WorkflowInstanceTasks.AddRange(workflow.CreateNotStartedWorkflowInstanceTasks());
            }

            // Reached when a stored instance ID matches no row.
            if (_workflowInstance == null)
            {
                Messager.ShowError(this, string.Format("The workflow instance ID={0} does not exist.", _workflowInstanceID));
                Close();
            }
        }
        protected override void DoLoadData()
        {
            base.DoLoadData();

            lblWorkflow.Text = _workflowInstance.WorkFlowName;

            // Any status other than not started locks both Start and Delete.
            if (_workflowInstance.StatusID != NotStartedStatusID)
            {
                btnStart.Enabled = false;
                btnDelete.Enabled = false;
            }

            // An ID of 0 or below means the instance was never saved, so there is no row to delete
            // yet.
            if (_workflowInstance.ID <= 0)
                btnDelete.Enabled = false;

            grdTask.DataSource = _workflowInstance.WorkflowInstanceTasks;
        }
        protected override OperationResult DoSave(object data = null)
        {
            // Only a new instance needs InsertOnSubmit; a loaded one is already tracked by the
            // context, so SubmitChanges also writes edits made to its tasks in the grid.
            if (_workflowInstance.ID <= 0)
                _dc.GMDataContext.WorkflowInstances.InsertOnSubmit(_workflowInstance);

            _dc.GMDataContext.SubmitChanges();

            return OperationResult.Success;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            var result = WorkflowDAO.StartWorkflow(
                _dc, 
                _workflowInstance, 
                grdTask.DataSource as System.Data.Linq.EntitySet<WorkflowInstanceTask>,
                this);

            if (result)
                return;

            DialogResult = DialogResult.OK;

            Close();
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // This repeats the check in DoLoadData, so a delete is refused even if the button is
            // enabled.
            if (_workflowInstance.StatusID != NotStartedStatusID)
            {
                Messager.ShowOk(this, "A started workflow can not be deleted");

                return;
            }

            if (Messager.ShowConfirm(this, "Do you want to delete the workflow?") != DialogResult.Yes)
                return;

            _dc.GMDataContext.WorkflowInstances.DeleteOnSubmit(_workflowInstance);
            _dc.GMDataContext.SubmitChanges();

            Close();
        }
        private void grvTask_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            var workflowInstanceTask = grvTask.GetFocusedRow() as WorkflowInstanceTask;

            if (workflowInstanceTask != null)
            {
                // Name and Status never allow edits, so only the two assignment columns can open,
                // and only while the focused task allows it. For example, after focus moves from a
                // task that allows it to one that does not, both columns close again.
                colAssignedToUser.OptionsColumn.AllowEdit = workflowInstanceTask.EditableAssignedUser;
                colAssignedUserGroup.OptionsColumn.AllowEdit = workflowInstanceTask.EditableAssignedUser;
            }
        }
    }
}
