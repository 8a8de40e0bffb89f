// Stands in for DevExpress (DevExpress.XtraScheduler settings): plain WinForms, no painting.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraScheduler
{
    public static class SchedulerCompatibility
    {
        public static bool Base64XmlObjectSerialization { get; set; } = true;
    }
}

namespace DevExpress.XtraScheduler
{
    public enum FieldValueType { None, Integer, String, Decimal, DateTime, Boolean, Object }
    public enum ColorSavingType { OleColor, ArgbColor, Color }
    public enum AppointmentType { Normal, Pattern, Occurrence, ChangedOccurrence, DeletedOccurrence }

    public class TimeInterval
    {
        public TimeInterval(DateTime start, DateTime end) { Start = start; End = end; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public TimeSpan Duration => End - Start;
    }

    public class ResourceIdCollection : List<object>
    {
        public void AddRange(object[] ids) { base.AddRange(ids); }
        public void AddRange(int[] ids) { foreach (var i in ids) Add(i); }
    }

    // An appointment's resource ids.
    public class AppointmentResourceIdCollection : ResourceIdCollection { }

    public class CustomFieldCollection
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        public object this[string name] { get { return _values.TryGetValue(name, out var v) ? v : null; } set { _values[name] = value; } }
        public IEnumerable<string> Names => _values.Keys;
        internal void CopyTo(CustomFieldCollection target) { foreach (var kv in _values) target[kv.Key] = kv.Value; }
    }

    public class Appointment
    {
        internal object SourceObject { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public TimeSpan Duration { get { return End - Start; } set { End = Start + value; } }
        public string Subject { get; set; }
        public string Description { get; set; }
        public string Location { get; set; }
        public bool AllDay { get; set; }
        public object LabelKey { get; set; }
        public object StatusKey { get; set; }
        public object ResourceId { get; set; }
        public ResourceIdCollection ResourceIds { get; } = new ResourceIdCollection();
        public AppointmentType Type { get; set; }
        public bool IsOccurrence => Type == AppointmentType.Occurrence || Type == AppointmentType.ChangedOccurrence;
        public Appointment RecurrencePattern { get; internal set; }
        public CustomFieldCollection CustomFields { get; } = new CustomFieldCollection();
        public object GetSourceObject(ISchedulerStorage storage) { return SourceObject; }
        public Appointment Copy() { var a = new Appointment(); a.Assign(this); return a; }
        public void Assign(Appointment source)
        {
            SourceObject = source.SourceObject; Start = source.Start; End = source.End; Subject = source.Subject; Description = source.Description;
            Location = source.Location; AllDay = source.AllDay; LabelKey = source.LabelKey; StatusKey = source.StatusKey; ResourceId = source.ResourceId;
            Type = source.Type; RecurrencePattern = source.RecurrencePattern; source.CustomFields.CopyTo(CustomFields);
        }
    }

    public class AppointmentCustomFieldMapping
    {
        public AppointmentCustomFieldMapping(string name, string member, FieldValueType valueType) { Name = name; Member = member; ValueType = valueType; }
        public string Name { get; }
        public string Member { get; }
        public FieldValueType ValueType { get; }
    }

    public class AppointmentCustomFieldMappingCollection : List<AppointmentCustomFieldMapping> { }

    public class AppointmentMappingInfo
    {
        public string Start { get; set; }
        public string End { get; set; }
        public string Subject { get; set; }
        public string AllDay { get; set; }
        public string Description { get; set; }
        public string Label { get; set; }
        public string Location { get; set; }
        public string RecurrenceInfo { get; set; }
        public string ReminderInfo { get; set; }
        public string ResourceId { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
    }

    public class ResourceMappingInfo
    {
        public string Id { get; set; }
        public string Caption { get; set; }
        public string Color { get; set; }
    }

    public class Resource
    {
        public object Id { get; set; }
        public string Caption { get; set; }
        public Color Color { get; set; }
        internal object SourceObject { get; set; }
    }

    internal static class Member
    {
        public static object Get(object o, string name) { return name == null || o == null ? null : TypeDescriptor.GetProperties(o)[name]?.GetValue(o); }
        public static void Set(object o, string name, object value)
        {
            var p = name == null || o == null ? null : TypeDescriptor.GetProperties(o)[name];
            if (p == null || p.IsReadOnly) return;
            var t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            p.SetValue(o, value == null || t.IsInstanceOfType(value) ? value : Convert.ChangeType(value, t, CultureInfo.InvariantCulture));
        }
    }

