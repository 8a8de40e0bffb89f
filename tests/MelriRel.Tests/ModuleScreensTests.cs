// The client's module screens on a practice database of the SQL Server stand-in (stubs/SqlServer): the main window opened as
// ClientTests opens it, Admin's session, each screen from its menu item; rows read back with SQL.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web.Security;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraScheduler;
using MelriRel.DataAccess.Entities;
using Ninject;
using WinApp;
using WinApp.Contexts;
using WinApp.DataAccess;
using WinApp.DataAccess.Connection;
using WinApp.GeneralModules.Interfaces;
using WinApp.GeneralModules.Modules.DashboardManagement;
using WinApp.GeneralModules.Modules.ScheduleManagement;
using WinApp.GeneralModules.Modules.TaskManagement;
using WinApp.UICommon;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace MelriRel.Tests
{
    public class ModuleScreensTests
    {
        private class AdminSession : ClientSession
        {
            private class Admin : IUserHelper { public bool IsAdmin() => true; }

            // Admin of the seeded practice, as the login leaves the session.
            public static Guid LogOn(string practice)
            {
                var admin = (Guid)Scalar(practice, "SELECT UserId FROM aspnet_Users WHERE UserName = 'Admin'");
                SetUser("Admin", admin, 1, new Admin());
                RefreshUserPermissionCache(practice, admin);
                return admin;
            }
        }

        private static object Scalar(string connection, string sql)
        {
            using (var conn = new SqlConnection(connection))
            {
                conn.Open();
                return new SqlCommand(sql, conn).ExecuteScalar();
            }
        }

        private static T Find<T>(Control parent, string name = null) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T t && (name == null || c.Name == name)) return t;
                var inner = Find<T>(c, name);
                if (inner != null) return inner;
            }
            return null;
        }

        private static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T t) yield return t;
                foreach (var inner in All<T>(c)) yield return inner;
            }
        }

        // Opens the main window on a new practice as Admin, then runs the test on its UI thread; a modal dialog is handed to
        // onDialog by a timer.
        private static void RunClient(string database, Action<MainForm, string> test, Action<Form> onDialog = null)
        {
            string practice = Create(database, "Membership.sql", "Practice.sql", "NetSqlAzMan.sql", "Seed.sql");
            ClientTests.OnUiThread(() =>
            {
                PracticeDBHelper.PracticeDBConnectionPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "melrirel-no-list-" + Guid.NewGuid().ToString("N") + ".txt");
                using (var form = new MainForm())
                {
                    var kernel = Program.Initialize(form);
                    kernel.Rebind<IMessagerWrapper>().ToConstant(new ClientTests.RecordingMessager());
                    // Shown with no practice list (Open Practice only reports it), then in Admin's session on the practice.
                    form.Show();
                    Pump();
                    ConfigHelper.ConnString = practice;
                    AdminSession.LogOn(practice);
                    form.SetMenuToolbarVisibility(true);
                    var timer = new System.Windows.Forms.Timer { Interval = 300 };
                    var handled = new HashSet<Form>();
                    timer.Tick += (s, e) =>
                    {
                        var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                        if (dialog != null && dialog.Visible && handled.Add(dialog)) onDialog?.Invoke(dialog);
                    };
                    timer.Start();
                    test(form, practice);
                    timer.Stop();
                }
            });
        }

        private static void Pump()
        {
            for (int i = 0; i < 10; i++) { Application.DoEvents(); Thread.Sleep(20); }
        }

        // Schedule: two appointments for a patient picked in the client's PatientButtonEdit, each with a resource picked in its
        // Resource box (Ultrasound, ECG Machine), shown in the day; one moved, its resource shown again and changed.
        [Fact]
        public void Schedule_AddsTwoAppointmentsForAPatientAndMovesOne()
        {
            int patientID = 0;
            string reopenedBy = null, reopenedResource = null;
            int dateRoom = -1; // the pixels left beside the start date's whole text
            var workflows = System.Drawing.Rectangle.Empty;
            // The start hour typed into each appointment form: two new ones, then the first moved.
            var starts = new Queue<double>(new[] { 9.0, 10.0, 11.0 });
            var resources = new Queue<string>(new[] { "Ultrasound", "ECG Machine", "ECG Machine" });
            DateTime day = DateTime.Today;
            RunClient("ModulesSchedule", (form, practice) =>
            {
                var dc = new MelriRel.DataAccess.DataContextWrapper(false);
                var patient = new Patient { Sex = 2, PersOrg = new PersOrg { FirstName = "Ann", LastName = "Smith", Name = "Smith, Ann", Code = "P001", IsPerson = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
                dc.InsertOnSubmit(patient);
                dc.SubmitChanges();
                patientID = patient.ID;
                Scalar(practice, "INSERT INTO Tol_ScheduleResource (CreatedDate, ModifiedDate, Name, Inactive, IsPublic, IsSendReminder) " +
                    "VALUES (GETDATE(), GETDATE(), 'Ultrasound', 0, 1, 0), (GETDATE(), GETDATE(), 'ECG Machine', 0, 1, 0) " +
                    "INSERT INTO Tol_ScheduleRoom (CreatedDate, ModifiedDate, Name, Inactive) VALUES (GETDATE(), GETDATE(), NULL, 0)"); // a room without a name

                form.GetItem("Schedule").PerformClick();
                var scheduler = Find<SchedulerControl>(form.MdiChildren.OfType<ScheduleForm>().Single());
                Pump();
                day = scheduler.Start;
                // As a double-click on the selected slot opens it.
                for (int i = 0; i < 2; i++)
                    scheduler.ShowEditAppointmentForm(new Appointment { Start = scheduler.SelectedInterval.Start, End = scheduler.SelectedInterval.End });
                Assert.Equal(new[] { 9.0, 10.0 }, scheduler.VisibleAppointments.Select(a => (a.Start - day).TotalHours).OrderBy(h => h));

                scheduler.ShowEditAppointmentForm(scheduler.VisibleAppointments.OrderBy(a => a.Start).First());
                Assert.Equal(new[] { 10.0, 11.0 }, scheduler.VisibleAppointments.Select(a => (a.Start - day).TotalHours).OrderBy(h => h));
                Assert.Equal("2", Scalar(practice, "SELECT COUNT(*) FROM Tol_Schedule WHERE CustomFieldEntityID = " + patientID).ToString());
                Assert.Equal(day.AddHours(11), Scalar(practice, "SELECT MAX(StartTime) FROM Tol_Schedule"));
                // Both stamped by Admin; the moved one modified after it was created, and its form showed the stamps.
                Assert.Equal("2", Scalar(practice, "SELECT COUNT(*) FROM Tol_Schedule WHERE CreatedBy = 'Admin' AND ModifiedBy = 'Admin'").ToString());
                Assert.Equal(day.AddHours(11), Scalar(practice, "SELECT StartTime FROM Tol_Schedule WHERE ModifiedDate > CreatedDate"));
                Assert.Equal("Admin", reopenedBy);
                Assert.Equal("Ultrasound", reopenedResource);
                Assert.True(dateRoom >= 0, "the start date's box is short of " + -dateRoom + " px");
                Assert.True(workflows.Width > 0 && Screen.PrimaryScreen.WorkingArea.Contains(workflows), workflows.ToString());
                Assert.Equal("2", Scalar(practice, "SELECT COUNT(*) FROM Tol_Schedule s JOIN Tol_ScheduleResource r ON r.ID = s.ResourceID WHERE r.Name = 'ECG Machine'").ToString());
            }, dialog =>
            {
                if (!(dialog is UserDefinedAppointmentForm) || starts.Count == 0) return;
                var start = day.AddHours(starts.Dequeue());
                var times = All<TimeEdit>(dialog).OrderBy(t => t.Top).ToList();
                // Mono's picker draws the date from past its check box (23 px) to 2 px before its drop button.
                var date = Find<DateTimePicker>(All<DateEdit>(dialog).First(d => !(d is TimeEdit)));
                dateRoom = date.Width - 25 - SystemInformation.VerticalScrollBarWidth - TextRenderer.MeasureText(date.Text, date.Font).Width;
                if (starts.Count > 0)
                {
                    // The patient's code typed into the picker, then Tab to the next box.
                    var entity = Find<Control>(dialog, "_entityControl");
                    Find<TextBox>(entity).Focus();
                    Find<TextBox>(entity).Text = "P001";
                    times[0].Focus();
                    // The Workflow button's dialog, larger than the form, opens whole on the screen.
                    var shown = new System.Windows.Forms.Timer { Interval = 300, Enabled = starts.Count == 2 };
                    shown.Tick += (s, e) => Application.OpenForms.OfType<WinApp.GeneralModules.Modules.WorkflowManagement.MultiWorkflowInstanceDialog>().ToList().ForEach(w => { shown.Stop(); workflows = w.Bounds; w.Close(); });
                    if (shown.Enabled) All<SimpleButton>(dialog).First(b => b.Text == "Workflow").PerformClick();
                }
                else reopenedBy = Find<Label>(dialog, "lblCreateByContent").Text;
                // The Resource box lists the schedule's resources; the pick is the list's own selection.
                var resource = All<ComboBox>(dialog).Single(c => c.Items.Cast<object>().Any(i => i.ToString() == "Ultrasound"));
                if (starts.Count == 0) reopenedResource = resource.Text;
                resource.SelectedIndex = resource.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf(resources.Dequeue());
                times[0].Time = start;
                times[1].Time = start.AddMinutes(30);
                All<SimpleButton>(dialog).First(b => b.Text == "OK").PerformClick();
            });
        }

        // Help > Check for Updates with a newer version in the update folder, Yes and Yes: the updater (beside the client) is running
        // with the client's versions when Application.Exit closes the main window.
        [Fact]
        public void CheckForUpdates_StartsTheUpdaterWithTheClientsVersionsThenExits()
        {
            string source = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "melrirel-updates-" + Guid.NewGuid().ToString("N"))).FullName;
            System.IO.File.WriteAllText(System.IO.Path.Combine(source, "Version.xml"), "<Version AppNo=\"9.0.0.0\" DBNo=\"0.0.0.0\" />");
            string setting = WinApp.UpdateUtil.DiskUpdateSettingStrategy.GetXmlFilePath();
            System.IO.File.WriteAllText(setting, "<Source Type=\"Folder\" Folder=\"" + source + "\" />");
            string expected = null, running = null;
            // This process's children started from WinAppUpdator.exe: their ids and command lines.
            Func<Dictionary<int, string>> updaters = () => System.IO.Directory.GetDirectories("/proc").Select(System.IO.Path.GetFileName).Where(n => n.All(char.IsDigit))
                .Select(n => { try { return new[] { n, System.IO.File.ReadAllText("/proc/" + n + "/stat").Split(')')[1].Split(' ')[2], System.IO.File.ReadAllText("/proc/" + n + "/cmdline").Replace('\0', ' ').Trim() }; } catch (System.IO.IOException) { return new[] { n, "", "" }; } })
                .Where(p => p[1] == System.Diagnostics.Process.GetCurrentProcess().Id.ToString() && p[2].Contains("WinAppUpdator.exe")).ToDictionary(p => int.Parse(p[0]), p => p[2]);
            try
            {
                RunClient("ModulesUpdates", (form, practice) =>
                {
                    ((ClientTests.RecordingMessager)L.Get<IMessagerWrapper>()).Confirm = DialogResult.Yes;
                    expected = "WinAppUpdator.exe " + WinApp.UpdateUtil.SysVersion.GetLocalAppVersion() + "," + L.Get<WinApp.GeneralModules.DataAccess.Accessor.IVersionHistoryDAO>().GetLatestVersion() + ",1,True";
                    form.FormClosing += (s, e) => running = updaters().Values.SingleOrDefault();
                    form.GetItem("Check for Updates").PerformClick();
                    for (int i = 0; i < 3000 && !form.IsDisposed; i++) { Application.DoEvents(); Thread.Sleep(20); }
                    Assert.True(form.IsDisposed);
                }, dialog => { if (dialog.GetType().Name.StartsWith("MessageBox")) dialog.DialogResult = DialogResult.Yes; });
            }
            finally
            {
                System.IO.File.Delete(setting);
                System.IO.Directory.Delete(source, true);
                foreach (int id in updaters().Keys) System.Diagnostics.Process.GetProcessById(id).Kill();
            }
            Assert.EndsWith(expected, running);
        }

        // Tasks: two tasks from New, the first for Admin and Nurse ticked by mouse, one marked done; the list shows the done one (its default filter).
        [Fact]
        public void Tasks_CreatesTwoTasksForUsersTickedByMouseAndMarksOneDone()
        {
            string asked = null;
            RunClient("ModulesTasks", (form, practice) =>
            {
                ConfigureMembership(practice);
                AspNetDBHelper.SetMembershipProviderConnectionString(practice);
                Membership.CreateUser("Nurse", "pass-Nurse", "nurse@clinic.example");
                form.GetItem("Tasks").PerformClick();
                var list = form.MdiChildren.OfType<TaskListForm>().Single();
                foreach (var subject in new[] { "Call the lab", "Order supplies" })
                {
                    All<Button>(list).First(b => b.Text == "New").PerformClick();
                    Pump();
                    var detail = Application.OpenForms.OfType<TaskDetailForm>().Single();
                    var txt = Find<TextEdit>(detail, "txtSubject");
                    txt.EditValue = subject;
                    txt.DataBindings[0].WriteValue();
                    var status = Find<LookUpEdit>(detail, "lkpStatus");
                    var priority = Find<LookUpEdit>(detail, "lkpPriority");
                    // The first task keeps the Status and Priority a new task shows; the second's are picked (Waiting on someone else, High).
                    if (subject == "Call the lab") Assert.Equal("Not Started|Normal", status.Text + "|" + priority.Text);
                    else { status.EditValue = 4; priority.EditValue = 3; priority.DataBindings[0].WriteValue(); }
                    // Assigned To's popup: the first task's users ticked by a click on each check box (the second's: Admin).
                    var assigned = Find<PopupContainerEdit>(detail, "pceAssignedTo");
                    assigned.ShowPopup();
                    var users = Find<GridControl>(assigned.PopupForm, "grdAssignedTo");
                    foreach (int row in subject == "Call the lab" ? new[] { 0, 1 } : new[] { 0 })
                    {
                        var cell = users.GetCellDisplayRectangle(0, row, false);
                        foreach (int msg in new[] { 0x201, 0x202 }) // WM_LBUTTONDOWN, WM_LBUTTONUP
                            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(users, new object[] {
                                Message.Create(users.Handle, msg, (IntPtr)(msg == 0x201 ? 1 : 0), (IntPtr)((cell.Y + cell.Height / 2) << 16 | (cell.X + cell.Width / 2))) });
                    }
                    assigned.ClosePopup();
                    Assert.Equal(subject == "Call the lab" ? "Admin, Nurse" : "Admin", assigned.Text);
                    var apply = All<SimpleButton>(detail).First(b => b.Name == "btnApply");
                    // The first task with its subject box empty (Mono binds it as DBNull) is refused with the form's own message; typed, it saves.
                    if (subject == "Call the lab") { txt.EditValue = null; txt.DataBindings[0].WriteValue(); apply.PerformClick(); Assert.Equal("ValidationResultDialog:Subject is required.", asked); asked = null; txt.EditValue = subject; txt.DataBindings[0].WriteValue(); }
                    apply.PerformClick();
                    // The second task is marked done once saved.
                    if (subject == "Order supplies") { status.EditValue = 3; apply.PerformClick(); }
                    detail.Dispose();
                }
                Assert.Equal("Order supplies|3|3|Admin;Call the lab|1|2|Admin", string.Join(";", Enumerable.Range(0, 2).Select(i => Scalar(practice,
                    "SELECT t.Subject + '|' + CAST(t.StatusID AS varchar(5)) + '|' + CAST(t.PriorityID AS varchar(5)) + '|' + u.UserName FROM Tol_Task t JOIN Tol_TaskUser tu ON tu.TaskID = t.ID " +
                    "JOIN aspnet_Users u ON u.UserId = tu.UserId WHERE t.CreatorID = u.UserId ORDER BY t.StatusID DESC OFFSET " + i + " ROWS FETCH NEXT 1 ROWS ONLY"))));
                Assert.Equal("2", Scalar(practice, "SELECT COUNT(*) FROM Tol_TaskUser tu JOIN Tol_Task t ON t.ID = tu.TaskID WHERE t.Subject = 'Call the lab'").ToString());
                All<Button>(list).First(b => b.Text == "Refresh").PerformClick();
                Assert.Equal(1, ((DevExpress.XtraGrid.Views.Base.ColumnView)Find<GridControl>(list, "grdMain").MainView).RowCount);
                // The Status box: hidden until its drop button is clicked, Not Started ticked in its list, closed by the button
                // again; the list shows both tasks, and the choice is saved with the user's filter when the list closes.
                Action<Control, System.Drawing.Point> click = (c, p) => { foreach (int msg in new[] { 0x201, 0x202 })
                    typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] {
                        Message.Create(c.Handle, msg, (IntPtr)(msg == 0x201 ? 1 : 0), (IntPtr)(p.Y << 16 | p.X)) }); };
                var statusBox = Find<PopupContainerEdit>(list, "pceStatus");
                Assert.False(Find<PopupContainerControl>(list, "pccStatus")?.Visible ?? false);
                click(All<Button>(statusBox).First(), new System.Drawing.Point(5, 5));
                var statuses = Find<GridControl>(statusBox.PopupForm, "grdSatus");
                var notStarted = statuses.GetCellDisplayRectangle(0, 0, false);
                click(statuses, new System.Drawing.Point(notStarted.X + notStarted.Width / 2, notStarted.Y + notStarted.Height / 2));
                click(All<Button>(statusBox).First(), new System.Drawing.Point(5, 5));
                Assert.Equal("Completed, Not Started", statusBox.Text);
                Assert.Equal(2, ((DevExpress.XtraGrid.Views.Base.ColumnView)Find<GridControl>(list, "grdMain").MainView).RowCount);
                list.Close();
                Assert.Equal("1,3", Scalar(practice, "SELECT Value FROM Con_Setting WHERE [Key] LIKE 'TASK_STATUSES%'"));
                // With Not Started kept in Admin's saved status filter, the list opened again from the menu shows "Call the lab", reopened
                // by a double-click: Cancel with nothing changed closes it without asking; Assigned To shows the same text before and after
                // its list; Start Date ticked by a click on its check box and moved on by the Up key is saved, and cleared by a click, NULL.
                Action<Control, int, int, int> send = (c, msg, wParam, lParam) => typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(c, new object[] { Message.Create(c.Handle, msg, (IntPtr)wParam, (IntPtr)lParam) });
                WinApp.GeneralModules.DataAccess.Accessor.SettingDAO.SaveSetting("1", App.AppendUserID("TASK_STATUSES"));
                form.GetItem("Tasks").PerformClick();
                list = form.MdiChildren.OfType<TaskListForm>().Single();
                var grid = Find<GridControl>(list, "grdMain");
                Func<TaskDetailForm> reopen = () =>
                {
                    var cell = grid.GetCellDisplayRectangle(0, 0, false);
                    Cursor.Position = grid.PointToScreen(new System.Drawing.Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2)); // Mono's grid reads it on a double-click
                    foreach (int msg in new[] { 0x201, 0x202, 0x203, 0x202 }) // down, up, double-click, up
                        send(grid, msg, msg == 0x202 ? 0 : 1, (cell.Y + cell.Height / 2) << 16 | (cell.X + cell.Width / 2));
                    Pump();
                    return Application.OpenForms.OfType<TaskDetailForm>().Single();
                };
                var reopened = reopen();
                All<SimpleButton>(reopened).First(b => b.Name == "btnCancel").PerformClick();
                Pump();
                Assert.True(reopened.IsDisposed && asked == null, asked);
                reopened = reopen();
                var assignedTo = Find<PopupContainerEdit>(reopened, "pceAssignedTo");
                string opened = assignedTo.Text;
                assignedTo.ShowPopup();
                assignedTo.ClosePopup();
                Assert.Equal(assignedTo.Text, opened);
                var picker = Find<DateTimePicker>(Find<DateEdit>(reopened, "deStart"));
                Assert.Empty(All<Button>(Find<DateEdit>(reopened, "deStart"))); // the picker draws its own drop button, so the whole date shows
                foreach (bool pick in new[] { true, false })
                {
                    picker.Focus();
                    foreach (int msg in new[] { 0x201, 0x202 })
                        send(picker, msg, msg == 0x201 ? 1 : 0, picker.Height / 2 << 16 | 10);
                    if (pick) foreach (var key in new[] { Keys.Right, Keys.Up }) send(picker, 0x100, (int)key, 0); // WM_KEYDOWN
                    var save = All<SimpleButton>(reopened).First(b => b.Name == "btnApply");
                    save.Focus();
                    save.PerformClick();
                    Assert.Equal(pick ? Find<DateEdit>(reopened, "deStart").DateTime : (object)DBNull.Value,
                        Scalar(practice, "SELECT StartDate FROM Tol_Task WHERE Subject = 'Call the lab'"));
                }
                Assert.NotEqual(DateTime.Today, picker.Value.Date);
                // Saved, the task is unchanged: Cancel closes it without asking.
                All<SimpleButton>(reopened).First(b => b.Name == "btnCancel").PerformClick();
                Pump();
                Assert.True(reopened.IsDisposed && asked == null, asked);
                // In a day-first locale the list's Due Date end keeps "Call the lab", due 20 March, under an end of 25 March and
                // leaves it out under 10 March.
                var culture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
                try
                {
                    Scalar(practice, "UPDATE Tol_Task SET DueDate = '2026-03-20' WHERE Subject = 'Call the lab'");
                    All<Button>(list).First(b => b.Text == "Refresh").PerformClick();
                    foreach (var end in new[] { 25, 10 })
                    {
                        Find<DateEdit>(list, "deDueEnd").EditValue = new DateTime(2026, 3, end);
                        Assert.Equal(end == 25 ? 1 : 0, ((DevExpress.XtraGrid.Views.Base.ColumnView)grid.MainView).RowCount);
                    }
                }
                finally { Thread.CurrentThread.CurrentCulture = culture; }
            }, dialog => { asked = dialog.GetType().Name + ":" + Find<MemoEdit>(dialog, "txtOtherValidationDetail")?.Text; dialog.DialogResult = DialogResult.No; });
        }

        // Dashboard: the client offers the modules whose controls 015 holds, and a layout naming one shows its control; the
        // Schedule module dragged from the Modules list onto it is shown above it and saved with the layout on closing.
        [Fact]
        public void Dashboard_OffersTheScheduleAndTaskModulesAndShowsAnAddedOne()
        {
            RunClient("ModulesDashboard", (form, practice) =>
            {
                var helper = L.Get<IDashboardHelper>();
                Assert.Equal(new[] { "101:Schedule", "102:Task" }, helper.GetModules().Select(m => m.ID + ":" + m.Name));
                string saved = System.IO.Path.Combine(ProfileHelper.CurrentUserProfileDirectory, "Dashboard.xml");
                System.IO.File.Delete(saved);
                form.GetItem("Dashboard").PerformClick();
                var dashboard = form.MdiChildren.OfType<DashboardForm>().Single();
                var container = Find<DashboardContainerControl>(dashboard);
                container.LoadDraggableLayout(XElement.Parse("<XtraSerializer version=\"1.0\"><property name=\"Items\" iskey=\"true\" value=\"1\">" +
                    "<property name=\"Item1\" isnull=\"true\" iskey=\"true\"><property name=\"Name\">102-" + Guid.NewGuid() + "</property></property></property></XtraSerializer>"));
                Assert.IsType<TaskDashboardControl>(container.Root.Items.OfType<DevExpress.XtraLayout.LayoutControlItem>().Single().Control);
                Pump();

                // Press and move on "Schedule" start the list's DoDragDrop (from a dispatched message, as a mouse event comes); within
                // Mono's drag loop the layout gets the drag events X gives over it, then a button release posted to Mono's queue ends the loop.
                var list = Find<ListBoxControl>(dashboard, "lbcModules");
                var press = list.GetItemRectangle(0).Location + new System.Drawing.Size(5, 5);
                var drop = container.LayoutControl.PointToScreen(new System.Drawing.Point(20, 20));
                var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                var post = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                    .First(m => m.Name == "PostMessage" && m.GetParameters().Length == 4);
                var inDrag = new System.Windows.Forms.Timer { Interval = 200 };
                inDrag.Tick += (s, e) =>
                {
                    inDrag.Stop();
                    foreach (string raise in new[] { "OnDragEnter", "OnDragOver", "OnDragDrop" })
                        typeof(Control).GetMethod(raise, flags).Invoke(container.LayoutControl, new object[] { new DragEventArgs(new DataObject(), 1, drop.X, drop.Y, DragDropEffects.Copy, DragDropEffects.Copy) });
                    post.Invoke(null, new object[] { list.Handle, Enum.ToObject(post.GetParameters()[1].ParameterType, 0x202), IntPtr.Zero, IntPtr.Zero });
                };
                inDrag.Start();
                bool dragged = false;
                list.BeginInvoke((Action)(() =>
                {
                    typeof(Control).GetMethod("OnMouseDown", flags).Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, press.X, press.Y, 0) });
                    typeof(Control).GetMethod("OnMouseMove", flags).Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 0, press.X + 10, press.Y, 0) });
                    dragged = true;
                }));
                while (!dragged) Pump();
                var added = container.Root.Items.OfType<DevExpress.XtraLayout.LayoutControlItem>().First();
                Assert.StartsWith("101-", added.Name);
                Assert.True(added.Control.Parent == container.LayoutControl && added.Control.Visible && added.Control.Height > 0);
                dashboard.Close();
                Assert.Matches("101-.*102-", string.Concat(XElement.Load(saved).Descendants("property").Where(p => (string)p.Attribute("name") == "Name").Select(p => p.Value + ";")));
            });
        }
    }
}
