/*
 * Edits a single task in a detail form: it loads or creates the task, binds it to editors, keeps
 * status and percent complete consistent, validates the input, then saves the task with its
 * assigned users and sends notifications. The overrides are hooks of DetailForm and share `_dc`,
 * `_entity` and `_originalTaskStatusID`. DoInit_Fields must run before the other hooks, because
 * they all read `_entity`. The assigned-user grid's `List<FlagGuidName>` holds the selection.
 * HasChanges, validation, saving and the message recipient list all read that selection from it.
 * After each save, workflow steps may advance, and the static TaskChanged event is raised.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using WinApp.DataHelpers;
using WinApp.Editors;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using WinApp.UICommon;
using TaskStatus = WinApp.GeneralModules.DataAccess.Enums.TaskStatus;

namespace WinApp.GeneralModules.Modules.TaskManagement
{
    public class TaskDetailForm : DetailForm
    {
        #region Fields

        /// <summary>
        /// Created in DoInit_Fields unless the form is a copy. Every load, user update and
        /// SubmitChanges in the form goes through this one wrapper, so the task and its related
        /// rows share one change set.
        /// </summary>
        private GMDataContextWrapper _dc;
        
        private Task _entity;
        /// <summary>
        /// The entity given to a new task, both when the form is created and after Apply New.
        /// </summary>
        private readonly int? _defaultEntityID;

        /// <summary>
        /// The status when the task was loaded. DoSaveEntity compares against it, so workflow steps
        /// advance only on a save that moves the status into Completed.
        /// </summary>
        private int _originalTaskStatusID;
        
        /// <summary>
        /// Passed into the GMDataContext that DoInit_Fields creates.
        /// </summary>
        private readonly bool _isPermissionAndAudit;
        /// <summary>
        /// Takes the place of lkpEntity when the factory supplies a BaseEdit; otherwise null, and
        /// lkpEntity is used directly.
        /// </summary>
        private readonly DevExpress.XtraEditors.BaseEdit _entityControl;

        #endregion

        #region Events

        /// <summary>
        /// Static, so subscribers hear every save from every instance. It is raised with a null
        /// sender and null args.
        /// </summary>
        public static event EventHandler TaskChanged;

        #endregion

        #region Constructors

        public TaskDetailForm()
        {
            InitializeComponent();

            // PostEditor in the handler writes each checkbox click into the row's Flag straight
            // away, so readers of the list see it before the row loses focus.
            chkSelected.EditValueChanged += chkSelected_EditValueChanged;
            grvAssignedTo.SetEditable(true);

            _entityControl = CreateCustomEntiyControl();
        }

        /// <summary>
        /// Hides lkpEntity and puts the factory's control in exactly the same spot, with the same
        /// anchor and size. lkpEntity stays in use: it is still bound, and it is fed from this
        /// control's EditValueChanged.
        /// </summary>
        private DevExpress.XtraEditors.BaseEdit CreateCustomEntiyControl()
        {
            var control = L.Get<IScheduleCustomEntityControlFactory>().CreateControl() as DevExpress.XtraEditors.BaseEdit;

            if(control == null) return null;

            lkpEntity.Visible = false;
            pnlMain.Controls.Add(control);

            control.Anchor = lkpEntity.Anchor;
            control.Location = new System.Drawing.Point(lkpEntity.Location.X, lkpEntity.Location.Y);
            control.Name = "_entityControl";
            control.Size = lkpEntity.Size;

            control.EditValueChanged += gkpEntity_EditValueChanged;
            control.DoubleClick += gkpEntity_DoubleClick;

            return control;
        }

        void gkpEntity_DoubleClick(object sender, EventArgs e)
        {
            // Opens the detail form of the entity picked in the custom control.
            Entry.OpenEntityDetailForm(this, this._entityControl.EditValue);
        }

        void gkpEntity_EditValueChanged(object sender, EventArgs e)
        {
            var control = this._entityControl as IScheduleCustomEntityControl;

            // The control's value, null included, is copied into the hidden lookup, and
            // DoValidation also copies the control's NullableEntityID onto the entity.
            if (control != null)
            {
                this.lkpEntity.EditValue = control.NullableEntityID;
            }
        }

        /// <summary>
        /// For an existing task. `_id` is what DoInit_Fields loads by. A plain `int` argument, such
        /// as `new TaskDetailForm(5)`, resolves to this overload and loads task 5.
        /// </summary>
        public TaskDetailForm(int id) : this()
        {
            _id = id;
        }



        /// <summary>
        /// For a new task linked to an entity. An `int?` argument resolves here, so `_id` keeps its
        /// default and DoInit_Fields creates a new Task with this EntityID.
        /// </summary>
        public TaskDetailForm(int? entityID) : this()
        {
            _defaultEntityID = entityID;
        }

        /// <summary>
        /// Same as the entity constructor, but also chooses how the data context is constructed.
        /// </summary>
        public TaskDetailForm(int? entityID, bool isPermissionAndAudit) : this(entityID)
        {
            _isPermissionAndAudit = isPermissionAndAudit;
        }

        #endregion

        #region Abstract members

        protected override Type DoGetListFormType()
        {
            return typeof (TaskListForm);
        }
        
        protected override string FormName
        {
            get { return "Task"; }
        }

        protected override string EntityName
        {
            get { return _entity.Subject; }
        }

        /// <summary>
        /// Status and percent have no data binding, so each is compared to the entity by hand. Next
        /// comes the sorted assigned-user ID list, and only then the base check.
        /// </summary>
        public override bool HasChanges
        {
            get
            {
                var dataSource = taskBindingSource.DataSource as EditableTask;
                if (dataSource == null) return false;
                if (dataSource.HasChanges) return true;

                if (_entity.PercentCompleted != seCompleted.Value) return true;
                if (_entity.StatusID != NumericHelper.GetInt(lkpStatus.EditValue)) return true;
                // Both lists must come in the same order for SequenceEqual to see no change.
                if (!CollectionHelper.SequenceEqual(_entity.GetOrderedTaskUserIDCollection(), GetSelectedUserIDs())) return true;

                return base.HasChanges;
            }
        }
        /// <summary>
        /// When the form is a copy, the existing `_dc` and `_entity` are kept. A new Task is made
        /// only when `_id` is 0 or less and no entity exists yet; otherwise the task is loaded by
        /// `_id`. The entity lookup is filled with active entity names through the same context,
        /// and the custom control gets the task's EntityID.
        /// </summary>
        protected override void DoInit_Fields()
        {
            if (!_isCopy)
            {
                _dc = new GMDataContextWrapper(new GMDataContext(_isPermissionAndAudit));

                if (_id <= 0 && _entity == null)
                {
                    _entity = new Task();
                    _entity.EntityID = _defaultEntityID;
                }
                else _entity = TaskDAO.GetSingle(_dc, _id);
            }

            if (Entry.Instance.EntityDetailHelper != null)
            {
                this.lkpEntity.BindDDL(
                    Entry.Instance.EntityDetailHelper.GetEntityNamesWithoutInactive(this._dc.GMDataContext)
                        .Select(x => new IDName() { ID = x.ID, Name = x.Name }).ToList(),
                    Entry.Instance.EntityDetailHelper.EntityTypeName, true);

                this.lblEntity.Text = Entry.Instance.EntityDetailHelper.EntityTypeName;
            }

            (_entityControl as IScheduleCustomEntityControl)?.SetEditValue(this._entity.EntityID);

            // Taken only after `_entity` is final, so that a status change is measured from the
            // value as loaded.
            _originalTaskStatusID = _entity.StatusID;
        }

        protected override void DoInit_Common()
        {
            // Shows Apply and Apply New; the latter is handled in HandleApplyNewClickedCore.
            OKCancelPanel.ApplyButtonVisible = true;
            OKCancelPanel.ApplyNewButtonVisible = true;
            this.lkpPriority.BindDDL(ConstantList.TaskPriorities, "Priority", true);
            this.lkpStatus.BindDDL(ConstantList.TaskStatuses, "Status", true);
        }

        /// <summary>
        /// A Completed task opens read-only: the main panel, the time stamp button and OK/Apply are
        /// all disabled.
        /// </summary>
        protected override void DoSetOtherControlInfoForPersistedEntity()
        {
            txtDescription.HtmlText = _entity.Description;

            SetAssignedToDataSource();

            if (_entity.StatusID == (int)TaskStatus.Completed)
            {
                pnlMain.Enabled = false;
                this.btnTimeStamp.Enabled = false;
                this.SetOKApplyButtonEnabled(false);
            }
        }
        /// <summary>
        /// EditableTask wraps the entity for the bound editors.
        /// </summary>
        protected override void DoBindingControl()
        {
            this.taskBindingSource.DataSource = new EditableTask(_entity);
            // Setting status first fires lkpStatus_EditValueChanged, which may push 0 or 100 into
            // the percent. The next line then restores the stored percent.
            lkpStatus.EditValue = _entity.StatusID;
            this.seCompleted.Value = _entity.PercentCompleted;
        }

        #endregion

        #region Abstract members implementation

        /// <summary>
        /// Returns true for an unsaved task, or when a query through a new context still finds the
        /// row. It does not use `_dc`.
        /// </summary>
        protected override bool DoCheckEntityDeleted()
        {
            return _id <= 0 || TaskDAO.GetSingle(new GMDataContextWrapper(new GMDataContext()), _id) != null;
        }

        /// <summary>
        /// Tasks have no unique-index rule, so this check never reports a clash.
        /// </summary>
        protected override bool DoCheckUniqueIndexExisted()
        {
            return false;
        }

        /// <summary>
        /// First copies status, percent, pending binding edits and the custom control's entity onto
        /// `_entity`. Entity rules then throw rather than return. The remaining checks run in
        /// order: at least one assigned user, then date order, then consistency between percent and
        /// status. For example, status Completed with 90% fails with the Completed message.
        /// </summary>
        protected override bool DoValidation(out string errorText)
        {
            errorText = string.Empty;
            if (_entity == null) return false;

            _entity.StatusID = NumericHelper.GetInt(lkpStatus.EditValue);
            _entity.PercentCompleted = (int) seCompleted.Value;
            taskBindingSource.EndEdit();

            if (_entityControl != null)
            {
                _entity.EntityID = (this._entityControl as IScheduleCustomEntityControl)?.NullableEntityID;
            }

            _entity.Validate(_dc).ThrowException();

            // When the grid has no list bound, the assigned-user check is skipped.
            var assigendTo = grdAssignedTo.DataSource as List<FlagGuidName>;
            if (assigendTo != null)
            {
                if (!assigendTo.Any(c => c.Flag))
                {
                    errorText = "Please select the user to be assigned.";
                    return false;
                }
            }

            // Equal start and due dates pass; either date left empty skips this check.
            if (_entity.StartDate != null && _entity.DueDate != null && _entity.StartDate > _entity.DueDate)
            {
                errorText = "Due date must be greater than start date.";
                return false;
            }

            var verifier = new CompletePercent((int)seCompleted.Value);
            return verifier.TryValidate((TaskStatus)_entity.StatusID, out errorText);
        }

        /// <summary>
        /// Turns a percent into the status it implies: 0 means NotStarted, 100 means Completed, and
        /// any other value, such as 45, means InProgress.
        /// </summary>
        class CompletePercent
        {
            readonly int _value;
            public CompletePercent(int value)
            {
                _value = value;
            }

            TaskStatus TaskStatus
            {
                get
                {
                    if (_value == 0) return TaskStatus.NotStarted;
                    if (_value == 100) return TaskStatus.Completed;
                    return TaskStatus.InProgress;
                }
            }

            /// <summary>
            /// Fails when the chosen status is one of the three and differs from the implied
            /// status. For example, InProgress with 0% implies NotStarted, so it fails. A status
            /// outside those three always passes.
            /// </summary>
            public bool TryValidate(TaskStatus status, out string errorText)
            {
                if (status == TaskStatus.InProgress && this.TaskStatus != TaskStatus.InProgress)
                {
                    errorText = "Status in In Progress, the compelete percent must be between 0 and 100.";
                    return false;
                }
                if (status == TaskStatus.NotStarted && this.TaskStatus != TaskStatus.NotStarted)
                {
                    errorText =  errorText = "Status is Not Started, the compelete percent must be 0.";
                    return false;
                }
                if (status == TaskStatus.Completed && this.TaskStatus != TaskStatus.Completed)
                {
                    errorText =  errorText = "Status is Completed, the compelete percent must be 100.";
                    return false;
                }

                errorText = string.Empty;
                return true;
            }
        }

        /// <summary>
        /// Both ID lists are sorted, and TaskDAO receives the old list and the new one together.
        /// </summary>
        private void UpdateTaskUsers()
        {
            IList<Guid> originalTaskUsers = _entity.GetOrderedTaskUserIDCollection();
            List<Guid> newTaskUsers = GetSelectedUserIDs();
            
            TaskDAO.UpdateTaskUsers(_dc, _entity, originalTaskUsers, newTaskUsers);
        }

        /// <summary>
        /// Recipients are gathered first, from the task's users as loaded plus the grid's flags,
        /// before UpdateTaskUsers runs. A single SubmitChanges then commits the task and its user
        /// rows, after which messages and workflow follow.
        /// </summary>
        protected override OperationResult DoSaveEntity(object data = null)
        {
            bool isCreateTask = false;
            bool isSendMessage = false;
            var entitiesToSendMessage = GetRelatedUserIDs();

            _entity.Description = txtDescription.HtmlText;

            // The lookup's value replaces EntityID only when it is positive. Zero or null leaves
            // the value that binding or DoValidation set.
            if (NumericHelper.GetInt(lkpEntity.EditValue) > 0)
            {
                _entity.EntityID = NumericHelper.GetInt(lkpEntity.EditValue);
            }

            UpdateTaskUsers();

            // A new task is always announced as a creation. The ID that Add returns becomes `_id`.
            if (_entity.ID <= 0)
            {
                isCreateTask = true;
                isSendMessage = true;
                _id = TaskDAO.Add(_dc, _entity);
            }
            else
            {
                // Read before TaskDAO.Update, so it counts what binding and UpdateTaskUsers have
                // queued. A save with only deletes pending, or nothing pending, sends no message.
                if (_dc.GMDataContext.GetChangeSet().Inserts.Count > 0
                    || _dc.GMDataContext.GetChangeSet().Updates.Count > 0)
                {
                    isSendMessage = true;
                }

                TaskDAO.Update(_dc, _entity);
            }

            _dc.GMDataContext.SubmitChanges();

            if (isSendMessage)
            {
                TaskHelper.SendMessage(_dc, entitiesToSendMessage, _entity, isCreateTask);
            }

            // Workflow only moves when this save changes the status into Completed from some other
            // status.
            if (_entity.StatusID == (int)TaskStatus.Completed
                && _originalTaskStatusID != _entity.StatusID)
            {
                if (_entity.WorkflowInstanceTaskID != null)
                {
                    _entity.WorkflowInstanceTask.StatusID = _entity.StatusID;

                    var workflowInstance = _entity.WorkflowInstanceTask.WorkflowInstance;
                    // When every task of the instance is Completed, the instance is closed and
                    // saved. Otherwise only the owner of the next task by OrderNo is notified, and
                    // only if that step has exactly one task. The step status set above is saved
                    // in both branches.
                    if (!workflowInstance.WorkflowInstanceTasks.Any(
                        t => t.StatusID != (int)TaskStatus.Completed))
                    {
                        workflowInstance.StatusID = (int) WorkflowStatus.Completed;
                        workflowInstance.CompletedDate = DateTime.Now;
                        _dc.GMDataContext.SubmitChanges();
                    }
                    else
                    {
                        _dc.GMDataContext.SubmitChanges();
                        // `next` is the first task, in the collection's order, whose OrderNo is
                        // greater than this step's.
                        var orderNo = _entity.WorkflowInstanceTask.OrderNo;
                        var next =
                            workflowInstance.WorkflowInstanceTasks.FirstOrDefault(t=>t.OrderNo> orderNo);
                        if (next != null && next.Tasks.Count == 1)
                        {
                            // A null recipient list with isCreateTask false is passed for the next
                            // step's single task.
                            TaskHelper.SendMessage(_dc, null, next.Tasks[0], false);
                        }
                    }
                }
            }

            // Raised after the save and any workflow changes, including when the task is new.
            TaskChanged?.Invoke(null, null);

            return OperationResult.Success;
        }

        

        #endregion

        #region Event hander

        /// <summary>
        /// Unhooks the percent handler so that its own change doesn't bounce the status back.
        /// NotStarted forces 0 and Completed forces 100; any other status leaves the percent as it
        /// is.
        /// </summary>
        private void lkpStatus_EditValueChanged(object sender, EventArgs e)
        {
            seCompleted.EditValueChanged -= seCompleted_EditValueChanged;
            int taskStatus = NumericHelper.GetInt(lkpStatus.EditValue);
            if (taskStatus == (int)TaskStatus.NotStarted)
                seCompleted.EditValue = 0;
            else if (taskStatus == (int)TaskStatus.Completed)
                seCompleted.EditValue = 100;
            seCompleted.EditValueChanged += seCompleted_EditValueChanged;
        }

        /// <summary>
        /// Unhooks the status handler for the same reason. Clamping writes to seCompleted, which
        /// re-enters this handler with the clamped value. A percent of 0 or 100 sets NotStarted or
        /// Completed. Any value in between moves NotStarted or Completed to InProgress and leaves
        /// other statuses alone.
        /// </summary>
        private void seCompleted_EditValueChanged(object sender, EventArgs e)
        {
            lkpStatus.EditValueChanged -= lkpStatus_EditValueChanged;
            int percent = NumericHelper.GetInt(seCompleted.EditValue);
            if (percent < 0)
                seCompleted.EditValue = 0;
            if (percent > 100)
                seCompleted.EditValue = 100;
            if (percent == 0)
                lkpStatus.EditValue = (int)TaskStatus.NotStarted;
            else if (percent == 100)
                lkpStatus.EditValue = (int)TaskStatus.Completed;
            else if (NumericHelper.GetInt(lkpStatus.EditValue) == (int)TaskStatus.NotStarted
                || NumericHelper.GetInt(lkpStatus.EditValue) == (int)TaskStatus.Completed)
                lkpStatus.EditValue = (int)TaskStatus.InProgress;
            lkpStatus.EditValueChanged += lkpStatus_EditValueChanged;
        }

        private void chkSelected_EditValueChanged(object sender, EventArgs e)
        {
            // Commits the checkbox edit into the FlagGuidName row.
            grvAssignedTo.PostEditor();
        }

        #endregion

        #region User's action

        /// <summary>
        /// Builds one row per user from IUserDataHelper and flags the task's users. A task user
        /// missing from the name list gets no row, so it drops out of GetSelectedUserIDs and makes
        /// HasChanges report a change. The popup's text comes from the task's own user names.
        /// </summary>
        private void SetAssignedToDataSource()
        {
            var data = new List<FlagGuidName>();

            var userNames = L.Get<IUserDataHelper>().GetUserNames(_dc);
            if (userNames != null)
            {
                data.AddRange(userNames.Select(dc => new FlagGuidName
                                                    {
                                                        Guid = dc.Guid,
                                                        Name = dc.Name,
                                                    }));
            }

            foreach (var taskUser in _entity.TaskUsers)
            {
                var user = data.FirstOrDefault(l => l.Guid == taskUser.UserID);
                if (user != null)
                    user.Flag = true;
            }

            grdAssignedTo.DataSource = data;
            pceAssignedTo.EditValue = _entity.GetTaskUserNames(userNames);
        }

        /// <summary>
        /// Rebuilds the display text from the flags each time the popup closes.
        /// </summary>
        private void pceAssignedTo_Closed(object sender, ClosedEventArgs e)
        {
            pceAssignedTo.EditValue = GetSelectedUsers();
        }

        /// <summary>
        /// UpdateCurrentRow commits the row being edited, so a checkbox that is still active
        /// counts.
        /// </summary>
        private string GetSelectedUsers()
        {
            grvAssignedTo.UpdateCurrentRow();
            // Flagged names are sorted and joined with ", " each. The trailing separator is then
            // cut, so "Ann, Bob, " becomes "Ann, Bob". With nothing flagged, the null seed is
            // returned.
            var realValue = (grdAssignedTo.DataSource as List<FlagGuidName>).Where(c => c.Flag).OrderBy(c=>c.Name).Aggregate<FlagGuidName, string>(null, (current, dc) => current + dc.Name + ", ");
            if (!StringHelper.IsBlank(realValue))
            {
                realValue = realValue.Substring(0, realValue.Length - 2);
            }
            return realValue;
        }

        private List<Guid> GetSelectedUserIDs()
        {
            // Commits the row being edited before the flags are read.
            grvAssignedTo.UpdateCurrentRow();
            // Ordered by ID as the task's users are (GetOrderedTaskUserIDCollection), so an unchanged list compares equal
            // in HasChanges and UpdateTaskUsers keeps its rows.
            return (grdAssignedTo.DataSource as List<FlagGuidName>).Where(x=>x.Flag).Select(x => x.Guid).OrderBy(u => u).ToList();
        }

        /// <summary>
        /// Opens the detail form of the entity selected in the lookup.
        /// </summary>
        private void lkpEntity_DoubleClick(object sender, EventArgs e)
        {
            Entry.OpenEntityDetailForm(this, this.lkpEntity.EditValue);
        }
        #endregion

        /// <summary>
        /// Combines the task's current users, the flagged users and the creator, each added once.
        /// For example, users A and B on the task with B and C flagged give A, B and C, plus the
        /// creator. The creator is left out when they are the current user.
        /// </summary>
        private List<Guid> GetRelatedUserIDs()
        {
            var entitiesToSendMessage = new List<Guid>();
            entitiesToSendMessage.AddRange(_entity.TaskUsers.Select(pr => pr.UserID));
            foreach (var id in (grdAssignedTo.DataSource as List<FlagGuidName>).Where(c => c.Flag).Select(u => u.Guid))
            {
                if (!entitiesToSendMessage.Exists(u => u == id))
                    entitiesToSendMessage.Add(id);
            }
            if (_entity.CreatorID != App.UserGID && !entitiesToSendMessage.Exists(u => u == _entity.CreatorID))
                entitiesToSendMessage.Add(_entity.CreatorID);

            return entitiesToSendMessage;
        }

        private void btnTimeStamp_Click(object sender, EventArgs e)
        {
            // The stamp is the current user and the local time in brackets, e.g. "[name, time]".
            string timeStamp = string.Format("[{0}, {1}]", App.UserName, DateTime.Now);
            this.txtDescription.InsertText(timeStamp);
        }

        /// <summary>
        /// Every hyperlink click is marked handled, but only links that RichTextControlLinkHelper
        /// recognises as task-form links open a form. All other links do nothing.
        /// </summary>
        private void txtDescription_HyperlinkClick(object sender, DevExpress.XtraRichEdit.HyperlinkClickEventArgs e)
        {
            int moduleId, id;
            if (!RichTextControlLinkHelper.IsToOpenTaskFormLink(e.Hyperlink.NavigateUri, out moduleId, out id))
            {
                e.Handled = true;
                return;
            }

            Entry.OpenTaskForm(this, moduleId, id);

            e.Handled = true;
        }

        protected override void HandleApplyNewClickedCore()
        {
            // Apply New starts a blank task for the same default entity. The original status is
            // reset so the workflow check treats the next save as starting fresh, and the data is
            // reloaded before the base step.
            this._entity = new Task() { EntityID = this._defaultEntityID };
            this._originalTaskStatusID = _entity.StatusID;
            DoLoadData();
            base.HandleApplyNewClickedCore();
        }

        #region initialize component

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lblSubject;
        private DevExpress.XtraEditors.TextEdit txtSubject;
        private WinApp.Editors.Controls.RichTextboxControl txtDescription;
        private DevExpress.XtraEditors.LabelControl lblPercent;
        private DevExpress.XtraEditors.LabelControl lblPriority;
        private DevExpress.XtraEditors.LookUpEdit lkpPriority;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private DevExpress.XtraEditors.LookUpEdit lkpStatus;
        private DevExpress.XtraEditors.LabelControl lblDueDate;
        private DevExpress.XtraEditors.LabelControl lblStartDate;
        private DevExpress.XtraEditors.DateEdit deDue;
        private DevExpress.XtraEditors.DateEdit deStart;
        private WinApp.Editors.Controls.PositiveSpinEdit seCompleted;
        private System.Windows.Forms.BindingSource taskBindingSource;
        private DevExpress.XtraEditors.LabelControl lblAssignedTo;
        private WinApp.Editors.Controls.BasePopupContainerControl pccAssignedTo;
        private WinApp.Editors.Controls.BaseGrid grdAssignedTo;
        private WinApp.Editors.Controls.BaseGridView grvAssignedTo;
        private DevExpress.XtraGrid.Columns.GridColumn colSelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkSelected;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private WinApp.Editors.Controls.BasePopupContainerEdit pceAssignedTo;
        private DevExpress.XtraEditors.LabelControl lblEntity;
        private DevExpress.XtraEditors.LookUpEdit lkpEntity;
        private DevExpress.XtraEditors.SimpleButton btnTimeStamp;

        protected override void Dispose(bool disposing)
        {
            // Only `components` is disposed here; the base form disposes the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lkpStatus and seCompleted have no data binding; they are copied by hand. grvAssignedTo
        /// starts read-only until the constructor makes it editable, and seCompleted is capped at
        /// 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtSubject = new DevExpress.XtraEditors.TextEdit();
            this.taskBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblSubject = new DevExpress.XtraEditors.LabelControl();
            this.deStart = new DevExpress.XtraEditors.DateEdit();
            this.deDue = new DevExpress.XtraEditors.DateEdit();
            this.lblStartDate = new DevExpress.XtraEditors.LabelControl();
            this.lblDueDate = new DevExpress.XtraEditors.LabelControl();
            this.lkpStatus = new DevExpress.XtraEditors.LookUpEdit();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.lkpPriority = new DevExpress.XtraEditors.LookUpEdit();
            this.lblPriority = new DevExpress.XtraEditors.LabelControl();
            this.lblPercent = new DevExpress.XtraEditors.LabelControl();
            this.txtDescription = new WinApp.Editors.Controls.RichTextboxControl();
            this.seCompleted = new WinApp.Editors.Controls.PositiveSpinEdit();
            this.lblAssignedTo = new DevExpress.XtraEditors.LabelControl();
            this.pccAssignedTo = new WinApp.Editors.Controls.BasePopupContainerControl();
            this.grdAssignedTo = new WinApp.Editors.Controls.BaseGrid();
            this.grvAssignedTo = new WinApp.Editors.Controls.BaseGridView();
            this.colSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkSelected = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pceAssignedTo = new WinApp.Editors.Controls.BasePopupContainerEdit();
            this.lblEntity = new DevExpress.XtraEditors.LabelControl();
            this.lkpEntity = new DevExpress.XtraEditors.LookUpEdit();
            this.btnTimeStamp = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStart.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDue.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpPriority.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCompleted.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pccAssignedTo)).BeginInit();
            this.pccAssignedTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAssignedTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvAssignedTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pceAssignedTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpEntity.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblEntity);
            this.pnlMain.Controls.Add(this.lkpEntity);
            this.pnlMain.Controls.Add(this.pccAssignedTo);
            this.pnlMain.Controls.Add(this.pceAssignedTo);
            this.pnlMain.Controls.Add(this.lblAssignedTo);
            this.pnlMain.Controls.Add(this.seCompleted);
            this.pnlMain.Controls.Add(this.txtDescription);
            this.pnlMain.Controls.Add(this.lblPercent);
            this.pnlMain.Controls.Add(this.lblPriority);
            this.pnlMain.Controls.Add(this.lkpPriority);
            this.pnlMain.Controls.Add(this.lblStatus);
            this.pnlMain.Controls.Add(this.lkpStatus);
            this.pnlMain.Controls.Add(this.lblDueDate);
            this.pnlMain.Controls.Add(this.lblStartDate);
            this.pnlMain.Controls.Add(this.deDue);
            this.pnlMain.Controls.Add(this.deStart);
            this.pnlMain.Controls.Add(this.lblSubject);
            this.pnlMain.Controls.Add(this.txtSubject);
            this.pnlMain.Size = new System.Drawing.Size(962, 335);
            this.pnlMain.TabIndex = 0;
            // 
            // txtSubject
            // 
            this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtSubject.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.taskBindingSource, "Subject", true));
            this.txtSubject.Location = new System.Drawing.Point(82, 6);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Properties.MaxLength = 200;
            this.txtSubject.Size = new System.Drawing.Size(868, 20);
            this.txtSubject.TabIndex = 1;
            // 
            // taskBindingSource
            // 
            this.taskBindingSource.DataSource = typeof(WinApp.GeneralModules.DataAccess.Entities.Task);
            // 
            // lblSubject
            // 
            this.lblSubject.Location = new System.Drawing.Point(12, 9);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(42, 14);
            this.lblSubject.TabIndex = 0;
            this.lblSubject.Text = "Subject";
            // 
            // deStart
            // 
            this.deStart.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.taskBindingSource, "StartDate", true));
            this.deStart.EditValue = null;
            this.deStart.Location = new System.Drawing.Point(82, 33);
            this.deStart.Name = "deStart";
            this.deStart.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            this.deStart.Properties.VistaTimeProperties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
            this.deStart.Size = new System.Drawing.Size(100, 20);
            this.deStart.TabIndex = 3;
            // 
            // deDue
            // 
            this.deDue.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.taskBindingSource, "DueDate", true));
            this.deDue.EditValue = null;
            this.deDue.Location = new System.Drawing.Point(82, 60);
            this.deDue.Name = "deDue";
            this.deDue.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            this.deDue.Properties.VistaTimeProperties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton());
            this.deDue.Size = new System.Drawing.Size(100, 20);
            this.deDue.TabIndex = 10;
            // 
            // lblStartDate
            // 
            this.lblStartDate.Location = new System.Drawing.Point(12, 36);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(57, 14);
            this.lblStartDate.TabIndex = 2;
            this.lblStartDate.Text = "Start Date";
            // 
            // lblDueDate
            // 
            this.lblDueDate.Location = new System.Drawing.Point(12, 63);
            this.lblDueDate.Name = "lblDueDate";
            this.lblDueDate.Size = new System.Drawing.Size(52, 14);
            this.lblDueDate.TabIndex = 9;
            this.lblDueDate.Text = "Due Date";
            // 
            // lkpStatus
            // 
            this.lkpStatus.Location = new System.Drawing.Point(269, 33);
            this.lkpStatus.Name = "lkpStatus";
            this.lkpStatus.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            this.lkpStatus.Properties.NullText = "";
            this.lkpStatus.Size = new System.Drawing.Size(100, 20);
            this.lkpStatus.TabIndex = 4;
            this.lkpStatus.EditValueChanged += new System.EventHandler(this.lkpStatus_EditValueChanged);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(200, 36);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(35, 14);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "Status";
            // 
            // lkpPriority
            // 
            this.lkpPriority.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.taskBindingSource, "PriorityID", true));
            this.lkpPriority.Location = new System.Drawing.Point(269, 60);
            this.lkpPriority.Name = "lkpPriority";
            this.lkpPriority.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            this.lkpPriority.Properties.NullText = "";
            this.lkpPriority.Size = new System.Drawing.Size(100, 20);
            this.lkpPriority.TabIndex = 12;
            // 
            // lblPriority
            // 
            this.lblPriority.Location = new System.Drawing.Point(200, 63);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(37, 14);
            this.lblPriority.TabIndex = 11;
            this.lblPriority.Text = "Priority";
            // 
            // lblPercent
            // 
            this.lblPercent.Location = new System.Drawing.Point(390, 36);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(68, 14);
            this.lblPercent.TabIndex = 5;
            this.lblPercent.Text = "% Complete";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(12, 86);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = false;
            this.txtDescription.Size = new System.Drawing.Size(938, 243);
            this.txtDescription.TabIndex = 15;
            this.txtDescription.HyperlinkClick += new DevExpress.XtraRichEdit.HyperlinkClickEventHandler(this.txtDescription_HyperlinkClick);
            // 
            // seCompleted
            // 
            this.seCompleted.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seCompleted.Location = new System.Drawing.Point(455, 33);
            this.seCompleted.Name = "seCompleted";
            this.seCompleted.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seCompleted.Properties.Mask.EditMask = "d";
            this.seCompleted.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.seCompleted.Size = new System.Drawing.Size(47, 20);
            this.seCompleted.TabIndex = 6;
            this.seCompleted.EditValueChanged += new System.EventHandler(this.seCompleted_EditValueChanged);
            // 
            // lblAssignedTo
            // 
            this.lblAssignedTo.Location = new System.Drawing.Point(390, 63);
            this.lblAssignedTo.Name = "lblAssignedTo";
            this.lblAssignedTo.Size = new System.Drawing.Size(67, 14);
            this.lblAssignedTo.TabIndex = 13;
            this.lblAssignedTo.Text = "Assigned To";
            // 
            // pccAssignedTo
            // 
            this.pccAssignedTo.Controls.Add(this.grdAssignedTo);
            this.pccAssignedTo.Location = new System.Drawing.Point(370, 82);
            this.pccAssignedTo.Name = "pccAssignedTo";
            this.pccAssignedTo.Size = new System.Drawing.Size(299, 100);
            this.pccAssignedTo.TabIndex = 33;
            // 
            // grdAssignedTo
            // 
            this.grdAssignedTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAssignedTo.IsLayoutToBeSaved = true;
            this.grdAssignedTo.Location = new System.Drawing.Point(0, 0);
            this.grdAssignedTo.MainView = this.grvAssignedTo;
            this.grdAssignedTo.Name = "grdAssignedTo";
            this.grdAssignedTo.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkSelected});
            this.grdAssignedTo.Size = new System.Drawing.Size(299, 100);
            this.grdAssignedTo.TabIndex = 0;
            this.grdAssignedTo.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvAssignedTo});
            // 
            // grvAssignedTo
            // 
            this.grvAssignedTo.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelected,
            this.colName});
            this.grvAssignedTo.GridControl = this.grdAssignedTo;
            this.grvAssignedTo.Name = "grvAssignedTo";
            this.grvAssignedTo.OptionsBehavior.Editable = false;
            this.grvAssignedTo.OptionsBehavior.ReadOnly = true;
            this.grvAssignedTo.OptionsView.ShowGroupPanel = false;
            // 
            // colSelected
            // 
            this.colSelected.Caption = "Selected?";
            this.colSelected.ColumnEdit = this.chkSelected;
            this.colSelected.FieldName = "Flag";
            this.colSelected.Name = "colSelected";
            this.colSelected.Visible = true;
            this.colSelected.VisibleIndex = 0;
            // 
            // chkSelected
            // 
            this.chkSelected.AutoHeight = false;
            this.chkSelected.Name = "chkSelected";
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            // 
            // pceAssignedTo
            // 
            this.pceAssignedTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.pceAssignedTo.Location = new System.Drawing.Point(455, 60);
            this.pceAssignedTo.Name = "pceAssignedTo";
            this.pceAssignedTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pceAssignedTo.Properties.PopupControl = this.pccAssignedTo;
            this.pceAssignedTo.Size = new System.Drawing.Size(495, 20);
            this.pceAssignedTo.TabIndex = 14;
            this.pceAssignedTo.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.pceAssignedTo_Closed);
            // 
            // lblEntity
            // 
            this.lblEntity.Location = new System.Drawing.Point(518, 36);
            this.lblEntity.Name = "lblEntity";
            this.lblEntity.Size = new System.Drawing.Size(42, 14);
            this.lblEntity.TabIndex = 7;
            this.lblEntity.Text = "[Entity]";
            // 
            // lkpEntity
            // 
            this.lkpEntity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lkpEntity.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.taskBindingSource, "EntityID", true));
            this.lkpEntity.Location = new System.Drawing.Point(569, 33);
            this.lkpEntity.Name = "lkpEntity";
            this.lkpEntity.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lkpEntity.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
            this.lkpEntity.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph));
            this.lkpEntity.Properties.NullText = "";
            this.lkpEntity.Size = new System.Drawing.Size(381, 20);
            this.lkpEntity.TabIndex = 8;
            this.lkpEntity.DoubleClick += new System.EventHandler(this.lkpEntity_DoubleClick);
            // 
            // btnTimeStamp
            // 
            this.btnTimeStamp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTimeStamp.Location = new System.Drawing.Point(12, 370);
            this.btnTimeStamp.Name = "btnTimeStamp";
            this.btnTimeStamp.Size = new System.Drawing.Size(75, 23);
            this.btnTimeStamp.TabIndex = 16;
            this.btnTimeStamp.Text = "Time Stamp";
            this.btnTimeStamp.Click += new System.EventHandler(this.btnTimeStamp_Click);
            // 
            // TaskDetailForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(962, 397);
            this.Controls.Add(this.btnTimeStamp);
            this.Name = "TaskDetailForm";
            this.Text = "Task";
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.Controls.SetChildIndex(this.btnTimeStamp, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStart.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDue.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpPriority.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCompleted.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pccAssignedTo)).EndInit();
            this.pccAssignedTo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAssignedTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvAssignedTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pceAssignedTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpEntity.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
