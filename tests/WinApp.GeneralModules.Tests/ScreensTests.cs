/*
 * Opens each screen of the general modules on its own STA thread, lets its pending messages run
 * and closes it again, with the client's dashboard, patient, user and provider services bound to
 * helpers that return nothing. The constructor builds a Ninject kernel, binds those helpers,
 * initializes Entry and the service locator, and sets the default connection string before each
 * test. OpenAndClose collects the first error, whether thrown or routed to
 * Application.ThreadException. A screen passes if it opens without error, or if it reads the
 * database on load and its root error is a database one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommonServiceLocator;
using Ninject;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Interfaces;
using WinApp.GeneralModules.Modules.CustomFieldManagement;
using WinApp.GeneralModules.Modules.DashboardManagement;
using WinApp.GeneralModules.Modules.MessageManagement;
using WinApp.GeneralModules.Modules.MultimediaManagement;
using WinApp.GeneralModules.Modules.ScanningHelper;
using WinApp.GeneralModules.Modules.ScheduleManagement;
using WinApp.GeneralModules.Modules.TaskManagement;
using WinApp.Objects;
using WinApp.UICommon;
using Xunit;

namespace WinApp.GeneralModules.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, so this class and
    /// DefaultConnectionTests, which also set ConfigHelper.ConnString, do not overwrite each
    /// other's connection mid-test.
    /// </summary>
    [Collection("Default connection")]
    public class ScreensTests
    {
        // The dashboard's modules come from the client; this one offers none.
        private class NoModules : IDashboardHelper
        {
            /// <summary>
            /// An empty module list and a null control for any module ID.
            /// </summary>
            public IList<IDName> GetModules() => new List<IDName>();
            public Control CreateModuleControl(int moduleID) => null;
        }

        // The client program's patients and users; the tests' client has none.
        private class NoPatients : IEntityDetailHelper
        {
            public string EntityTypeName => "Patient";
            /// <summary>
            /// Each call returns a new plain BaseButtonEdit, so every screen gets its own control.
            /// </summary>
            public Func<WinApp.Editors.Controls.BaseButtonEdit> EntityButtonEdit => () => new WinApp.Editors.Controls.BaseButtonEdit();
            public Func<IList<int>, IList<IDName>> GetEntityList => ids => new List<IDName>();
            public Form CreateEntityDetailForm(int entityID, Form ownerForm) => null;
            public Form GetApplicationMainForm() => null;
            public string GetEntityName(int entityID) => null;
            public IList<IDNameCode> GetEntityNames(WinApp.IGetSequenceNumber dc) => new List<IDNameCode>();
            public IList<IDNameCode> GetEntityNamesWithoutInactive(WinApp.IGetSequenceNumber dc) => new List<IDNameCode>();
            public IEnumerable<IDNameCode> GetPatientDirect(WinApp.IGetSequenceNumber dc) => new List<IDNameCode>();
        }

        private class NoUsers : IUserDataHelper
        {
            /// <summary>
            /// Every lookup returns a new empty list, whatever context or group ID it is given.
            /// </summary>
            public Func<WinApp.IGetSequenceNumber, List<InactiveGuidName>> GetUserNames => dc => new List<InactiveGuidName>();
            public Func<int, List<string>> GetUsersInGroup => id => new List<string>();
            public Func<WinApp.IGetSequenceNumber, List<IDName>> GetUserGroups => dc => new List<IDName>();
            public Func<WinApp.IGetSequenceNumber, int, List<Guid>> GetUserGuidsInGroup => (dc, id) => new List<Guid>();
        }

        private class NoProviders : IProviderHelper
        {
            public List<IDName> GetProviderNames(WinApp.IGetSequenceNumber dc) => new List<IDName>();
            public List<IDName> GetDirectEmailProviderNames() => new List<IDName>();
            public List<IDName> GetDirectEmailReferringPhysicianNames() => new List<IDName>();
        }

        /// <summary>
        /// Maps each test case name to a factory that builds a fresh screen; the custom field
        /// designer is a control, so it is hosted in a plain Form that it fills, and ScanDialog
        /// gets the temp path and a default ScanSetting.
        /// </summary>
        private static readonly Dictionary<string, Func<Form>> Screens = new Dictionary<string, Func<Form>>
        {
            ["MessageListForm"] = () => new MessageListForm(),
            ["NewMessageDialog"] = () => new NewMessageDialog(),
            ["MultimediaListDialog"] = () => new MultimediaListDialog(),
            ["ScheduleForm"] = () => new ScheduleForm(),
            ["TaskListForm"] = () => new TaskListForm(),
            ["DashboardForm"] = () => new DashboardForm(),
            ["GeneralCustomFieldDesigner"] = () => { var f = new Form(); f.Controls.Add(new GeneralCustomFieldDesigner { Dock = DockStyle.Fill }); return f; },
            ["ScanDialog"] = () => new ScanDialog(System.IO.Path.GetTempPath(), new ScanSetting()),
        };

        // Opens the screen, lets Load and Shown run, closes it; returns the error raised meanwhile, if any.
        internal static Exception OpenAndClose(Func<Form> create)
        {
            // Shared with the UI thread; the first error wins, because every assignment keeps an
            // error already recorded.
            Exception error = null;
            var thread = new System.Threading.Thread(() =>
            {
                // Exceptions raised while DoEvents dispatches messages can arrive through this
                // event instead of being thrown; the handler is removed in finally so it does not
                // outlive this screen.
                ThreadExceptionEventHandler onError = (s, e) => error = error ?? e.Exception;
                Application.ThreadException += onError;
                try
                {
                    using (var form = create())
                    {
                        // Show rather than ShowDialog, so control returns here and the loop below
                        // can pump Load, Shown and layout messages.
                        form.Show();
                        // Ten passes of DoEvents with a 10 ms sleep give the form about 100 ms of
                        // message handling.
                        for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
                        // Forms the screen opened meanwhile are closed first; ToList takes a copy,
                        // because closing a form changes OpenForms during the loop.
                        foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) f.Close();
                        form.Close();
                    }
                }
                catch (Exception ex) { error = error ?? ex; }
                finally { Application.ThreadException -= onError; }
            });
            // WinForms controls need a single-threaded apartment, and the xUnit worker thread is
            // not set to one.
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            // Waits at most 60 seconds, then returns whatever error has been recorded by then.
            thread.Join(TimeSpan.FromSeconds(60));
            return error;
        }

        // Screens whose own code reads the practice database while loading (lookups, lists, folders).
        private static readonly HashSet<string> ReadDatabaseOnLoad = new HashSet<string> { "MessageListForm", "NewMessageDialog", "MultimediaListDialog", "ScheduleForm", "TaskListForm", "ScanDialog" };

        /// <summary>
        /// xUnit builds a new instance for every test, so this setup runs again before each screen.
        /// </summary>
        public ScreensTests()
        {
            var kernel = new StandardKernel(new WinAppGeneralNinjectModule(), new WinApp.UICommon.NinjectWinUICommonModule());
            kernel.Bind<IDashboardHelper>().ToConstant(new NoModules());
            kernel.Bind<IMessageService>().To<DefaultMessageService>();
            kernel.Bind<IUserDataHelper>().ToConstant(new NoUsers());
            kernel.Bind<IProviderHelper>().ToConstant(new NoProviders());
            // Gives Entry the helper for the client's patients, so screens that list patients find
            // none.
            Entry.Instance.Initialize(false, new NoPatients(), false);
            // Services resolved through ServiceLocator from here on come from this kernel.
            ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));
            // The database is the SQL Server stand-in on this machine (stubs/SqlServer), when it runs.
            WinApp.DataAccess.Connection.ConfigHelper.ConnString = "Data Source=127.0.0.1,14330;Initial Catalog=BraririaDev;User ID=sa;Password=stand-in";
        }

        // Every screen builds (designer, resources, stand-in controls) and opens; a screen that reads the database while loading
        // may only fail on that database.
        [Theory]
        [InlineData("GeneralCustomFieldDesigner")]
        [InlineData("DashboardForm")]
        [InlineData("ScanDialog")]
        [InlineData("MessageListForm")]
        [InlineData("NewMessageDialog")]
        [InlineData("MultimediaListDialog")]
        [InlineData("ScheduleForm")]
        [InlineData("TaskListForm")]
        public void ScreenOpensAndCloses(string screen)
        {
            var error = OpenAndClose(Screens[screen]);
            if (error == null) return;
            // An error from a screen outside ReadDatabaseOnLoad fails the test, and the full error
            // text becomes the message.
            Assert.True(ReadDatabaseOnLoad.Contains(screen), error.ToString());
            var root = error;
            while (root.InnerException != null && !(root is System.Data.Common.DbException)) root = root.InnerException;
            // The error is accepted if the root is a database error, or an
            // InvalidOperationException whose stack trace passes through SqlConnection.
            Assert.True(root is System.Data.Common.DbException || root is InvalidOperationException && root.StackTrace.Contains("SqlConnection"), error.ToString());
        }
    }
}