    // Reads the bound list through the mappings; writing back goes to the same source objects.
    public class AppointmentStorage
    {
        private object _dataSource;
        internal event EventHandler Changed;
        public List<Appointment> Items { get; } = new List<Appointment>();
        public int Count => Items.Count;
        public Appointment this[int index] => Items[index];
        public bool ResourceSharing { get; set; }
        public AppointmentMappingInfo Mappings { get; } = new AppointmentMappingInfo();
        public AppointmentCustomFieldMappingCollection CustomFieldMappings { get; } = new AppointmentCustomFieldMappingCollection();
        public object DataSource { get { return _dataSource; } set { _dataSource = value; Reload(); } }

        internal void Reload()
        {
            Items.Clear();
            if (_dataSource is System.Collections.IEnumerable list)
                foreach (var o in list) Items.Add(Read(o));
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// In this stub, the Type, RecurrenceInfo and ReminderInfo mappings are never read. Every
        /// row becomes one plain appointment whose RecurrencePattern stays null, and no occurrences
        /// are generated. DevExpress reads those mappings and expands recurrence patterns into
        /// occurrences.
        /// </summary>
        private Appointment Read(object o)
        {
            var a = new Appointment { SourceObject = o };
            a.Start = Member.Get(o, Mappings.Start) as DateTime? ?? DateTime.Today;
            a.End = Member.Get(o, Mappings.End) as DateTime? ?? a.Start;
            a.Subject = Member.Get(o, Mappings.Subject) as string;
            a.Description = Member.Get(o, Mappings.Description) as string;
            a.Location = Member.Get(o, Mappings.Location) as string;
            a.AllDay = Member.Get(o, Mappings.AllDay) as bool? ?? false;
            a.LabelKey = Member.Get(o, Mappings.Label);
            a.StatusKey = Member.Get(o, Mappings.Status);
            a.ResourceId = Member.Get(o, Mappings.ResourceId);
            foreach (var m in CustomFieldMappings) a.CustomFields[m.Name] = Member.Get(o, m.Member);
            return a;
        }

        // Copies an appointment's values back to its source object.
        public void Write(Appointment a)
        {
            var o = a.SourceObject;
            if (o == null) return;
            Member.Set(o, Mappings.Start, a.Start);
            Member.Set(o, Mappings.End, a.End);
            Member.Set(o, Mappings.Subject, a.Subject);
            Member.Set(o, Mappings.Description, a.Description);
            Member.Set(o, Mappings.Location, a.Location);
            Member.Set(o, Mappings.AllDay, a.AllDay);
            Member.Set(o, Mappings.ResourceId, a.ResourceId);
            foreach (var m in CustomFieldMappings) Member.Set(o, m.Member, a.CustomFields[m.Name]);
        }

        public Appointment CreateAppointment(AppointmentType type) { return new Appointment { Type = type }; }
        /// <summary>
        /// In this stub, Add and Remove only change Items and raise Changed, and the bound
        /// DataSource list stays as it was. DevExpress also adds a row to, or removes a row from,
        /// the bound data source.
        /// </summary>
        public void Add(Appointment a) { Items.Add(a); Changed?.Invoke(this, EventArgs.Empty); }
        public void Remove(Appointment a) { Items.Remove(a); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class ResourceStorage
    {
        private object _dataSource;
        public List<Resource> Items { get; } = new List<Resource>();
        public int Count => Items.Count;
        /// <summary>
        /// This stub ignores ColorSaving when reading resources: an int colour is always taken as
        /// an ARGB value, and any other type gives Color.Empty. DevExpress decodes the colour field
        /// according to ColorSaving, so an OleColor value reads differently there.
        /// </summary>
        public ColorSavingType ColorSaving { get; set; }
        public ResourceMappingInfo Mappings { get; } = new ResourceMappingInfo();
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                Items.Clear();
                if (value is System.Collections.IEnumerable list)
                    foreach (var o in list)
                    {
                        var c = Member.Get(o, Mappings.Color);
                        Items.Add(new Resource { SourceObject = o, Id = Member.Get(o, Mappings.Id), Caption = Member.Get(o, Mappings.Caption)?.ToString(),
                            Color = c is Color col ? col : c is int argb ? Color.FromArgb(argb) : Color.Empty });
                    }
            }
        }
    }

    public interface ISchedulerStorage
    {
        AppointmentStorage Appointments { get; }
        ResourceStorage Resources { get; }
    }

