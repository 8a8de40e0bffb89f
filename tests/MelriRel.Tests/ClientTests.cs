/*
 * Drives the client's MainForm on a thread of its own after Program.Initialize. The tests check
 * the services the kernel binds, the refused licence check, menu visibility under permissions, and
 * Open Practice when no practice list exists. RunSta points
 * PracticeDBHelper.PracticeDBConnectionPath at a new temp name that nothing writes, then hands the
 * body to OnUiThread, which rethrows its exception on the test thread. TestSession builds a
 * NetSqlAzMan store that grants one operation to a new user and loads it into the session's
 * permission cache. RecordingMessager keeps the last message text and answers with preset results,
 * so no dialog blocks the test.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AppRegistrationHelper;
using DevExpress.XtraBars;
using Ninject;
using NetSqlAzMan;
using NetSqlAzMan.Interfaces;
using WinApp;
using WinApp.Contexts;
using WinApp.DataAccess;
using WinApp.GeneralModules;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;
using WinApp.UpdateUtil;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;
using Operation = WinApp.CheckAccessHelper.Operation;

namespace MelriRel.Tests
{
    public class ClientTests
    {
        private class TestUser : IUserHelper
        {
            /// <summary>
            /// Always reports a non-admin.
            /// </summary>
            public bool IsAdmin() => false;
        }

        /// <summary>
        /// Derives from ClientSession only so that the static LogOn can call SetUser and
        /// RefreshUserPermissionCache.
        /// </summary>
        private class TestSession : ClientSession
        {
            // A non-admin user whose permission store allows only the given operation.
            public static void LogOn(Operation allowed)
            {
                // A new Guid on every call makes each logon a different user, with no grants
                // carried over from the last one.
                var user = Guid.NewGuid();
                // The database name includes the operation, so the two logons in the menu test get
                // separate stores.
                string connection = Create("ClientAzMan" + allowed, "NetSqlAzMan.sql");
                var app = new SqlAzManStorage(connection).CreateStore("JustNotesStore", string.Empty).CreateApplication("JustNotesWinApp", string.Empty);
                // The application holds only this one operation item, so every other operation has
                // no authorization for the user.
                app.CreateItem(CheckAccessHelper.GetItemName(allowed), string.Empty, ItemType.Operation)
                    .CreateAuthorization(new SqlAzManSID(Guid.Empty.ToString(), true), WhereDefined.Database, new SqlAzManSID(user.ToString(), true), WhereDefined.Database, AuthorizationType.Allow, null, null);
                // The Guid passed here is the same one the authorization was granted to.
                SetUser("nurse", user, 1, new TestUser());
                // Loads this user's grants from the new store; form.CheckPermissions is called
                // after this in the menu test.
                RefreshUserPermissionCache(connection, user);
            }
        }

        internal class RecordingMessager : IMessagerWrapper
        {
            /// <summary>
            /// Holds only the most recent message; earlier ones are overwritten.
            /// </summary>
            public string Last;
            /// <summary>
            /// ShowConfirm and both ShowConfirmCrossThread overloads return this value, so a test
            /// can set Yes before the call.
            /// </summary>
            public DialogResult Confirm = DialogResult.No;
            public DialogResult ShowOk(IWin32Window owner, string message) { Last = message; return DialogResult.OK; }
            public DialogResult ShowConfirm(IWin32Window owner, string message) { Last = message; return Confirm; }
            public DialogResult ShowWarning(IWin32Window owner, string message) { Last = message; return DialogResult.OK; }
            public DialogResult ShowError(IWin32Window owner, string message) { Last = message; return DialogResult.OK; }
            public DialogResult ShowConfirmCrossThread(Control owner, string message) { Last = message; return Confirm; }
            public DialogResult ShowConfirmCrossThread(Control owner, string message, string caption) { Last = message; return Confirm; }
        }

        // Runs on a UI thread, with no practice list set up.
        private static void RunSta(Action action)
        {
            // A fresh name that is never created, so the client finds no practice list.
            PracticeDBHelper.PracticeDBConnectionPath = Path.Combine(Path.GetTempPath(), "melrirel-no-list-" + Guid.NewGuid().ToString("N") + ".txt");
            OnUiThread(action);
        }

        // Runs the action on a UI (STA) thread of its own and throws what it threw.
        internal static void OnUiThread(Action action)
        {
            Exception error = null;
            // The exception is caught into error, because an unhandled exception on this thread
            // would end the process rather than fail the test.
            var thread = new Thread(() => { try { action(); } catch (Exception ex) { error = ex; } });
            // Windows Forms needs a single-threaded apartment for the form and its dialogs.
            thread.SetApartmentState(ApartmentState.STA);
            // Background, so a thread still running after the Join timeout does not keep the
            // process alive.
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(120)));
            // The original exception is kept as InnerException, so its stack trace is not lost.
            if (error != null) throw new Exception(error.Message, error);
        }

        [Fact]
        public void Initialize_BindsWhatTheScreensOfTheMenusResolve()
        {
            RunSta(() =>
            {
                using (var form = new MainForm())
                {
                    Program.Initialize(form);
                    Assert.IsType<DefaultMessageService>(L.Get<IMessageService>());
                    Assert.IsType<WinApp.Editors.Forms.MainWaitFormHelper>(L.Get<WinApp.Editors.Forms.IMainWaitFormHelper>());
                    Assert.IsType<QuickAddHelper>(L.Get<IQuickAddHelper>());
                    Assert.IsType<TimerFactory>(L.Get<ITimerFactory>());
                    Assert.NotNull(L.Get<ILocationHelper>());
                    Assert.IsType<MelriRel.DataControls.GeneralModuleHelpers.MelriRelUserDataHelper>(L.Get<IUserDataHelper>());
                    Assert.IsType<MelriRel.DataControls.GeneralModuleHelpers.ProviderHelper>(L.Get<IProviderHelper>());
                    Assert.NotNull(L.Get<IUpdateSettingHelper>());
                    Assert.NotNull(L.Get<IVersionHistoryDAO>());
                    Assert.IsType<RegistrationHelper>(L.Get<IRegistrationHelper>());
                    // Initialize leaves the temp message attachment directory in place, not only
                    // its path.
                    Assert.True(Directory.Exists(L.Get<ILocalMultimediaOption>().GetTempMessageAttachmentDir()));
                    Assert.Same(form, Entry.Instance.EntityDetailHelper.GetApplicationMainForm());
                    // Entry.Instance and the kernel's IEntityDetailHelper must both return this
                    // same form.
                    Assert.Same(form, L.Get<IEntityDetailHelper>().GetApplicationMainForm());
                }
            });
        }

        // The licence server refuses: the start shows the registration dialog and does not open the main window.
        [Fact]
        public void CheckLicence_RefusedByTheLicenceServer_ShowsTheRegistrationDialogAndStops()
        {
            RunSta(() =>
            {
                using (var form = new MainForm())
                {
                    Program.Initialize(form);
                    string shown = null;
                    // This timer runs on the same thread and still ticks while CheckLicence waits
                    // in the modal dialog's message loop. Every 500 ms a tick looks for a modal
                    // form, records its type name and closes it, so CheckLicence can return.
                    var timer = new System.Windows.Forms.Timer { Interval = 500 };
                    timer.Tick += (s, e) =>
                    {
                        var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                        if (dialog == null) return;
                        shown = dialog.GetType().Name;
                        dialog.Close();
                    };
                    timer.Start();
                    // False means the start stops before the main window.
                    Assert.False(Program.CheckLicence());
                    timer.Stop();
                    Assert.Equal(nameof(MelriRelTrialRegisterDialog), shown);
                }
            });
        }

        [Fact]
        public void MainWindow_ShowsThePermittedMenusAndHidesTheRefused()
        {
            RunSta(() =>
            {
                using (var form = new MainForm())
                {
                    Program.Initialize(form);
                    Assert.Equal(BarItemVisibility.Never, form.GetItem("Messages").Visibility);
                    // Before any logon, Messages is hidden and Open Practice is shown.
                    Assert.Equal(BarItemVisibility.Always, form.GetItem("Open Practice...").Visibility);

                    TestSession.LogOn(Operation.Messages);
                    form.SetMenuToolbarVisibility(true);
                    form.CheckPermissions();
                    Assert.Equal(BarItemVisibility.Always, form.GetItem("Messages").Visibility);
                    Assert.Equal(BarItemVisibility.Always, form.GetItem("Close Practice").Visibility);
                    // Schedule and Backup Database stay hidden, because only Messages is granted.
                    Assert.Equal(BarItemVisibility.Never, form.GetItem("Schedule").Visibility);
                    Assert.Equal(BarItemVisibility.Never, form.GetItem("Backup Database...").Visibility);

                    TestSession.LogOn(Operation.Backup_Database);
                    form.CheckPermissions();
                    // The new user holds only Backup_Database, and Messages is hidden again, so
                    // CheckPermissions recomputes visibility from the current cache and keeps no
                    // earlier grants.
                    Assert.Equal(BarItemVisibility.Never, form.GetItem("Messages").Visibility);
                    Assert.Equal(BarItemVisibility.Always, form.GetItem("Backup Database...").Visibility);
                }
            });
        }

        [Fact]
        public void OpenPractice_WithNoPracticeList_ReportsItAndStaysOpen()
        {
            RunSta(() =>
            {
                using (var form = new MainForm())
                {
                    var kernel = Program.Initialize(form);
                    var messager = new RecordingMessager();
                    // Rebinding to a constant replaces the dialogs with the recorder, so the
                    // startup message is captured and does not block.
                    kernel.Rebind<IMessagerWrapper>().ToConstant(messager);

                    form.Show();
                    // DoEvents processes the messages queued by Show, so the form's startup
                    // handling has run before the asserts below.
                    Application.DoEvents();
                    Assert.Contains("No practice list", messager.Last);
                    Assert.True(form.Visible);
                    // Messages stays hidden, because no user has logged on.
                    Assert.Equal(BarItemVisibility.Never, form.GetItem("Messages").Visibility);
                    form.Close();
                }
            });
        }
    }
}
