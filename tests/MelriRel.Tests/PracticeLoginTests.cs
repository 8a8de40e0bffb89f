// The client's practice login on the SQL Server stand-in (stubs/SqlServer): Open Practice lists the practices of the practice
// list, Membership checks Admin's password and the permission store is read from the chosen practice database (019's Schema
// and seed rows, as in 002's MelriRel.bak).
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web.Configuration;
using System.Web.Security;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MelriRel.BussinessManager.Configuration;
using MelriRel.DataAccess;
using Ninject;
using WinApp;
using WinApp.DataAccess;
using WinApp.DataAccess.Connection;
using WinApp.UICommon;
using Xunit;

namespace MelriRel.Tests
{
    public class PracticeLoginTests
    {
        static readonly string Server = "127.0.0.1," + (Environment.GetEnvironmentVariable("MELRIREL_SQLSERVER_PORT") ?? "14330");

        static string Database(string name) => DbConnectionExt.BuildConnectionString(Server, name, "sa", "stand-in");

        static void Run(string database, string file) =>
            new DBHelper().ExecuteScriptWithGo(Database(database), File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file)));

        private class RecordingMessager : IMessagerWrapper
        {
            public string Last;
            public DialogResult ShowOk(IWin32Window owner, string message) { Last = message; return DialogResult.OK; }
            public DialogResult ShowConfirm(IWin32Window owner, string message) { Last = message; return DialogResult.No; }
            public DialogResult ShowWarning(IWin32Window owner, string message) { Last = message; return DialogResult.OK; }
            public DialogResult ShowError(IWin32Window owner, string message) { Last = message; return DialogResult.OK; }
            public DialogResult ShowConfirmCrossThread(Control owner, string message) { Last = message; return DialogResult.No; }
            public DialogResult ShowConfirmCrossThread(Control owner, string message, string caption) { Last = message; return DialogResult.No; }
        }

        [Fact]
        public void OpenPractice_LogsInAsAdminAndRefusesAWrongPassword()
        {
            DBHelper.ExecuteNonQuery(Database("master"), "IF DB_ID('LoginPracticeList') IS NOT NULL DROP DATABASE LoginPracticeList " +
                "IF DB_ID('LoginClinic') IS NOT NULL DROP DATABASE LoginClinic CREATE DATABASE LoginPracticeList CREATE DATABASE LoginClinic");
            Run("LoginPracticeList", "PracticeList.sql");
            // The seed rows include the permission store (NetSqlAzMan's tables) the login reads.
            foreach (var file in new[] { "Membership.sql", "Practice.sql", "NetSqlAzMan.sql", "Seed.sql" })
                Run("LoginClinic", file);
            PracticeDBInfoMgr.AddPractice(Database("LoginPracticeList"), "Login Clinic", Database("LoginClinic"));
            PracticeDBHelper.PracticeDBConnectionPath = Path.GetTempFileName();
            File.WriteAllText(PracticeDBHelper.PracticeDBConnectionPath, Database("LoginPracticeList"));

            // MelriRel.exe.config's Membership settings, which xunit's AppDomain does not read (the connection string last:
            // reading a section anew drops connection strings added in code). Its database is not the practice's.
            var section = (MembershipSection)WebConfigurationManager.GetSection("system.web/membership");
            section.DefaultProvider = "MelriRelMembership";
            section.HashAlgorithmType = "SHA1";
            var settings = new ProviderSettings("MelriRelMembership", typeof(SqlMembershipProvider).AssemblyQualifiedName);
            settings.Parameters.Add("connectionStringName", "MelriRel");
            settings.Parameters.Add("applicationName", "MelriRel");
            section.Providers.Add(settings);
            WebConfigurationManager.GetSection("system.web/machineKey");
            WebConfigurationManager.ConnectionStrings.Add(new ConnectionStringSettings("MelriRel", Database("LoginPracticeList"), "System.Data.SqlClient"));

            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    using (var form = new MainForm())
                    {
                        var kernel = Program.Initialize(form);
                        var messager = new RecordingMessager();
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
                }
                catch (Exception ex) { error = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(90)));
            if (error != null) throw new Exception(error.Message, error);
        }
    }
}
