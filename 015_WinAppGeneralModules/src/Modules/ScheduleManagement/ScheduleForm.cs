/*
 * Hosts the scheduler's appointment editing: menu item types that carry a schedule status and
 * sometimes a room, a DevExpress appointment form controller that keeps the schedule's custom
 * fields on the appointment being edited, and a window that builds its appointment control when it
 * loads. The controller reads and writes every custom field on EditedAppointmentCopy, so edits
 * stay on that copy until ApplyChanges pushes them to the source appointment. The form only holds
 * an audit flag and passes it to the control it creates.
 */
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.UI;
using System.Windows.Forms;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.DataAccess.Common;
using DevExpress.XtraBars.Ribbon;
using WinApp.Editors.Panels;
using WinApp.GeneralModules.DataAccess.Entities;
using DevExpress.Utils.Menu;
using System;

namespace WinApp.GeneralModules.Modules.ScheduleManagement
{
    /// <summary>
    /// Submenu entry for a status; its caption is the status name.
    /// </summary>
    public class StatusWithRoomSubMenuItem : DXSubMenuItem, IStatusMenuItem
    {
        public ScheduleStatus Status { get; }
        public ScheduleRoom Room { get; }

        public StatusWithRoomSubMenuItem(ScheduleStatus status) : base()
        {
            this.Status = status;
            this.Caption = status.Name;
        }
    }

    /// <summary>
    /// Plain clickable entry for a status, captioned with the status name and wired to the given
    /// click handler.
    /// </summary>
    public class StatusWithoutRoomMenuItem : DXMenuItem, IStatusMenuItem
    {
        public ScheduleStatus Status { get; }
        public ScheduleRoom Room { get; }

        public StatusWithoutRoomMenuItem(ScheduleStatus status, EventHandler onClick) : base(status.Name, onClick)
        {
            Status = status;
        }
    }

    public class RoomMenuItem : DXMenuItem, IStatusMenuItem
    {
        public ScheduleStatus Status { get; }
        public ScheduleRoom Room { get; }

        /// <summary>
        /// The caption is the room's name; a null room is accepted and gives a null caption instead
        /// of throwing.
        /// </summary>
        public RoomMenuItem(ScheduleStatus status, ScheduleRoom room, EventHandler onClick) : base(room?.Name, onClick)
        {
            Status = status;
            Room = room;
        }
    }

    public class UserDefinedAppointmentFormController : AppointmentFormController, WinApp.GeneralModules.Interfaces.ISchedule
    {
        /// <summary>
        /// Builds the subject text that UpdateFormCaption reads from the appointment copy, using
        /// the control's data storage.
        /// </summary>
        readonly WinApp.GeneralModules.DataAccess.Common.AppointmentSubject _subject;

        public UserDefinedAppointmentFormController(SchedulerControl control, Appointment apt) : base(control, apt)
        {
            this._subject = new AppointmentSubject(control.DataStorage);
        }

        /// <summary>
        /// The schedule ID is stored on the copy before the base apply runs, so
        /// ApplyCustomFieldsValues, which passes ID on to UpdateCustomFields, sees the new value
        /// and not the old one.
        /// </summary>
        public void ApplyChanges(int? scheduleID)
        {
            this.ID = scheduleID;
            base.ApplyChanges();
        }

        /// <summary>
        /// This and the properties below map to custom fields on EditedAppointmentCopy, not on the
        /// source appointment, so values set here reach the source only through ApplyChanges.
        /// </summary>
        public int? ID
        {
            get { return this.EditedAppointmentCopy.GetScheduleID(); }
            set { this.EditedAppointmentCopy.SetScheduleID(value); }
        }

        public int? CustomFieldEntityID
        {
            get { return this.EditedAppointmentCopy.GetEntityID(); }
            set { this.EditedAppointmentCopy.SetEntityID(value); }
        }

        public int? CustomFieldProviderID
        {
            get { return this.EditedAppointmentCopy.GetProviderID(); }
            set { this.EditedAppointmentCopy.SetProviderID(value); }
        }

        public int? CustomFieldRoomID
        {
            get { return this.EditedAppointmentCopy.GetRoomID(); }
            set { this.EditedAppointmentCopy.SetRoomID(value); }
        }

        public int? CustomFieldReasonID
        {
            get { return this.EditedAppointmentCopy.GetReasonID(); }
            set { this.EditedAppointmentCopy.SetReasonID(value); }
        }

        public int? CustomFieldStatusID
        {
            get { return this.EditedAppointmentCopy.GetCustomFieldStatusID(); }
            set { this.EditedAppointmentCopy.SetCustomFieldStatusID(value); }
        }


        public decimal? CustomFieldValue
        {
            get { return this.EditedAppointmentCopy.GetCustomFieldValue(); }
            set { this.EditedAppointmentCopy.SetCustomFieldValue(value); }
        }

        public string CustomFieldWorkflowInstanceIDs
        {
            get { return this.EditedAppointmentCopy.GetWorkflowInstanceIDs(); }
            set { this.EditedAppointmentCopy.SetWorkflowInstanceIDs(value); }
        }

        /// <summary>
        /// The base copy runs first, then this controller's fields are written onto the source
        /// appointment together with ID.
        /// </summary>
        protected override void ApplyCustomFieldsValues()
        {
            base.ApplyCustomFieldsValues();
            base.SourceAppointment.UpdateCustomFields(this, ID);
        }

        protected override string UpdateFormCaption()
        {
            string s = this._subject.GetScheduleSubject(this.EditedAppointmentCopy);
            // A saved schedule (ID above zero; a null ID counts as 0) with a non-blank subject
            // gets that subject as its caption, e.g. subject 'Checkup' gives 'Checkup-
            // Appointment'. New appointments and blank subjects fall back to the base caption.
            if ((this.EditedAppointmentCopy.GetScheduleID() ?? 0) > 0 && !WinApp.DataHelpers.StringHelper.IsBlank(s)) return s + "- Appointment";
            return base.UpdateFormCaption();
        }
    }

    public partial class ScheduleForm : BaseWindow
    {
        /// <summary>
        /// True unless the isAudit constructor passes false; it is read only when the appointment
        /// control is created.
        /// </summary>
        readonly bool _isAudit = true;
        public ScheduleForm()
        {
            this.InitializeComponent();
        }
        public ScheduleForm(bool isAudit) : this()
        {
            this._isAudit = isAudit;
        }

        #region Properties
        /// <summary>
        /// Virtual so a derived form can supply its own control; it is called on each load.
        /// </summary>
        protected virtual AppointmentControl CreateAppointmentControl()
        {
            return new AppointmentControl(this._isAudit);
        }
        #endregion
        #region Event handlers
        /// <summary>
        /// The control is built here and not in the constructor, so the flag that
        /// ScheduleForm(bool) sets after this() has run is already in place.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            var ctr = this.CreateAppointmentControl();
            ctr.Dock = DockStyle.Fill;
            ctr.Name = "appointmentControl";
            ctr.TabIndex = 0;
            this.pnlMain.Controls.Add(ctr);
        }
        #endregion
        #region Public methods
        public void MergeRibbon(RibbonControl ribbonControl)
        {

        }
        #endregion
    }
}