    public class SchedulerStorage : Component, ISchedulerStorage, ISupportInitialize
    {
        public SchedulerStorage() { }
        public SchedulerStorage(IContainer container) { container?.Add(this); }
        public AppointmentStorage Appointments { get; } = new AppointmentStorage();
        public ResourceStorage Resources { get; } = new ResourceStorage();
        public void RefreshData() { Appointments.Reload(); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public enum SchedulerViewType { Day, Week, Month, Timeline, WorkWeek, Agenda }

    public class AppointmentFormEventArgs : EventArgs
    {
        public AppointmentFormEventArgs(Appointment apt) { Appointment = apt; }
        public Appointment Appointment { get; }
        public bool Handled { get; set; }
    }
    public delegate void AppointmentFormEventHandler(object sender, AppointmentFormEventArgs e);

    // A day view: one row per half hour of the shown day; each appointment is a coloured bar beside its rows.
    public class SchedulerControl : Control
    {
        private ISchedulerStorage _storage;
        private DateTime _start = DateTime.Today;
        private const int RowHeight = 22, TimeWidth = 60;

        public event AppointmentFormEventHandler EditAppointmentFormShowing;
        public event EventHandler SelectionChanged;

        public SchedulerControl() { DoubleBuffered = true; BackColor = Color.White; SelectedInterval = new TimeInterval(DateTime.Today.AddHours(8), DateTime.Today.AddHours(8.5)); }

        public ISchedulerStorage DataStorage { get { return _storage; } set { _storage = value; if (value != null) value.Appointments.Changed += (s, e) => Invalidate(); Invalidate(); } }
        public SchedulerStorage Storage { get { return _storage as SchedulerStorage; } set { DataStorage = value; } }
        public DateTime Start { get { return _start; } set { _start = value.Date; Invalidate(); } }
        /// <summary>
        /// In this stub, setting ActiveViewType only stores the value and the control always draws
        /// the single-day half-hour grid. In DevExpress, setting ActiveViewType switches the
        /// control to the chosen view (week, month, timeline and so on).
        /// </summary>
        public SchedulerViewType ActiveViewType { get; set; }
        public TimeInterval SelectedInterval { get; private set; }
        public List<Appointment> SelectedAppointments { get; } = new List<Appointment>();
        public bool ReadOnly { get; set; }

        public IEnumerable<Appointment> VisibleAppointments => _storage == null ? Enumerable.Empty<Appointment>()
            : _storage.Appointments.Items.Where(a => a.Start < _start.AddDays(1) && a.End >= _start);

        /// <summary>
        /// This stub only raises EditAppointmentFormShowing and ignores Handled, so no form opens
        /// unless a handler shows one. DevExpress shows its built-in appointment form whenever the
        /// handler leaves Handled false.
        /// </summary>
        public void ShowEditAppointmentForm(Appointment apt)
        {
            var e = new AppointmentFormEventArgs(apt);
            EditAppointmentFormShowing?.Invoke(this, e);
        }

        private Appointment HitTest(Point p)
        {
            foreach (var a in VisibleAppointments)
                if (Bounds(a).Contains(p)) return a;
            return null;
        }

        private Rectangle Bounds(Appointment a)
        {
            int top = (int)((a.Start < _start ? TimeSpan.Zero : a.Start - _start).TotalMinutes / 30 * RowHeight);
            int bottom = (int)(Math.Min((a.End - _start).TotalMinutes, 24 * 60) / 30 * RowHeight);
            return new Rectangle(TimeWidth + 4, top - VerticalOffset, Math.Max(40, Width - TimeWidth - 10), Math.Max(RowHeight, bottom - top));
        }

        // The working day (from 8:00) is shown first.
        private int VerticalOffset => 16 * RowHeight;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            // Rows and bars are drawn below the 20-pixel date line.
            var a = HitTest(new Point(e.X, e.Y - 20));
            SelectedAppointments.Clear();
            if (a != null) SelectedAppointments.Add(a);
            int slot = (e.Y - 20 + VerticalOffset) / RowHeight;
            SelectedInterval = new TimeInterval(_start.AddMinutes(slot * 30), _start.AddMinutes(slot * 30 + 30));
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (ReadOnly) return;
            var apt = SelectedAppointments.FirstOrDefault();
            if (apt == null)
            {
                apt = new Appointment { Start = SelectedInterval.Start, End = SelectedInterval.End };
            }
            ShowEditAppointmentForm(apt);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.DrawString(_start.ToLongDateString(), Font, Brushes.Black, TimeWidth + 4, 2);
            for (int i = 0; i < 48; i++)
            {
                int y = i * RowHeight - VerticalOffset + 20;
                if (y < 18 || y > Height) continue;
                g.DrawLine(i % 2 == 0 ? Pens.Silver : Pens.Gainsboro, 0, y, Width, y);
                if (i % 2 == 0) g.DrawString(_start.AddMinutes(i * 30).ToShortTimeString(), Font, Brushes.DimGray, 2, y + 2);
                if (_start.AddMinutes(i * 30) == SelectedInterval.Start) g.FillRectangle(Brushes.LightBlue, TimeWidth, y, Width - TimeWidth, RowHeight);
            }
            foreach (var a in VisibleAppointments)
            {
                var r = Bounds(a);
                r.Offset(0, 20);
                g.FillRectangle(SelectedAppointments.Contains(a) ? Brushes.Khaki : Brushes.LightYellow, r);
                g.DrawRectangle(Pens.DarkGoldenrod, r);
                g.DrawString(a.Start.ToShortTimeString() + "-" + a.End.ToShortTimeString() + " " + a.Subject + (string.IsNullOrEmpty(a.Location) ? "" : " (" + a.Location + ")"), Font, Brushes.Black, r);
            }
        }
    }
}

namespace DevExpress.XtraScheduler.Xml
{
    // Writes the resource ids as the scheduler's ResourceIds XML.
    public class AppointmentResourceIdCollectionXmlPersistenceHelper
    {
        private readonly ResourceIdCollection _ids;
        public AppointmentResourceIdCollectionXmlPersistenceHelper(ResourceIdCollection ids) { _ids = ids; }
        public string ToXml()
        {
            var root = new System.Xml.Linq.XElement("ResourceIds");
            foreach (var id in _ids)
            {
                string type = id.GetType().FullName, value = Convert.ToString(id, CultureInfo.InvariantCulture);
                if (SchedulerCompatibility.Base64XmlObjectSerialization)
                    root.Add(new System.Xml.Linq.XElement("ResourceId", new System.Xml.Linq.XAttribute("Type", type), new System.Xml.Linq.XAttribute("Value", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(value)))));
                else
                    root.Add(new System.Xml.Linq.XElement("ResourceId", new System.Xml.Linq.XAttribute("Type", type), new System.Xml.Linq.XAttribute("Value", value)));
            }
            return root.ToString(System.Xml.Linq.SaveOptions.DisableFormatting);
        }
    }
}

namespace DevExpress.XtraScheduler.UI
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;

