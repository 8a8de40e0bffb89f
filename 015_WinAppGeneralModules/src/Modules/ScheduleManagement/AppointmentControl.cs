// The calendar screen: the filter bar over a day view of the schedules, the appointment editor on double click and the status menu;
// also a day's rule times editor and the tooltip of an entity row.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.Objects;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.ScheduleManagement
{
    public static class SchedulerControlExtensions
    {
        // The appointment of a stored schedule, matched by its "ID" custom field.
        public static Appointment GetAppointment(this SchedulerControl control, Schedule schedule)
        {
            // A null schedule returns null before the storage is read.
            if (schedule == null) return null;
            // Scans every stored appointment and returns the first match, or null when none
            // matches or the control has no storage.
            return control.DataStorage?.Appointments.Items.FirstOrDefault(a => a.GetScheduleID() == schedule.ID);
        }
    }

    // A super tip naming the entity of a row (ID and name).
    public static class AppointmentSuperToolTip
    {
        public static SuperToolTip CreateInstance(IDName idName)
        {
            var tip = new SuperToolTip();
            // A null row gives an empty tip; otherwise the name comes first, then "ID: " and the
            // number.
            if (idName != null) { tip.Items.Add(idName.Name); tip.Items.Add("ID: " + idName.ID); }
            return tip;
        }
    }

    // A weekday's start and end time of a resource's rule; an empty editor means no time.
    public class ScheduleRuleDateTimeControl : BaseUserControl
    {
        private readonly LabelControl _label = new LabelControl { Location = new Point(3, 6), Width = 70 };
        private readonly TimeEdit _start = new TimeEdit { Location = new Point(80, 3), Width = 90 };
        private readonly TimeEdit _end = new TimeEdit { Location = new Point(180, 3), Width = 90 };

        public ScheduleRuleDateTimeControl()
        {
            Size = new Size(280, 26);
            Controls.AddRange(new Control[] { _label, _start, _end });
        }

        public void SetLable(string text) { _label.Text = text; }
        public void SetStartTimeEditTime(DateTime? time) { _start.EditValue = time; }
        public void SetEndTimeEditTime(DateTime? time) { _end.EditValue = time; }
        /// <summary>
        /// Null when the editor is empty or holds something other than a DateTime.
        /// </summary>
        public DateTime? GetStartTime() { return _start.EditValue as DateTime?; }
        public DateTime? GetEndTime() { return _end.EditValue as DateTime?; }

        // Both times or neither; the start before the end.
        public bool ValidateTime()
        {
            // Only the time of day is compared, so dates are ignored and equal times such as 09:00
            // to 09:00 fail.
            var start = GetStartTime(); var end = GetEndTime();
            string error = null;
            if (start.HasValue != end.HasValue) error = _label.Text + ": enter both the start and the end time.";
            else if (start.HasValue && start.Value.TimeOfDay >= end.Value.TimeOfDay) error = _label.Text + ": the start time must be before the end time.";
            // On failure, focus goes to the end editor when a start exists and to the start editor
            // otherwise.
            if (error == null) return true;
            Messager.ShowWarning(FindForm(), error);
            (start.HasValue ? _end : _start).Focus();
            return false;
        }
    }

    // The appointments of one day, filtered by provider, status and resource.
    public class AppointmentControl : BaseUserControl
    {
        /// <summary>
        /// Chooses between the audited and the plain add when a new appointment is saved.
        /// </summary>
        private readonly bool _isAudit;
        /// <summary>
        /// Owns the scheduler storage made in DoInit_Common and is disposed with this control.
        /// </summary>
        private readonly System.ComponentModel.IContainer components = new System.ComponentModel.Container();
        private readonly ScheduleFilterControl.ScheduleFilterControl _filter = new ScheduleFilterControl.ScheduleFilterControl { Dock = DockStyle.Top };
        private readonly SchedulerControl _scheduler = new SchedulerControl { Dock = DockStyle.Fill };
        private readonly DateEdit _day = new DateEdit { Width = 120 };
        /// <summary>
        /// Null until DoInit_Common; ShowDay before that only moves the date.
        /// </summary>
        private SchedulerStorage _storage;

        public AppointmentControl(bool isAudit)
        {
            _isAudit = isAudit;
            var nav = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            var prev = new SimpleButton { Text = "<", Width = 30 };
            var today = new SimpleButton { Text = "Today", Width = 60 };
            var next = new SimpleButton { Text = ">", Width = 30 };
            // Previous and next step one day from the scheduler's shown start.
            prev.Click += (s, e) => ShowDay(_scheduler.Start.AddDays(-1));
            next.Click += (s, e) => ShowDay(_scheduler.Start.AddDays(1));
            today.Click += (s, e) => ShowDay(DateTime.Today);
            nav.Controls.AddRange(new Control[] { prev, today, next, _day });
            // Docking lays out the last-added control first, so the nav bar sits at the top, the
            // filter under it, and the scheduler fills the rest.
            Controls.Add(_scheduler);
            Controls.Add(_filter);
            Controls.Add(nav);
            _scheduler.EditAppointmentFormShowing += Scheduler_EditAppointmentFormShowing;
            _scheduler.MouseUp += Scheduler_MouseUp;
        }

        public SchedulerControl SchedulerControl => _scheduler;

        protected override void DoInit_Common()
        {
            base.DoInit_Common();
            _storage = new CustominzeSchedulerStorage(components);
            _scheduler.DataStorage = _storage;
            _day.DateTime = DateTime.Today;
            // Attached after the initial date is set; the date check stops the loop when ShowDay
            // itself writes this editor.
            _day.EditValueChanged += (s, e) => { if (_day.EditValue is DateTime d && d.Date != _scheduler.Start) ShowDay(d); };
        }

        protected override void DoLoadData()
        {
            base.DoLoadData();
            // Each load opens on today's date.
            ShowDay(DateTime.Today);
        }

        /// <summary>
        /// Moves the view and date editor, then, once storage exists, reloads schedules from
        /// midnight of the day to midnight of the next and refreshes the filtered appointments.
        /// </summary>
        public void ShowDay(DateTime day)
        {
            _scheduler.Start = day.Date;
            _day.DateTime = day.Date;
            if (_storage == null) return;
            _filter.SetSource(ScheduleList.GetList(1, day.Date, day.Date.AddDays(1)), _storage);
            _filter.RefreshAppointments();
        }

        private void Scheduler_EditAppointmentFormShowing(object sender, AppointmentFormEventArgs e)
        {
            var apt = e.Appointment;
            // An appointment without a schedule ID is not stored yet, so OK adds a new Schedule
            // built from it; otherwise the stored row is updated from the appointment.
            bool isNew = apt.GetScheduleID() == null;
            using (var form = new UserDefinedAppointmentForm(_scheduler, apt, false))
            {
                if (form.ShowDialog(FindForm()) != DialogResult.OK) return;
                if (isNew)
                {
                    var schedule = new Schedule();
                    CopyAppointment(apt, schedule);
                    if (_isAudit) ScheduleDAO.Add(schedule, 1);
                    else ScheduleDAO.AddWithoutAudit(schedule);
                }
                else ScheduleDAO.Update(apt);
            }
            // Marked handled after a confirmed edit, then the day is reloaded so the view shows
            // the stored rows.
            e.Handled = true;
            ShowDay(_scheduler.Start);
        }

        /// <summary>
        /// Copies the appointment's times, texts, resource and custom fields onto a new Schedule
        /// before it is added.
        /// </summary>
        private static void CopyAppointment(Appointment apt, Schedule schedule)
        {
            schedule.StartTime = apt.Start;
            schedule.EndTime = apt.End;
            schedule.Subject = apt.Subject;
            schedule.Description = apt.Description;
            schedule.Location = apt.Location;
            schedule.ResourceId = apt.ResourceId.Get_Null_Int();
            schedule.CustomFieldTypeID = 1;
            schedule.CustomFieldEntityID = apt.GetEntityID();
            schedule.CustomFieldReasonID = apt.GetReasonID();
            schedule.CustomFieldStatusID = apt.GetCustomFieldStatusID();
            schedule.CustomFieldProviderID = apt.GetProviderID();
            schedule.CustomFieldRoomID = apt.GetRoomID();
            schedule.CustomFieldValue = apt.GetCustomFieldValue();
            schedule.CustomFieldWorkflowInstanceIDs = apt.GetWorkflowInstanceIDs();
        }

        // A right click on an appointment offers its statuses; statuses that show rooms open a room submenu.
        private void Scheduler_MouseUp(object sender, MouseEventArgs e)
        {
            // Acts only on a right click with a selected appointment that has a schedule ID; only
            // the first selected one is used.
            if (e.Button != MouseButtons.Right) return;
            var id = _scheduler.SelectedAppointments.FirstOrDefault()?.GetScheduleID();
            if (id == null) return;
            var menu = new DXPopupMenu();
            // One data context serves both the status and the room queries.
            var dc = L.Get<IGMDataContextWrapperFactory>().Create(false);
            // Inactive statuses are left out; a status without rooms is one item that passes no
            // room, one with rooms gets a submenu entry per room.
            foreach (var status in ScheduleStatusDAO.GetList(dc).Where(s => !s.Inactive).ToList())
            {
                var st = status;
                if (!status.IsShowRooms) { menu.Items.Add(new StatusWithoutRoomMenuItem(status, (s, a) => ChangeStatus(id.Value, st.ID, null))); continue; }
                var sub = new StatusWithRoomSubMenuItem(status);
                foreach (var room in ScheduleRoomDAO.Instance.GetList(dc).ToList())
                {
                    var r = room;
                    sub.Items.Add(new RoomMenuItem(status, room, (s, a) => ChangeStatus(id.Value, st.ID, r.ID)));
                }
                menu.Items.Add(sub);
            }
            // No menu appears when no active status exists.
            if (menu.Items.Count > 0) menu.ToContextMenu().Show(_scheduler, e.Location);
        }

        private void ChangeStatus(int scheduleID, int statusID, int? roomID)
        {
            // The day is reloaded only when the status change reports success.
            if (new ChangeStatusHelper(scheduleID, FindForm()).ChangeStatus(statusID, roomID, out _)) ShowDay(_scheduler.Start);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container, and with it the storage, is disposed only on an explicit
            // Dispose.
            if (disposing) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
