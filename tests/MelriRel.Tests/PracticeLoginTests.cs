// The client's practice login on the SQL Server stand-in (stubs/SqlServer): Open Practice lists the practices of the practice
// list, Membership checks Admin's password and the permission store is read from the chosen practice database (019's Schema
// and seed rows, as in 002's MelriRel.bak).
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MelriRel.DataControls;
using MelriRel.DataControls.Toolkit;
using MelriRel.BussinessManager.Configuration;
using MelriRel.DataAccess;
using Ninject;
using WinApp;
using WinApp.DataAccess;
using WinApp.DataAccess.Connection;
using WinApp.Editors.Controls;
using WinApp.Editors.Forms;
using WinApp.UICommon;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

// The client's tests set process-wide state (the kernel, the practice list file, the chosen practice): one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelriRel.Tests
{
    [Collection("Practice login")]
    public class PracticeLoginTests
    {
        static string Database(string name) => DbConnectionExt.BuildConnectionString(Server, name, "sa", "stand-in");

        [Fact]
        public void OpenPractice_LogsInAsAdminAndRefusesAWrongPassword()
        {
            Create("LoginPracticeList", "PracticeList.sql");
            // The seed rows include the permission store (NetSqlAzMan's tables) the login reads.
            Create("LoginClinic", "Membership.sql", "Practice.sql", "NetSqlAzMan.sql", "Seed.sql");
            PracticeDBInfoMgr.AddPractice(Database("LoginPracticeList"), "Login Clinic", Database("LoginClinic"));
            PracticeDBHelper.PracticeDBConnectionPath = Path.GetTempFileName();
            File.WriteAllText(PracticeDBHelper.PracticeDBConnectionPath, Database("LoginPracticeList"));

            // MelriRel.exe.config's Membership settings; its database is not the practice's.
            ConfigureMembership(Database("LoginPracticeList"));

            ClientTests.OnUiThread(() =>
            {
                using (var form = new MainForm())
                {
                    var kernel = Program.Initialize(form);
                    var messager = new ClientTests.RecordingMessager();
                    kernel.Rebind<IMessagerWrapper>().ToConstant(messager);
                    // Fills in the login dialog: first a wrong password, then Admin's; a third round cancels.
                    int tries = 0;
                    var timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += (s, e) =>
                    {
                        var dialog = Application.OpenForms.OfType<LoginDialog>().FirstOrDefault();
                        if (dialog == null) return;
                        var boxes = dialog.Controls.OfType<TextEdit>().Where(c => !(c is LookUpEdit)).ToList();
                        boxes[0].Text = "Admin";
                        boxes[1].Text = tries == 0 ? "wrong" : "!123abc";
                        dialog.Controls.OfType<SimpleButton>().First(b => b.Text == (++tries > 2 ? "Cancel" : "OK")).PerformClick();
                    };
                    timer.Start();
                    form.Show();
                    Application.DoEvents();
                    timer.Stop();
                    Assert.Equal(UserMgr.INVALID_USERNAME, messager.Last);
                    Assert.Equal("MelriRel - Admin - Login Clinic", form.Text);
                    Assert.True(App.IsAdmin);
                    form.Close();
                }
            });
        }

        // Practice List Connection: a database without the practice list's tables is refused; the practice list is saved
        // so that Open Practice reads it.
        [Fact]
        public void PracticeListConnection_RefusesAnotherDatabaseAndSavesThePracticeListOpenPracticeReads()
        {
            Create("ConnPracticeList", "PracticeList.sql");
            Create("ConnOther");
            PracticeDBHelper.PracticeDBConnectionPath = Path.Combine(Path.GetTempPath(), "melrirel-list-" + Guid.NewGuid().ToString("N") + ".txt");
            int refused = 0;
            bool loginShown = false;
            var messager = new ClientTests.RecordingMessager();
            RunSta((form, kernel) =>
            {
                kernel.Rebind<IMessagerWrapper>().ToConstant(messager);
                var typed = new[] { "ConnOther", "ConnPracticeList" }.ToList();
                OnTimer(() =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.StartsWith("MessageBox"));
                    var dialog = Application.OpenForms.OfType<PracticeListDBConnectionDialog>().FirstOrDefault();
                    if (box != null)
                    {
                        refused++;
                        box.DialogResult = DialogResult.OK;
                    }
                    else if (dialog != null && typed.Count > 0)
                    {
                        dialog.Controls.OfType<DBConnectionControl>().First().ConnectionExt = new DbConnectionExt(Database(typed[0]));
                        typed.RemoveAt(0);
                        // Clicked from the message loop: the refusal's message box must not block this timer.
                        dialog.BeginInvoke(new Action(Find<SimpleButton>(dialog, b => b.Text == "OK").PerformClick));
                    }
                }, () => form.GetItem("Practice List Connection...").PerformClick());
                OnTimer(() =>
                {
                    var login = Application.OpenForms.OfType<LoginDialog>().FirstOrDefault();
                    loginShown |= login != null;
                    login?.Close();
                }, () => form.GetItem("Open Practice...").PerformClick());
            });
            Assert.True(loginShown);
            Assert.Null(messager.Last);
            Assert.Equal(1, refused);
            Assert.Equal("ConnPracticeList", new SqlConnectionStringBuilder(PracticeDBHelper.GetPracticeListConnectionString()).InitialCatalog);
        }

        // The patient and provider pickers' find dialogs list the practice's rows; a name typed in the Name column's filter keeps
        // the rows that begin with it.
        [Fact]
        public void Pickers_ListStoredPatientsAndProvidersAndFilterThemByATypedName()
        {
            SetUpPractice("PickerClinic");
            Run("PickerClinic", @"INSERT INTO Com_PersOrg (TypeID, Code, IsPerson, Name, Inactive, CreatedDate, ModifiedDate) VALUES
                (1, 'P1', 1, 'Holt, Anna', 0, GETDATE(), GETDATE()), (1, 'P2', 1, 'Baker, Tom', 0, GETDATE(), GETDATE()),
                (1, 'D1', 1, 'Holt, Grace', 0, GETDATE(), GETDATE()), (1, 'D2', 1, 'Nguyen, Linh', 0, GETDATE(), GETDATE())
                INSERT INTO Dic_Patient (IsArchived, PersOrgID, IsNoFamilyMember, ImmunizationReporting, CreatedDate, ModifiedDate, IsDeleted, IsWrongChart)
                SELECT 0, ID, 0, 0, GETDATE(), GETDATE(), 0, 0 FROM Com_PersOrg WHERE Code LIKE 'P%' ORDER BY ID
                INSERT INTO Dic_Provider (Code, PersOrgID, CreatedDate, ModifiedDate, ProviderTypeID) SELECT Code, ID, GETDATE(), GETDATE(), 1 FROM Com_PersOrg WHERE Code LIKE 'D%'");
            string[][] patients = null, providers = null;
            RunSta((form, kernel) =>
            {
                OpenPracticeAsAdmin(form);
                using (var host = new Form())
                {
                    var patient = new PatientButtonEdit();
                    var provider = new ProviderButtonEdit();
                    host.Controls.Add(patient);
                    host.Controls.Add(provider);
                    host.Show();
                    patients = Browse(patient, "Holt");
                    providers = Browse(provider, "Holt");
                }
            });
            Assert.Equal(new[] { "Holt, Anna", "Baker, Tom" }, patients[0]);
            Assert.Equal(new[] { "Holt, Anna" }, patients[1]);
            Assert.Equal(new[] { "Holt, Grace", "Nguyen, Linh" }, providers[0]);
            Assert.Equal(new[] { "Holt, Grace" }, providers[1]);
        }

        // Backup Database signs in to the server as Windows does (NTLM here); the file restores, and a path the server cannot
        // write is reported.
        [Fact]
        public void BackupDatabase_WritesAFileThatRestoresAndReportsAPathThatCannotBeWritten()
        {
            SetUpPractice("BackupClinic");
            if (Environment.GetEnvironmentVariable("NTLM_USER_FILE") == null)
            {
                string users = Path.GetTempFileName();
                File.WriteAllText(users, "MELRIREL:clinic:stand-in\n");
                Environment.SetEnvironmentVariable("NTLM_USER_FILE", users);
            }
            string file = Path.Combine(Path.GetTempPath(), "BackupClinic-" + Guid.NewGuid().ToString("N") + ".bak");
            string saved = null, refused = null;
            RunSta((form, kernel) =>
            {
                var messager = new ClientTests.RecordingMessager();
                kernel.Rebind<IMessagerWrapper>().ToConstant(messager);
                OpenPracticeAsAdmin(form);
                foreach (string path in new[] { file, "/proc/sys/BackupClinic.bak" })
                {
                    OnTimer(() =>
                    {
                        // The save dialog, not the first modal form open (one left by another test's UI thread).
                        var name = Application.OpenForms.Cast<Form>().Where(f => f.Modal).Select(f => Find<ComboBox>(f, c => c.Text.EndsWith(".bak"))).FirstOrDefault(c => c != null);
                        if (name == null) return;
                        name.Text = path;
                        Find<Button>(name.FindForm(), b => b.Text.Replace("&", "") == "Save").PerformClick();
                    }, () => form.GetItem("Backup Database...").PerformClick());
                    if (path == file) saved = messager.Last; else refused = messager.Last;
                }
            });
            Assert.Equal("The database is backed up to " + file + ".", saved);
            Assert.StartsWith("The backup failed: Cannot open backup device '/proc/sys/BackupClinic.bak'", refused);
            DBHelper.RestoreDatabase(Server, "BackupClinicRestored", file, Path.GetTempPath());
            using (var conn = new SqlConnection(Database("BackupClinicRestored")))
            {
                conn.Open();
                Assert.Equal("Admin", new SqlCommand("SELECT UserName FROM aspnet_Users", conn).ExecuteScalar());
            }
        }

        // A practice database (019's schema and seed rows) in a practice list of its own, which the client then reads.
        private static string SetUpPractice(string name)
        {
            Create(name + "List", "PracticeList.sql");
            Create(name, "Membership.sql", "Practice.sql", "NetSqlAzMan.sql", "Seed.sql");
            PracticeDBInfoMgr.AddPractice(Database(name + "List"), name, Database(name));
            ConfigureMembership(Database(name + "List"));
            PracticeDBHelper.PracticeDBConnectionPath = Path.GetTempFileName();
            File.WriteAllText(PracticeDBHelper.PracticeDBConnectionPath, Database(name + "List"));
            return Database(name);
        }

        // Open Practice, logging in as Admin with the seeded password.
        private static void OpenPracticeAsAdmin(MainForm form)
        {
            OnTimer(() =>
            {
                var dialog = Application.OpenForms.OfType<LoginDialog>().FirstOrDefault();
                if (dialog == null) return;
                var boxes = dialog.Controls.OfType<TextEdit>().Where(c => !(c is LookUpEdit)).ToList();
                boxes[0].Text = "Admin";
                boxes[1].Text = "!123abc";
                dialog.Controls.OfType<SimpleButton>().First(b => b.Text == "OK").PerformClick();
            }, () => form.GetItem("Open Practice...").PerformClick());
            Assert.True(App.IsAdmin);
        }

        // Opens the picker's find dialog and returns the names it lists, then those left after typing in the Name filter.
        private static string[][] Browse(ButtonEdit picker, string typed)
        {
            string[] all = null, found = null;
            OnTimer(() =>
            {
                var dialog = Application.OpenForms.OfType<FindDialog>().FirstOrDefault();
                if (dialog == null || all != null) return;
                var view = dialog.FilterControl.GridView;
                Func<string[]> names = () => Enumerable.Range(0, view.RowCount).Select(i => (string)view.GetRowCellValue(i, "Name")).ToArray();
                all = names();
                dialog.Controls.Find("autoFilterName", true)[0].Text = typed;
                found = names();
                dialog.DialogResult = DialogResult.Cancel;
            }, () => picker.PerformClick(picker.Properties.Buttons[0]));
            return new[] { all, found };
        }

        // Runs the action (which shows a modal dialog) while a timer does the user's part.
        private static void OnTimer(Action tick, Action action)
        {
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) => tick();
                timer.Start();
                action();
                timer.Stop();
            }
        }

        private static T Find<T>(Control parent, Func<T, bool> match) where T : Control =>
            parent.Controls.Cast<Control>().Select(c => c is T t && match(t) ? t : Find(c, match)).FirstOrDefault(c => c != null);

        private static void RunSta(Action<MainForm, IKernel> action)
        {
            ClientTests.OnUiThread(() =>
            {
                using (var form = new MainForm())
                    action(form, Program.Initialize(form));
            });
        }
    }
}