    // Edits a copy of the appointment; ApplyChanges copies it back to the source appointment and its data object.
    public class AppointmentFormController
    {
        public AppointmentFormController(SchedulerControl control, Appointment apt)
        {
            Control = control;
            SourceAppointment = apt;
            EditedAppointmentCopy = apt.Copy();
        }
        public SchedulerControl Control { get; }
        public Appointment SourceAppointment { get; }
        public Appointment EditedAppointmentCopy { get; }
        public DateTime Start { get { return EditedAppointmentCopy.Start; } set { EditedAppointmentCopy.Start = value; } }
        public DateTime End { get { return EditedAppointmentCopy.End; } set { EditedAppointmentCopy.End = value; } }
        public string Subject { get { return EditedAppointmentCopy.Subject; } set { EditedAppointmentCopy.Subject = value; } }
        public string Location { get { return EditedAppointmentCopy.Location; } set { EditedAppointmentCopy.Location = value; } }
        public string Description { get { return EditedAppointmentCopy.Description; } set { EditedAppointmentCopy.Description = value; } }
        public bool AllDay { get { return EditedAppointmentCopy.AllDay; } set { EditedAppointmentCopy.AllDay = value; } }
        public object ResourceId { get { return EditedAppointmentCopy.ResourceId; } set { EditedAppointmentCopy.ResourceId = value; } }
        public bool IsNewAppointment => SourceAppointment.SourceObject == null;

        public virtual void ApplyChanges()
        {
            var source = SourceAppointment.SourceObject;
            SourceAppointment.Assign(EditedAppointmentCopy);
            SourceAppointment.SourceObject = source;
            ApplyCustomFieldsValues();
            var storage = Control?.DataStorage?.Appointments;
            storage?.Write(SourceAppointment);
            if (storage != null && !storage.Items.Contains(SourceAppointment)) storage.Add(SourceAppointment);
        }

