/*
 * Extends the scheduler's appointment edit form with extra fields: an entity picker, reason,
 * status, provider, room, value, location and workflow links. The constructor first lays out the
 * designer controls and opens a data context in _dc. It then builds the entity control from a
 * factory and has LoadData bind the lookup lists and fill every editor from the stored schedule.
 * Only after that is _isLoaded set. The edit handlers copy editor values into the custom fields of
 * the typed Controller, and most of them skip that step until _isLoaded is true. When OK is
 * clicked, the controller applies its changes first, and then the CreateCEAutomation hook runs
 * with the chosen entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.UI;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Interfaces;
using WinApp.GeneralModules.Modules.WorkflowManagement;
using WinApp.DataHelpers;
using WinApp.Objects;
using WinApp.UICommon;
using WinApp.UpdateUtil;

using System.Drawing;
using WinApp.Editors.Panels;


namespace WinApp.GeneralModules.Modules.ScheduleManagement
{
    public class UserDefinedAppointmentForm : AppointmentForm
    {
        /// <summary>
        /// Entity editor made by the registered factory and placed on the tab page at run time; it
        /// is null if the factory returns no control.
        /// </summary>
        private readonly BaseEdit _entityControl; 
        /// <summary>
        /// False while LoadData fills the editors, so their change handlers do not write load-time
        /// values back into the controller.
        /// </summary>
        private readonly bool _isLoaded;
        private readonly SchedulerControl _schedulerControl;
        private readonly Appointment _apt;
        /// <summary>
        /// Data context opened once in the constructor and shared by every lookup and reason query
        /// on this form.
        /// </summary>
        private readonly IGMDataContextWrapper _dc;

        /// <summary>
        /// Occurs when 'Ok' button is clicked and Appoinment saved success.
        /// </summary>
        protected virtual void CreateCEAutomation(int? patientID, int? scheduleID)
        {
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Changes are applied first, so Controller.ID is available to the hook on the next
            // line.
            this.Controller.ApplyChanges(_apt.GetScheduleID());

            var entityID = (_entityControl as IScheduleCustomEntityControl)?.NullableEntityID;
            this.CreateCEAutomation(entityID, this.Controller.ID);
        }

        private void gkpEntity_EditValueChanged(object sender, EventArgs e)
        {
            var control = (_entityControl as IScheduleCustomEntityControl);

            // Clears the entity on the controller when the control is missing, is not an
            // IScheduleCustomEntityControl, or holds no value. This handler does not wait for
            // _isLoaded, so it also runs while LoadData sets the entity.
            if (control != null && _entityControl.EditValue != null && Controller != null)
            {
                Controller.CustomFieldEntityID = control.NullableEntityID;
            }
            else if (Controller != null)
            {
                Controller.CustomFieldEntityID = null;
            }
        }

        private void gkpEntity_DoubleClick(object sender, EventArgs e)
        {
            var entityID = (_entityControl as IScheduleCustomEntityControl)?.NullableEntityID;
            Entry.OpenEntityDetailForm(this, entityID);
        }

        private void defaultToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            var grid = e.SelectedControl as DevExpress.XtraGrid.GridControl;

            // Only the popup grid that belongs to grvEntity gets a custom tooltip, matched by
            // window handle; every other control keeps the default tooltip.
            if (grid == null || grvEntity.GridControl == null || grid.Handle != this.grvEntity.GridControl.Handle)
            {
                return;
            }

            // Converts the mouse position into a grid hit, so a tooltip is built only when the
            // pointer is over a data cell.
            GridHitInfo hitInfo = grvEntity.CalcHitInfo(e.ControlMousePosition);

            if (hitInfo.InRowCell)
            {
                e.Info = new ToolTipControlInfo(hitInfo.RowHandle, "Test");
                e.Info.ToolTipType = ToolTipType.SuperTip;
                // The row under the pointer is read as IDName, and the super tip is built from
                // that row.
                var idName = grvEntity.GetRow(hitInfo.RowHandle) as IDName;
                e.Info.SuperTip = AppointmentSuperToolTip.CreateInstance(idName);
            }
        }

        private void gkpReason_EditValueChanged(object sender, EventArgs e)
        {
            // Skipped during loading, so restoring a saved reason does not overwrite the stored
            // value or end time with the reason's defaults.
            if (!this._isLoaded || Controller == null)
            {
                return;
            }

            var reasonID = gkpReason.EditValue.Get_Null_Int();
            Controller.CustomFieldReasonID = reasonID;

            // Both a cleared lookup (null) and an ID of zero or less count as no reason. The
            // controller's reason is still updated above, but the value and end time stay as they
            // are.
            if (!reasonID.HasValue || reasonID <= 0)
            {
                return;
            }

            var reason = ScheduleReasonDAO.Instance.GetSingle(_dc, reasonID.Value);

            if (reason != null)
            {
                // The reason's value goes to both the controller and txtValue. txtValue's own
                // handler then sets the controller value again from the editor.
                Controller.CustomFieldValue = reason.Value;
                txtValue.EditValue = reason.Value;

                if (reason.HasDuration())
                {
                    // The end is computed from the controller's start. The date editor, the time
                    // editor and the controller end are all set, so the three stay in step.
                    var endTime = reason.AddDuration(Controller.Start);
                    this.edtEndDate.DateTime = endTime;
                    this.edtEndTime.Time = endTime;
                    this.Controller.End = endTime;
                }
            }

            this.Refresh();
        }

        private void gkpProvider_EditValueChanged(object sender, EventArgs e)
        {
            if (_isLoaded && Controller != null)
            {
                Controller.CustomFieldProviderID = gkpProvider.EditValue.Get_Null_Int();
            }
        }

        private void txtValue_EditValueChanged(object sender, EventArgs e)
        {
            if (_isLoaded && Controller != null)
            {
                Controller.CustomFieldValue = txtValue.EditValue.Get_Null_Decimal();
            }
        }

        private void gkpStatus_EditValueChanged(object sender, EventArgs e)
        {
            if (_isLoaded && Controller != null)
            {
                Controller.CustomFieldStatusID = gkpStatus.EditValue.Get_Null_Int();
            }
        }

        private void lkpRoom_EditValueChanged(object sender, EventArgs e)
        {
            if (_isLoaded && Controller != null)
            {
                Controller.CustomFieldRoomID = lkpRoom.EditValue.Get_Null_Int();
            }
        }

        private void grvReason_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Both color grids put their swatch column in the unbound "UnboundColor" field. Other
            // columns are left to normal binding.
            if (e.Column.FieldName != "UnboundColor")
            {
                return;
            }

            var row = e.Row as ScheduleReason;

            // Only reads are answered. Values the grid writes back into the unbound column are
            // ignored.
            if (row != null && e.IsGetData)
            {
                e.Value = row.GetColor();
            }
        }

        private void grvStatus_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column.FieldName != "UnboundColor")
            {
                return;
            }

            var row = e.Row as ScheduleStatus;

            if (row != null && e.IsGetData)
            {
                e.Value = row.GetColor();
            }
        }

        private void btnWorkflow_Click(object sender, EventArgs e)
        {
            var selectedEntityID = (_entityControl as IScheduleCustomEntityControl)?.NullableEntityID;

            // The workflow dialog needs a real entity, so a missing ID or an ID of zero or less
            // stops here with a prompt.
            if (!selectedEntityID.HasValue ||
                selectedEntityID <= 0)
            {
                Messager.ShowOk(this, "Please select the " + Entry.Instance.EntityDetailHelper.EntityTypeName);
                return;
            }

            // The dialog gets the controller's current workflow instance IDs, the reason as an int
            // and the entity. The using block disposes the dialog once the modal call returns.
            using (var dlgWorkflowInstance = MultiWorkflowInstanceDialog.CreateInstance(
                this.Controller.CustomFieldWorkflowInstanceIDs,
                NumericHelper.GetInt(this.gkpReason.EditValue),
                selectedEntityID.Value))
            {
                dlgWorkflowInstance.WorkflowInstanceSaved += this.DlgWorkflowInstance_WorkflowInstanceSaved;
                dlgWorkflowInstance.ShowDialog(this);
            }
        }

        private void DlgWorkflowInstance_WorkflowInstanceSaved(object sender, WorkflowInstanceEventArgs e)
        {
            // Replaces the controller's whole workflow instance ID set with the set reported by
            // the dialog.
            Controller.CustomFieldWorkflowInstanceIDs = e.WorkflowInstanceIDs;
        }

        private void gkpLocation_EditValueChanged(object sender, EventArgs e)
        {
            if (_isLoaded && Controller != null)
            {
                // Location is stored as the lookup value's text, and a cleared lookup stores null.
                Controller.Location = gkpLocation.EditValue?.ToString();
            }
        }

        #region Overriden methods

        /// <summary>
        /// Left empty, so nothing in this form is moved when the base form calls this layout step.
        /// </summary>
        protected override void RecalculateLayoutOfControlsAffectedByProgressPanel()
        {
        }

        /// <summary>
        /// Hides the base Controller with the derived type. The cast holds because CreateController
        /// below always builds this type.
        /// </summary>
        internal new UserDefinedAppointmentFormController Controller
        {
            get
            {
                return (UserDefinedAppointmentFormController)base.Controller;
            }
        }

        protected override AppointmentFormController CreateController(SchedulerControl control, Appointment apt)
        {
            return new UserDefinedAppointmentFormController(control, apt);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Runs each time the form becomes visible. It resizes these editors after the base
            // form has done its own layout.
            if (Visible)
            {
                ResizeControls();
            }
        }

        private void ResizeControls()
        {
            var controlList = new List<BaseEdit>();
            controlList.Add(gkpStatus);
            controlList.Add(edtResource);
            controlList.Add(edtResources);
            controlList.Add(cbReminder);

            foreach (var control in controlList)
            {
                // Every listed editor gets the room lookup's width, which is 162 in the designer
                // layout.
                control.Width = lkpRoom.Width;
            }
        }

        #endregion

        /// <summary>
        /// Builds only the designer layout. The data context, entity control and appointment stay
        /// unset, and no data is loaded.
        /// </summary>
        private UserDefinedAppointmentForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDefinedAppointmentForm"/> class for an old schedule.
        /// </summary>
        public UserDefinedAppointmentForm(SchedulerControl control, Schedule schedule, int entityID)
            : this(control, control.GetAppointment(schedule), false, false)
        {
            ((IScheduleCustomEntityControl) _entityControl).SetEditValue(entityID);
            // The caller fixes the entity for this schedule, so the editor shows it but does not
            // allow changes.
            _entityControl.Properties.ReadOnly = true;

            if (schedule != null)
            {
                // Fills the create and modified labels from the schedule passed in.
                schedule.UpdateControls(this.lblCreateByContent, this.lblCreateDateContent, this.lblModifiedByContent, this.lblModifiedDateContent);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDefinedAppointmentForm"/> class.
        /// </summary>
        public UserDefinedAppointmentForm(SchedulerControl control, Appointment apt, bool openRecurrenceForm, bool isReadonly = false)
            : base(control, apt, openRecurrenceForm)
        {
            // In the designer the base form alone is shown. Fields stay at their defaults and no
            // data context is created.
            if (DesignMode)
            {
                return;
            }

            _isLoaded = false;
            this.chkAllDay.CheckState = CheckState.Unchecked;
            // Must run before CreateCustomEntityControl, which positions the new control from
            // gkpLocation and gkpReason.
            InitializeComponent();
            _dc = UICommon.L.Get<IGMDataContextWrapperFactory>().Create();
            _entityControl = this.CreateCustomEntityControl();
            // _apt and _schedulerControl must be set before LoadData, which reads the start and
            // end and the selected interval from them.
            _apt = apt;
            _schedulerControl = control;
            this.LoadData(apt.GetScheduleID());
            _isLoaded = true;

            if (isReadonly)
            {
                // Disables every direct child of the tab page, including the entity control added
                // at run time. The dialog buttons and the base ReadOnly flag are then turned off
                // separately.
                this.tpAppoinment.Controls.OfType<Control>().ForEach(x => x.Enabled = false);
                Application.DoEvents();
                btnOk.Enabled = false;
                btnRecurrence.Enabled = false;
                btnDelete.Enabled = false;
                btnWorkflow.Enabled = false;
                base.ReadOnly = true;
            }
        }

        private BaseEdit CreateCustomEntityControl()
        {
            var control =
                (BaseEdit) UICommon.L.Get<IScheduleCustomEntityControlFactory>().CreateControl();

            if (control != null)
            {
                this.tpAppoinment.Controls.Add(control);
                // Takes the X of the location lookup and the Y of the reason lookup, giving (68,
                // 19) in the designer layout. That lines it up with lblEntity.
                control.Location = new Point(gkpLocation.Location.X, gkpReason.Location.Y);
                control.Name = "_entityControl";

                var editor = control as GridLookUpEdit;

                if (editor != null)
                {
                    // A grid lookup uses grvEntity as its view, which makes the entity tooltip
                    // handler apply to its popup.
                    editor.Properties.View = this.grvEntity;
                }

                control.Size = gkpLocation.Size;
                control.TabIndex = 20;
                control.EditValueChanged += this.gkpEntity_EditValueChanged;
                control.DoubleClick += this.gkpEntity_DoubleClick;
            }

            return control;
        }

        private void LoadData(int? scheduleID)
        {
            var providers = UICommon.L.Get<IProviderHelper>().GetProviderNames(_dc);

            if (providers != null)
            {
                // Bound only when the helper returns a list; otherwise the provider lookup stays
                // empty.
                gkpProvider.Properties.BindDDL(providers, "Provider");
            }

            // Keeps the designer text "[Entity]:" when no entity type name is available.
            if (!string.IsNullOrEmpty(Entry.Instance.EntityDetailHelper?.EntityTypeName))
            {
                lblEntity.Text = Entry.Instance.EntityDetailHelper?.EntityTypeName + ":";
            }

            var locations = UICommon.L.Get<ILocationHelper>().GetLocations(_dc);

            if (locations != null)
            {
                this.gkpLocation.Properties.BindDDL(locations, "ID", "Name", "Location");
            }

            this.gkpReason.Properties.BindDDL(ScheduleReasonDAO.Instance.GetList(_dc), "ID", "Name", "Reason");
            this.gkpStatus.Properties.BindDDL(ScheduleStatusDAO.GetList(_dc), "ID", "Name", "Status");
            this.colReasonColor.Visible = true;

            this.lkpRoom.BindDDL(ScheduleRoomDAO.Instance.GetIDNames(_dc), "ID", "Name", "Status");

            // Custom fields are filled while _isLoaded is still false, so their handlers do not
            // push the loaded values back.
            this.UpdateCustomFieldsControls(scheduleID);

            if (scheduleID.HasValue)
            {
                // For a saved schedule, both date and time come from the appointment itself.
                edtStartDate.DateTime = _apt.Start;
                edtStartTime.Time = _apt.Start;

                edtEndDate.DateTime = _apt.End;
                edtEndTime.Time = _apt.End;

                var schedule = ScheduleDAO.GetSingle(_dc, scheduleID.Value);

                if (schedule == null)
                {
                    // A schedule ID with no stored row leaves the audit labels at their designer
                    // text.
                    return;
                }

                schedule.UpdateControls(lblCreateByContent, lblCreateDateContent, lblModifiedByContent, lblModifiedDateContent);
            }
            else
            {
                edtStartDate.DateTime = _apt.Start;
                edtEndDate.DateTime = _apt.End;

                // For a new appointment, the dates come from the appointment but the times come
                // from the scheduler's selected interval.
                edtStartTime.Time = _schedulerControl.SelectedInterval.Start;
                edtEndTime.Time = _schedulerControl.SelectedInterval.End;

                WinApp.Editors.DXUtil.Extensions.RecordHistoryExtensions.SetDefaultValues(lblCreateByContent, lblCreateDateContent, lblModifiedByContent, lblModifiedDateContent);
            }
        }

        /// <summary>
        /// Does nothing for a new appointment. For a missing row, the schedule is null and the
        /// editors are set to null.
        /// </summary>
        private void UpdateCustomFieldsControls(int? scheduleID)
        {
            if (scheduleID.HasValue)
            {
                var schedule = ScheduleDAO.GetSingle(_dc, scheduleID.Value);

                (this._entityControl as IScheduleCustomEntityControl)?.SetEditValue(schedule?.CustomFieldEntityID);

                if (this.gkpReason != null)
                {
                    this.gkpReason.EditValue = schedule?.CustomFieldReasonID;
                }

                if (this.gkpStatus != null)
                {
                    this.gkpStatus.EditValue = schedule?.CustomFieldStatusID;
                }

                if (this.gkpProvider != null)
                {
                    this.gkpProvider.EditValue = schedule?.CustomFieldProviderID;
                }

                if (gkpLocation != null)
                {
                    // Location is assigned only when the stored text is not blank, so a blank
                    // value keeps the lookup's current value.
                    if (!string.IsNullOrWhiteSpace(schedule?.Location))
                    {
                        this.gkpLocation.EditValue = schedule.Location;
                    }
                }

                if (this.lkpRoom != null)
                {
                    this.lkpRoom.EditValue = schedule?.CustomFieldRoomID;
                }

                if (this.txtValue != null)
                {
                    // Setting this editor fires txtValue_EditValueChanged. That handler still
                    // ignores it, because loading has not finished.
                    this.txtValue.EditValue = schedule?.CustomFieldValue;
                }
            }
        }

        #region Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip controller created in InitializeComponent, so disposing
            // it releases that controller.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tcAppointment = new DevExpress.XtraTab.XtraTabControl();
            this.tpAppoinment = new DevExpress.XtraTab.XtraTabPage();
            this.gkpProvider = new DevExpress.XtraEditors.GridLookUpEdit();
            this.grvProvider = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colProviderName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblProvider = new DevExpress.XtraEditors.LabelControl();
            this.lblModifiedDateContent = new System.Windows.Forms.Label();
            this.lblModifiedDate = new System.Windows.Forms.Label();
            this.lblModifiedByContent = new System.Windows.Forms.Label();
            this.lblModifiedBy = new System.Windows.Forms.Label();
            this.lblCreateDateContent = new System.Windows.Forms.Label();
            this.lblCreateDate = new System.Windows.Forms.Label();
            this.lblCreateByContent = new System.Windows.Forms.Label();
            this.lblCreateBy = new System.Windows.Forms.Label();
            this.gkpLocation = new DevExpress.XtraEditors.GridLookUpEdit();
            this.grvLocation = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colLocationName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblEntity = new DevExpress.XtraEditors.LabelControl();
            this.pnlCustomControl = new WinApp.Editors.Panels.BasePanelControl();
            this.lkpRoom = new DevExpress.XtraEditors.LookUpEdit();
            this.lblReason = new DevExpress.XtraEditors.LabelControl();
            this.lblRoom = new DevExpress.XtraEditors.LabelControl();
            this.gkpReason = new DevExpress.XtraEditors.GridLookUpEdit();
            this.grvReason = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colReasonID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReasonColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ceReason = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.colReasonName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grvEntity = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnWorkflow = new DevExpress.XtraEditors.SimpleButton();
            this.defaultToolTipController = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.gkpStatus = new DevExpress.XtraEditors.GridLookUpEdit();
            this.grvStatus = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStatusID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatusColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ceStatus = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.colStatusName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblValue = new DevExpress.XtraEditors.LabelControl();
            this.txtValue = new WinApp.Editors.Controls.CurrencyEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtEndDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtEndDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtEndTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtShowTimeAs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtResource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtResources.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtResources.ResourcesCheckedListBoxControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReminder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbReminder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.progressPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbProgress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcAppointment)).BeginInit();
            this.tcAppointment.SuspendLayout();
            this.tpAppoinment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gkpProvider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gkpLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCustomControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpRoom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gkpReason.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvReason)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceReason)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvEntity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gkpStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSubject
            // 
            this.lblSubject.Location = new System.Drawing.Point(-4, 305);
            this.lblSubject.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblSubject.Visible = false;
            // 
            // lblLocation
            // 
            this.lblLocation.Location = new System.Drawing.Point(15, 49);
            this.lblLocation.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // lblLabel
            // 
            this.lblLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblLabel.Appearance.Options.UseBackColor = true;
            this.lblLabel.Location = new System.Drawing.Point(12, 100);
            this.lblLabel.Visible = false;
            // 
            // lblStartTime
            // 
            this.lblStartTime.Location = new System.Drawing.Point(15, 75);
            this.lblStartTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // lblEndTime
            // 
            this.lblEndTime.Location = new System.Drawing.Point(15, 101);
            this.lblEndTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // lblShowTimeAs
            // 
            this.lblShowTimeAs.Location = new System.Drawing.Point(-7, 277);
            this.lblShowTimeAs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblShowTimeAs.Visible = false;
            // 
            // chkAllDay
            // 
            this.chkAllDay.Location = new System.Drawing.Point(384, 84);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(3, 355);
            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(82, 355);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(163, 355);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // btnRecurrence
            // 
            this.btnRecurrence.Location = new System.Drawing.Point(243, 355);
            this.btnRecurrence.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            // 
            // edtStartDate
            // 
            this.edtStartDate.EditValue = null;
            this.edtStartDate.Location = new System.Drawing.Point(69, 71);
            this.edtStartDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.edtStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtStartDate.Size = new System.Drawing.Size(86, 20);
            // 
            // edtEndDate
            // 
            this.edtEndDate.EditValue = null;
            this.edtEndDate.Location = new System.Drawing.Point(69, 97);
            this.edtEndDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.edtEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtEndDate.Size = new System.Drawing.Size(86, 20);
            // 
            // edtStartTime
            // 
            this.edtStartTime.EditValue = new System.DateTime(2005, 3, 31, 0, 0, 0, 0);
            this.edtStartTime.Location = new System.Drawing.Point(158, 71);
            this.edtStartTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.edtStartTime.Size = new System.Drawing.Size(82, 20);
            // 
            // edtEndTime
            // 
            this.edtEndTime.EditValue = new System.DateTime(2005, 3, 31, 0, 0, 0, 0);
            this.edtEndTime.Location = new System.Drawing.Point(158, 97);
            this.edtEndTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.edtEndTime.Size = new System.Drawing.Size(82, 20);
            // 
            // edtLabel
            // 
            this.edtLabel.Location = new System.Drawing.Point(79, 98);
            this.edtLabel.Size = new System.Drawing.Size(162, 20);
            this.edtLabel.Visible = false;
            // 
            // edtShowTimeAs
            // 
            this.edtShowTimeAs.Location = new System.Drawing.Point(0, 253);
            this.edtShowTimeAs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.edtShowTimeAs.Size = new System.Drawing.Size(31, 20);
            this.edtShowTimeAs.Visible = false;
            // 
            // tbSubject
            // 
            this.tbSubject.Location = new System.Drawing.Point(-4, 324);
            this.tbSubject.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbSubject.Size = new System.Drawing.Size(11, 20);
            this.tbSubject.Visible = false;
            // 
            // edtResource
            // 
            this.edtResource.Location = new System.Drawing.Point(79, 124);
            this.edtResource.Size = new System.Drawing.Size(162, 20);
            // 
            // lblResource
            // 
            this.lblResource.Location = new System.Drawing.Point(6, 128);
            // 
            // edtResources
            // 
            this.edtResources.Location = new System.Drawing.Point(79, 124);
            // 
            // edtResources.ResourcesCheckedListBoxControl
            // 
            this.edtResources.ResourcesCheckedListBoxControl.CheckOnClick = true;
            this.edtResources.ResourcesCheckedListBoxControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtResources.ResourcesCheckedListBoxControl.Location = new System.Drawing.Point(0, 0);
            this.edtResources.ResourcesCheckedListBoxControl.Name = "";
            this.edtResources.ResourcesCheckedListBoxControl.Size = new System.Drawing.Size(200, 100);
            this.edtResources.ResourcesCheckedListBoxControl.TabIndex = 0;
            this.edtResources.Size = new System.Drawing.Size(162, 20);
            // 
            // chkReminder
            // 
            this.chkReminder.Location = new System.Drawing.Point(6, 151);
            // 
            // tbDescription
            // 
            this.tbDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.tbDescription.Location = new System.Drawing.Point(22, 226);
            this.tbDescription.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbDescription.Size = new System.Drawing.Size(466, 86);
            // 
            // cbReminder
            // 
            this.cbReminder.Location = new System.Drawing.Point(79, 150);
            this.cbReminder.Size = new System.Drawing.Size(162, 20);
            // 
            // tbLocation
            // 
            this.tbLocation.Location = new System.Drawing.Point(68, 45);
            this.tbLocation.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbLocation.Size = new System.Drawing.Size(53, 20);
            // 
            // panel1
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.panel1, DevExpress.Utils.DefaultBoolean.Default);
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.Controls.Add(this.lblValue);
            this.panel1.Controls.Add(this.txtValue);
            this.panel1.Controls.Add(this.lkpRoom);
            this.panel1.Controls.Add(this.gkpStatus);
            this.panel1.Controls.Add(this.lblReason);
            this.panel1.Controls.Add(this.lblRoom);
            this.panel1.Controls.Add(this.lblStatus);
            this.panel1.Controls.Add(this.gkpReason);
            this.panel1.Location = new System.Drawing.Point(257, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Size = new System.Drawing.Size(246, 179);
            this.panel1.Controls.SetChildIndex(this.chkReminder, 0);
            this.panel1.Controls.SetChildIndex(this.edtLabel, 0);
            this.panel1.Controls.SetChildIndex(this.chkAllDay, 0);
            this.panel1.Controls.SetChildIndex(this.cbReminder, 0);
            this.panel1.Controls.SetChildIndex(this.edtResources, 0);
            this.panel1.Controls.SetChildIndex(this.lblResource, 0);
            this.panel1.Controls.SetChildIndex(this.lblLabel, 0);
            this.panel1.Controls.SetChildIndex(this.gkpReason, 0);
            this.panel1.Controls.SetChildIndex(this.lblStatus, 0);
            this.panel1.Controls.SetChildIndex(this.lblRoom, 0);
            this.panel1.Controls.SetChildIndex(this.edtResource, 0);
            this.panel1.Controls.SetChildIndex(this.lblReason, 0);
            this.panel1.Controls.SetChildIndex(this.gkpStatus, 0);
            this.panel1.Controls.SetChildIndex(this.lkpRoom, 0);
            this.panel1.Controls.SetChildIndex(this.txtValue, 0);
            this.panel1.Controls.SetChildIndex(this.lblValue, 0);
            // 
            // progressPanel
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.progressPanel, DevExpress.Utils.DefaultBoolean.Default);
            this.progressPanel.Location = new System.Drawing.Point(3, 299);
            this.progressPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.progressPanel.Size = new System.Drawing.Size(311, 30);
            this.progressPanel.Visible = false;
            // 
            // tbProgress
            // 
            this.tbProgress.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.tbProgress.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tbProgress.Size = new System.Drawing.Size(234, 29);
            // 
            // lblPercentComplete
            // 
            this.lblPercentComplete.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblPercentComplete.Appearance.Options.UseBackColor = true;
            // 
            // lblPercentCompleteValue
            // 
            this.lblPercentCompleteValue.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblPercentCompleteValue.Appearance.Options.UseBackColor = true;
            this.lblPercentCompleteValue.Location = new System.Drawing.Point(341, 11);
            // 
            // tcAppointment
            // 
            this.tcAppointment.Dock = System.Windows.Forms.DockStyle.Top;
            this.tcAppointment.Location = new System.Drawing.Point(0, 0);
            this.tcAppointment.Name = "tcAppointment";
            this.tcAppointment.SelectedTabPage = this.tpAppoinment;
            this.tcAppointment.Size = new System.Drawing.Size(512, 349);
            this.tcAppointment.TabIndex = 1;
            this.tcAppointment.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpAppoinment});
            // 
            // tpAppoinment
            // 
            this.tpAppoinment.Controls.Add(this.gkpProvider);
            this.tpAppoinment.Controls.Add(this.lblProvider);
            this.tpAppoinment.Controls.Add(this.lblModifiedDateContent);
            this.tpAppoinment.Controls.Add(this.lblModifiedDate);
            this.tpAppoinment.Controls.Add(this.lblModifiedByContent);
            this.tpAppoinment.Controls.Add(this.lblModifiedBy);
            this.tpAppoinment.Controls.Add(this.lblCreateDateContent);
            this.tpAppoinment.Controls.Add(this.lblCreateDate);
            this.tpAppoinment.Controls.Add(this.lblCreateByContent);
            this.tpAppoinment.Controls.Add(this.lblCreateBy);
            this.tpAppoinment.Controls.Add(this.gkpLocation);
            this.tpAppoinment.Controls.Add(this.lblEntity);
            this.tpAppoinment.Controls.Add(this.edtEndTime);
            this.tpAppoinment.Controls.Add(this.edtEndDate);
            this.tpAppoinment.Controls.Add(this.lblEndTime);
            this.tpAppoinment.Controls.Add(this.tbLocation);
            this.tpAppoinment.Controls.Add(this.lblSubject);
            this.tpAppoinment.Controls.Add(this.lblLocation);
            this.tpAppoinment.Controls.Add(this.tbSubject);
            this.tpAppoinment.Controls.Add(this.lblStartTime);
            this.tpAppoinment.Controls.Add(this.edtStartDate);
            this.tpAppoinment.Controls.Add(this.edtStartTime);
            this.tpAppoinment.Controls.Add(this.panel1);
            this.tpAppoinment.Controls.Add(this.tbDescription);
            this.tpAppoinment.Controls.Add(this.pnlCustomControl);
            this.tpAppoinment.Controls.Add(this.progressPanel);
            this.tpAppoinment.Controls.Add(this.edtShowTimeAs);
            this.tpAppoinment.Controls.Add(this.lblShowTimeAs);
            this.tpAppoinment.Name = "tpAppoinment";
            this.tpAppoinment.Size = new System.Drawing.Size(510, 324);
            this.tpAppoinment.Text = "Appointment";
            this.tpAppoinment.Controls.SetChildIndex(this.lblShowTimeAs, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.edtShowTimeAs, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.progressPanel, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.pnlCustomControl, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.tbDescription, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.panel1, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.edtStartTime, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.edtStartDate, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.lblStartTime, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.tbSubject, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.lblLocation, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.lblSubject, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.tbLocation, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.lblEndTime, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.edtEndDate, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.edtEndTime, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.lblEntity, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.gkpLocation, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.lblCreateBy, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.lblCreateByContent, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.lblCreateDate, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.lblCreateDateContent, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.lblModifiedBy, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.lblModifiedByContent, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.lblModifiedDate, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.lblModifiedDateContent, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.lblProvider, 0);
            this.tpAppoinment.Controls.SetChildIndex(this.gkpProvider, 0);
            // 
            // gkpProvider
            // 
            this.gkpProvider.Location = new System.Drawing.Point(68, 123);
            this.gkpProvider.Name = "gkpProvider";
            this.gkpProvider.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.gkpProvider.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.gkpProvider.Properties.NullText = "";
            this.gkpProvider.Properties.PopupView = this.grvProvider;
            this.gkpProvider.Size = new System.Drawing.Size(173, 20);
            this.gkpProvider.TabIndex = 40;
            this.gkpProvider.EditValueChanged += new System.EventHandler(this.gkpProvider_EditValueChanged);
            // 
            // grvProvider
            // 
            this.grvProvider.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colProviderName});
            this.grvProvider.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.grvProvider.Name = "grvProvider";
            this.grvProvider.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvProvider.OptionsView.ShowGroupPanel = false;
            // 
            // colProviderName
            // 
            this.colProviderName.Caption = "Name";
            this.colProviderName.FieldName = "Name";
            this.colProviderName.Name = "colProviderName";
            this.colProviderName.Visible = true;
            this.colProviderName.VisibleIndex = 0;
            // 
            // lblProvider
            // 
            this.lblProvider.Location = new System.Drawing.Point(15, 127);
            this.lblProvider.Name = "lblProvider";
            this.lblProvider.Size = new System.Drawing.Size(44, 13);
            this.lblProvider.TabIndex = 39;
            this.lblProvider.Text = "Provider:";
            // 
            // lblModifiedDateContent
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.lblModifiedDateContent
                                                           , DevExpress.Utils.DefaultBoolean.Default);
            this.lblModifiedDateContent.AutoSize = true;
            this.lblModifiedDateContent.Location = new System.Drawing.Point(340, 204);
            this.lblModifiedDateContent.Name = "lblModifiedDateContent";
            this.lblModifiedDateContent.Size = new System.Drawing.Size(114, 13);
            this.lblModifiedDateContent.TabIndex = 38;
            this.lblModifiedDateContent.Text = "7/14/2014                   ";
            // 
            // lblModifiedDate
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.lblModifiedDate, DevExpress.Utils.DefaultBoolean.Default);
            this.lblModifiedDate.AutoSize = true;
            this.lblModifiedDate.Location = new System.Drawing.Point(261, 204);
            this.lblModifiedDate.Name = "lblModifiedDate";
            this.lblModifiedDate.Size = new System.Drawing.Size(77, 13);
            this.lblModifiedDate.TabIndex = 37;
            this.lblModifiedDate.Text = "Modified Date:";
            // 
            // lblModifiedByContent
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.lblModifiedByContent
                                                           , DevExpress.Utils.DefaultBoolean.Default);
            this.lblModifiedByContent.AutoSize = true;
            this.lblModifiedByContent.Location = new System.Drawing.Point(340, 183);
            this.lblModifiedByContent.Name = "lblModifiedByContent";
            this.lblModifiedByContent.Size = new System.Drawing.Size(35, 13);
            this.lblModifiedByContent.TabIndex = 36;
            this.lblModifiedByContent.Text = "admin";
            // 
            // lblModifiedBy
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.lblModifiedBy, DevExpress.Utils.DefaultBoolean.Default);
            this.lblModifiedBy.AutoSize = true;
            this.lblModifiedBy.Location = new System.Drawing.Point(261, 183);
            this.lblModifiedBy.Name = "lblModifiedBy";
            this.lblModifiedBy.Size = new System.Drawing.Size(66, 13);
            this.lblModifiedBy.TabIndex = 35;
            this.lblModifiedBy.Text = "Modified By:";
            // 
            // lblCreateDateContent
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.lblCreateDateContent, DevExpress.Utils.DefaultBoolean.Default);
            this.lblCreateDateContent.AutoSize = true;
            this.lblCreateDateContent.Location = new System.Drawing.Point(101, 204);
            this.lblCreateDateContent.Name = "lblCreateDateContent";
            this.lblCreateDateContent.Size = new System.Drawing.Size(93, 13);
            this.lblCreateDateContent.TabIndex = 34;
            this.lblCreateDateContent.Text = "7/14/2014            ";
            // 
            // lblCreateDate
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.lblCreateDate, DevExpress.Utils.DefaultBoolean.Default);
            this.lblCreateDate.AutoSize = true;
            this.lblCreateDate.Location = new System.Drawing.Point(20, 204);
            this.lblCreateDate.Name = "lblCreateDate";
            this.lblCreateDate.Size = new System.Drawing.Size(70, 13);
            this.lblCreateDate.TabIndex = 33;
            this.lblCreateDate.Text = "Create Date:";
            // 
            // lblCreateByContent
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.lblCreateByContent, DevExpress.Utils.DefaultBoolean.Default);
            this.lblCreateByContent.AutoSize = true;
            this.lblCreateByContent.Location = new System.Drawing.Point(101, 183);
            this.lblCreateByContent.Name = "lblCreateByContent";
            this.lblCreateByContent.Size = new System.Drawing.Size(35, 13);
            this.lblCreateByContent.TabIndex = 32;
            this.lblCreateByContent.Text = "admin";
            // 
            // lblCreateBy
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.lblCreateBy, DevExpress.Utils.DefaultBoolean.Default);
            this.lblCreateBy.AutoSize = true;
            this.lblCreateBy.Location = new System.Drawing.Point(20, 183);
            this.lblCreateBy.Name = "lblCreateBy";
            this.lblCreateBy.Size = new System.Drawing.Size(59, 13);
            this.lblCreateBy.TabIndex = 31;
            this.lblCreateBy.Text = "Create By:";
            // 
            // gkpLocation
            // 
            this.gkpLocation.Location = new System.Drawing.Point(68, 45);
            this.gkpLocation.Name = "gkpLocation";
            this.gkpLocation.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.gkpLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.gkpLocation.Properties.NullText = "";
            this.gkpLocation.Properties.PopupView = this.grvLocation;
            this.gkpLocation.Size = new System.Drawing.Size(173, 20);
            this.gkpLocation.TabIndex = 30;
            this.gkpLocation.EditValueChanged += new System.EventHandler(this.gkpLocation_EditValueChanged);
            // 
            // grvLocation
            // 
            this.grvLocation.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLocationName});
            this.grvLocation.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.grvLocation.Name = "grvLocation";
            this.grvLocation.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvLocation.OptionsView.ShowGroupPanel = false;
            // 
            // colLocationName
            // 
            this.colLocationName.Caption = "Name";
            this.colLocationName.FieldName = "Name";
            this.colLocationName.Name = "colLocationName";
            this.colLocationName.Visible = true;
            this.colLocationName.VisibleIndex = 0;
            // 
            // lblEntity
            // 
            this.lblEntity.Location = new System.Drawing.Point(15, 24);
            this.lblEntity.Name = "lblEntity";
            this.lblEntity.Size = new System.Drawing.Size(40, 13);
            this.lblEntity.TabIndex = 19;
            this.lblEntity.Text = "[Entity]:";
            // 
            // pnlCustomControl
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.pnlCustomControl, DevExpress.Utils.DefaultBoolean.Default);
            this.pnlCustomControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlCustomControl.Location = new System.Drawing.Point(406, 188);
            this.pnlCustomControl.Name = "pnlCustomControl";
            this.pnlCustomControl.Size = new System.Drawing.Size(74, 30);
            this.pnlCustomControl.TabIndex = 23;
            // 
            // lkpRoom
            // 
            this.lkpRoom.Location = new System.Drawing.Point(79, 72);
            this.lkpRoom.Name = "lkpRoom";
            this.lkpRoom.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lkpRoom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.lkpRoom.Properties.NullText = "";
            this.lkpRoom.Size = new System.Drawing.Size(162, 20);
            this.lkpRoom.TabIndex = 42;
            this.lkpRoom.EditValueChanged += new System.EventHandler(this.lkpRoom_EditValueChanged);
            // 
            // lblReason
            // 
            this.lblReason.Location = new System.Drawing.Point(6, 23);
            this.lblReason.Name = "lblReason";
            this.lblReason.Size = new System.Drawing.Size(40, 13);
            this.lblReason.TabIndex = 21;
            this.lblReason.Text = "Reason:";
            // 
            // lblRoom
            // 
            this.lblRoom.Location = new System.Drawing.Point(6, 76);
            this.lblRoom.Name = "lblRoom";
            this.lblRoom.Size = new System.Drawing.Size(31, 13);
            this.lblRoom.TabIndex = 41;
            this.lblRoom.Text = "Room:";
            // 
            // gkpReason
            // 
            this.gkpReason.Location = new System.Drawing.Point(79, 19);
            this.gkpReason.Name = "gkpReason";
            this.gkpReason.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.gkpReason.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.gkpReason.Properties.NullText = "";
            this.gkpReason.Properties.PopupView = this.grvReason;
            this.gkpReason.Properties.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ceReason});
            this.gkpReason.Size = new System.Drawing.Size(162, 20);
            this.gkpReason.TabIndex = 22;
            this.gkpReason.EditValueChanged += new System.EventHandler(this.gkpReason_EditValueChanged);
            // 
            // grvReason
            // 
            this.grvReason.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colReasonID,
            this.colReasonColor,
            this.colReasonName});
            this.grvReason.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.grvReason.Name = "grvReason";
            this.grvReason.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvReason.OptionsView.ShowColumnHeaders = false;
            this.grvReason.OptionsView.ShowGroupPanel = false;
            this.grvReason.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grvReason.OptionsView.ShowIndicator = false;
            this.grvReason.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grvReason.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.grvReason_CustomUnboundColumnData);
            // 
            // colReasonID
            // 
            this.colReasonID.Caption = "ID";
            this.colReasonID.FieldName = "ID";
            this.colReasonID.Name = "colReasonID";
            // 
            // colReasonColor
            // 
            this.colReasonColor.Caption = "Color";
            this.colReasonColor.ColumnEdit = this.ceReason;
            this.colReasonColor.FieldName = "UnboundColor";
            this.colReasonColor.Name = "colReasonColor";
            this.colReasonColor.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colReasonColor.Visible = true;
            this.colReasonColor.VisibleIndex = 0;
            this.colReasonColor.Width = 20;
            // 
            // ceReason
            // 
            this.ceReason.AutoHeight = false;
            this.ceReason.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ceReason.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ceReason.Name = "ceReason";
            // 
            // colReasonName
            // 
            this.colReasonName.Caption = "Reason";
            this.colReasonName.FieldName = "Name";
            this.colReasonName.Name = "colReasonName";
            this.colReasonName.Visible = true;
            this.colReasonName.VisibleIndex = 1;
            this.colReasonName.Width = 380;
            // 
            // grvEntity
            // 
            this.grvEntity.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName});
            this.grvEntity.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.grvEntity.Name = "grvEntity";
            this.grvEntity.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvEntity.OptionsView.ShowGroupPanel = false;
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            // 
            // btnWorkflow
            // 
            this.btnWorkflow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWorkflow.Location = new System.Drawing.Point(341, 355);
            this.btnWorkflow.Name = "btnWorkflow";
            this.btnWorkflow.Size = new System.Drawing.Size(75, 23);
            this.btnWorkflow.TabIndex = 29;
            this.btnWorkflow.Text = "Workflow";
            this.btnWorkflow.Click += new System.EventHandler(this.btnWorkflow_Click);
            // 
            // defaultToolTipController
            // 
            this.defaultToolTipController.DefaultController.AllowHtmlText = true;
            this.defaultToolTipController.DefaultController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.defaultToolTipController_GetActiveObjectInfo);
            // 
            // gkpStatus
            // 
            this.gkpStatus.Location = new System.Drawing.Point(79, 98);
            this.gkpStatus.Name = "gkpStatus";
            this.gkpStatus.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.gkpStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.gkpStatus.Properties.NullText = "";
            this.gkpStatus.Properties.PopupView = this.grvStatus;
            this.gkpStatus.Size = new System.Drawing.Size(162, 20);
            this.gkpStatus.TabIndex = 23;
            this.gkpStatus.EditValueChanged += new System.EventHandler(this.gkpStatus_EditValueChanged);
            // 
            // grvStatus
            // 
            this.grvStatus.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStatusID,
            this.colStatusColor,
            this.colStatusName});
            this.grvStatus.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.grvStatus.Name = "grvStatus";
            this.grvStatus.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvStatus.OptionsView.ShowColumnHeaders = false;
            this.grvStatus.OptionsView.ShowGroupPanel = false;
            this.grvStatus.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grvStatus.OptionsView.ShowIndicator = false;
            this.grvStatus.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grvStatus.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.grvStatus_CustomUnboundColumnData);
            // 
            // colStatusID
            // 
            this.colStatusID.Caption = "ID";
            this.colStatusID.FieldName = "ID";
            this.colStatusID.Name = "colStatusID";
            // 
            // colStatusColor
            // 
            this.colStatusColor.Caption = "Color";
            this.colStatusColor.ColumnEdit = this.ceStatus;
            this.colStatusColor.FieldName = "UnboundColor";
            this.colStatusColor.Name = "colStatusColor";
            this.colStatusColor.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colStatusColor.Visible = true;
            this.colStatusColor.VisibleIndex = 0;
            this.colStatusColor.Width = 20;
            // 
            // ceStatus
            // 
            this.ceStatus.AutoHeight = false;
            this.ceStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ceStatus.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ceStatus.Name = "ceStatus";
            // 
            // colStatusName
            // 
            this.colStatusName.Caption = "Status";
            this.colStatusName.FieldName = "Name";
            this.colStatusName.Name = "colStatusName";
            this.colStatusName.Visible = true;
            this.colStatusName.VisibleIndex = 1;
            this.colStatusName.Width = 380;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(6, 102);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(35, 13);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Status:";
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowColumnHeaders = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "ID";
            this.gridColumn1.FieldName = "ID";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Color";
            this.gridColumn2.ColumnEdit = this.ceReason;
            this.gridColumn2.FieldName = "UnboundColor";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            this.gridColumn2.Width = 20;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Reason";
            this.gridColumn3.FieldName = "Name";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 1;
            this.gridColumn3.Width = 380;
            // 
            // lblValue
            // 
            this.lblValue.Location = new System.Drawing.Point(6, 50);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(30, 13);
            this.lblValue.TabIndex = 43;
            this.lblValue.Text = "Value:";
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(79, 46);
            this.txtValue.Name = "txtValue";
            this.txtValue.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtValue.Size = new System.Drawing.Size(162, 20);
            this.txtValue.TabIndex = 44;
            this.txtValue.EditValueChanged += new System.EventHandler(this.txtValue_EditValueChanged);
            // 
            // UserDefinedAppointmentForm
            // 
            this.defaultToolTipController.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 383);
            this.Controls.Add(this.tcAppointment);
            this.Controls.Add(this.btnWorkflow);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 292);
            this.Name = "UserDefinedAppointmentForm";
            this.Text = "Appointment";
            this.Controls.SetChildIndex(this.btnWorkflow, 0);
            this.Controls.SetChildIndex(this.btnRecurrence, 0);
            this.Controls.SetChildIndex(this.btnDelete, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.tcAppointment, 0);
            ((System.ComponentModel.ISupportInitialize)(this.chkAllDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtEndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtEndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtEndTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLabel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtShowTimeAs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtResource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtResources.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtResources.ResourcesCheckedListBoxControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReminder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbReminder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.progressPanel.ResumeLayout(false);
            this.progressPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbProgress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcAppointment)).EndInit();
            this.tcAppointment.ResumeLayout(false);
            this.tpAppoinment.ResumeLayout(false);
            this.tpAppoinment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gkpProvider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gkpLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCustomControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpRoom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gkpReason.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvReason)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceReason)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvEntity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gkpStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.LabelControl lblEntity;
        private DevExpress.XtraEditors.LabelControl lblReason;
        /// <summary>
        /// Popup view given to the entity control at run time when that control is a
        /// GridLookUpEdit.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView grvEntity;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController;
        /// <summary>
        /// Reason picker. Choosing a reason can change the value and the end time.
        /// </summary>
        private DevExpress.XtraEditors.GridLookUpEdit gkpReason;
        private DevExpress.XtraGrid.Views.Grid.GridView grvReason;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit ceReason;
        private DevExpress.XtraGrid.Columns.GridColumn colReasonID;
        private DevExpress.XtraGrid.Columns.GridColumn colReasonColor;
        private DevExpress.XtraGrid.Columns.GridColumn colReasonName;
        private DevExpress.XtraEditors.SimpleButton btnWorkflow;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private DevExpress.XtraEditors.GridLookUpEdit gkpStatus;
        private DevExpress.XtraGrid.Views.Grid.GridView grvStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colStatusID;
        private DevExpress.XtraGrid.Columns.GridColumn colStatusColor;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit ceStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colStatusName;
        private DevExpress.XtraEditors.GridLookUpEdit gkpLocation;
        private DevExpress.XtraGrid.Views.Grid.GridView grvLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationName;
        private System.Windows.Forms.Label lblCreateBy;
        private System.Windows.Forms.Label lblCreateByContent;
        private System.Windows.Forms.Label lblCreateDate;
        private System.Windows.Forms.Label lblCreateDateContent;
        private System.Windows.Forms.Label lblModifiedBy;
        private System.Windows.Forms.Label lblModifiedByContent;
        private System.Windows.Forms.Label lblModifiedDate;
        private System.Windows.Forms.Label lblModifiedDateContent;
        private DevExpress.XtraEditors.LabelControl lblProvider;
        private DevExpress.XtraEditors.GridLookUpEdit gkpProvider;
        private DevExpress.XtraGrid.Views.Grid.GridView grvProvider;
        private DevExpress.XtraGrid.Columns.GridColumn colProviderName;
        private DevExpress.XtraTab.XtraTabControl tcAppointment;
        private DevExpress.XtraTab.XtraTabPage tpAppoinment;
        private DevExpress.XtraEditors.LabelControl lblRoom;
        /// <summary>
        /// Plain lookup, unlike the grid lookups. It is bound in LoadData through BindDDL on the
        /// editor itself.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit lkpRoom;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private WinApp.Editors.Panels.BasePanelControl pnlCustomControl;
        private DevExpress.XtraEditors.LabelControl lblValue;
        /// <summary>
        /// Currency editor for the custom value. It is filled from the stored schedule or from the
        /// selected reason.
        /// </summary>
        private WinApp.Editors.Controls.CurrencyEdit txtValue;

        #endregion
    }
}
