// The client's practice login on the SQL Server stand-in (stubs/SqlServer): Open Practice lists the practices of the practice
// list, Membership checks Admin's password and the permission store is read from the chosen practice database (019's Schema
// and seed rows, as in 002's MelriRel.bak).
using System;
using System.IO;
using System.Linq;
using System.Threading;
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
using static MelriRel.TestSupport.StandInDatabase;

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

            Exception error = null;
            var thread = new Thread(() =>
            {
                try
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