        protected virtual void ApplyCustomFieldsValues() { EditedAppointmentCopy.CustomFields.CopyTo(SourceAppointment.CustomFields); }
        protected virtual string UpdateFormCaption() { return (string.IsNullOrEmpty(Subject) ? "Untitled" : Subject) + " - Appointment"; }
        public string FormCaption => UpdateFormCaption();
    }

    public class SchedulerTimeEdit : TimeEdit { }

    public class AppointmentResourcesEdit : CheckedComboBoxEdit
    {
        public CheckedListBoxControl ResourcesCheckedListBoxControl { get; } = new CheckedListBoxControl();
    }

    // The appointment editing form: subject, location, times, all-day, resource, reminder and description bound to the controller.
    public class AppointmentForm : XtraForm
    {
        private AppointmentFormController _controller;
        protected LabelControl lblSubject, lblLocation, lblLabel, lblStartTime, lblEndTime, lblShowTimeAs, lblResource, lblPercentComplete, lblPercentCompleteValue;
        protected TextEdit tbSubject, tbLocation;
        protected ImageComboBoxEdit edtLabel, edtShowTimeAs, edtResource;
        protected DateEdit edtStartDate, edtEndDate;
        protected TimeEdit edtStartTime, edtEndTime;
        protected CheckEdit chkAllDay, chkReminder;
        protected SimpleButton btnOk, btnCancel, btnDelete, btnRecurrence;
        protected AppointmentResourcesEdit edtResources;
        protected ComboBoxEdit cbReminder;
        protected MemoEdit tbDescription;
        protected PanelControl panel1;
        protected Panel progressPanel;
        protected TrackBarControl tbProgress;

        public AppointmentForm()
        {
            lblSubject = new LabelControl { Text = "Subject:", Location = new Point(8, 10) };
            tbSubject = new TextEdit { Location = new Point(80, 8), Size = new Size(300, 20) };
            lblLocation = new LabelControl { Text = "Location:", Location = new Point(8, 36) };
            tbLocation = new TextEdit { Location = new Point(80, 34), Size = new Size(300, 20) };
            lblLabel = new LabelControl { Text = "Label:" };
            edtLabel = new ImageComboBoxEdit();
            lblStartTime = new LabelControl { Text = "Start time:", Location = new Point(8, 62) };
            edtStartDate = new DateEdit { Location = new Point(80, 60) };
            edtStartTime = new TimeEdit { Location = new Point(184, 60) };
            lblEndTime = new LabelControl { Text = "End time:", Location = new Point(8, 88) };
            edtEndDate = new DateEdit { Location = new Point(80, 86) };
            edtEndTime = new TimeEdit { Location = new Point(184, 86) };
            chkAllDay = new CheckEdit { Text = "All day event", Location = new Point(290, 60) };
            lblShowTimeAs = new LabelControl { Text = "Show time as:" };
            edtShowTimeAs = new ImageComboBoxEdit();
            lblResource = new LabelControl { Text = "Resource:" };
            edtResource = new ImageComboBoxEdit();
            edtResources = new AppointmentResourcesEdit();
            chkReminder = new CheckEdit { Text = "Reminder" };
            cbReminder = new ComboBoxEdit();
            tbDescription = new MemoEdit { Location = new Point(8, 120), Size = new Size(372, 80) };
            lblPercentComplete = new LabelControl { Text = "% Complete:" };
            lblPercentCompleteValue = new LabelControl();
            tbProgress = new TrackBarControl();
            panel1 = new PanelControl();
            progressPanel = new Panel();
            progressPanel.Controls.AddRange(new Control[] { lblPercentComplete, lblPercentCompleteValue, tbProgress });
            btnOk = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(8, 210) };
            btnCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(90, 210) };
            btnDelete = new SimpleButton { Text = "Delete", Location = new Point(172, 210) };
            btnRecurrence = new SimpleButton { Text = "Recurrence", Location = new Point(254, 210) };
            // The label, all-day, resource and reminder editors sit inside panel1, where derived forms arrange them.
            panel1.Controls.AddRange(new Control[] { lblLabel, edtLabel, chkAllDay, lblResource, edtResource, edtResources, chkReminder, cbReminder });
            Controls.AddRange(new Control[] { lblSubject, tbSubject, lblLocation, tbLocation, lblStartTime, edtStartDate, edtStartTime,
                lblEndTime, edtEndDate, edtEndTime, lblShowTimeAs, edtShowTimeAs,
                tbDescription, panel1, progressPanel, btnOk, btnCancel, btnDelete, btnRecurrence });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            btnOk.Click += (s, e) => { if (!ReadOnly) ApplyEditors(); };
        }

        public AppointmentForm(SchedulerControl control, Appointment apt, bool openRecurrenceForm) : this()
        {
            _controller = CreateController(control, apt);
            tbSubject.EditValue = _controller.Subject;
            tbLocation.EditValue = _controller.Location;
            tbDescription.EditValue = _controller.Description;
            chkAllDay.Checked = _controller.AllDay;
            edtStartDate.DateTime = _controller.Start;
            edtStartTime.Time = _controller.Start;
            edtEndDate.DateTime = _controller.End;
            edtEndTime.Time = _controller.End;
            // The resource box lists the storage's resources (the value is the resource's Id).
            foreach (var r in control?.DataStorage?.Resources.Items ?? new List<Resource>()) edtResource.Properties.Items.Add(new ImageComboBoxItem(r.Caption, r.Id));
            edtResource.EditValue = edtResource.Properties.Items.OfType<ImageComboBoxItem>().FirstOrDefault(i => Equals(i.Value, _controller.ResourceId));
            Text = _controller.FormCaption;
        }

        public AppointmentFormController Controller => _controller;
        public bool ReadOnly { get; set; }

        protected virtual AppointmentFormController CreateController(SchedulerControl control, Appointment apt) { return new AppointmentFormController(control, apt); }
        protected virtual void RecalculateLayoutOfControlsAffectedByProgressPanel() { }

        // The editors' values go into the edited copy before the controller applies it.
        private void ApplyEditors()
        {
            if (_controller == null) return;
            _controller.Subject = tbSubject.Text;
            _controller.Location = string.IsNullOrEmpty(tbLocation.Text) ? _controller.Location : tbLocation.Text;
            _controller.Description = tbDescription.Text;
            _controller.AllDay = chkAllDay.Checked;
            _controller.ResourceId = edtResource.EditValue is ImageComboBoxItem resource ? resource.Value : _controller.ResourceId;
            _controller.Start = edtStartDate.DateTime.Date + edtStartTime.Time.TimeOfDay;
            _controller.End = edtEndDate.DateTime.Date + edtEndTime.Time.TimeOfDay;
        }
    }
}

namespace DevExpress.XtraScheduler.Native
{
    using System.Globalization;

    // Durations as words ("15 minutes", "2 hours", "1 day", "2 weeks") and back.
    public static class HumanReadableTimeSpanHelper
    {
        private static readonly (string Name, TimeSpan Unit)[] Units =
        {
            ("week", TimeSpan.FromDays(7)), ("day", TimeSpan.FromDays(1)), ("hour", TimeSpan.FromHours(1)), ("minute", TimeSpan.FromMinutes(1))
        };

        public static string ToString(TimeSpan value)
        {
            foreach (var u in Units)
            {
                if (value.Ticks != 0 && value.Ticks % u.Unit.Ticks == 0 || u.Name == "minute")
                {
                    double n = Math.Round(value.TotalMinutes / u.Unit.TotalMinutes, 2);
                    return n.ToString(CultureInfo.InvariantCulture) + " " + u.Name + (n == 1 ? "" : "s");
                }
            }
            return value.ToString();
        }

        // TimeSpan.MinValue when the text is not a duration; a bare number counts minutes.
        public static TimeSpan Parse(string text)
        {
            var parts = (text ?? string.Empty).Trim().ToLowerInvariant().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            double n;
            if (parts.Length == 0 || parts.Length > 2 || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out n) || n < 0)
            {
                TimeSpan t;
                return parts.Length == 1 && TimeSpan.TryParse(parts[0], CultureInfo.InvariantCulture, out t) ? t : TimeSpan.MinValue;
            }
            if (parts.Length == 1) return TimeSpan.FromMinutes(n);
            var unit = parts[1] == "hr" || parts[1] == "hrs" || parts[1] == "h" ? "hour" : parts[1] == "min" || parts[1] == "mins" || parts[1] == "m" ? "minute" : parts[1].TrimEnd('s');
            foreach (var u in Units)
                if (u.Name == unit) return TimeSpan.FromMinutes(n * u.Unit.TotalMinutes);
            return TimeSpan.MinValue;
        }
    }
}

namespace DevExpress.XtraScheduler
{
    public enum RecurrenceType { Daily, Weekly, Monthly, Yearly, Minutely, Hourly }

    [Flags]
    public enum WeekDays { Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64, WeekendDays = 65, WorkDays = 62, EveryDay = 127 }
}
