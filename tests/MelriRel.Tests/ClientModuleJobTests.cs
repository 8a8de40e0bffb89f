// The module screens of the client's menus on a practice database of the SQL Server stand-in (019's schema and seed rows, as
// in 002's MelriRel.bak): the main window opens behind the licence check as PracticeLoginTests opens it, Admin logs in, each
// job starts from its menu item, and the rows are read back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web.Security;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MelriRel.BussinessManager.Configuration;
using MelriRel.DataAccess;
using Ninject;
using WinApp;
using WinApp.DataAccess;
using WinApp.DataAccess.Connection;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.MessageManagement;
using WinApp.UICommon;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace MelriRel.Tests
{
    public class ClientModuleJobTests
    {
        static object Scalar(string database, string sql)
        {
            using (var c = new System.Data.SqlClient.SqlConnection(Conn(database))) { c.Open(); return DBHelper.ExecuteScalar(c, sql); }
        }

        // The first visible control of the type (and name) under the root.
        static T Find<T>(Control root, string name = null) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T t && (name == null || c.Name == name)) return t;
                var inner = Find<T>(c, name);
                if (inner != null) return inner;
            }
            return null;
        }

        static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);

        // Once a form of the type is open, acts on it (from the message loop, so also inside a modal dialog).
        static void When<T>(Action<T> act) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = Open<T>();
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        // Runs the message loop until the condition holds.
        static void Until(Func<bool> done, int seconds = 20)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
            Assert.True(done());
        }

        static void Click(Form form, string text) => Find<SimpleButton>(form, null, text).PerformClick();

        static T Find<T>(Control root, string name, string text) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T t && c.Text == text && c.Visible) return t;
                var inner = Find<T>(c, name, text);
                if (inner != null) return inner;
            }
            return null;
        }

        static ClientTests.RecordingMessager Messager;
        static string LastBox;

        // Closes the next message box with the answer, keeping its text in LastBox.
        static void AnswerBox(DialogResult answer = DialogResult.OK)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                timer.Stop();
                LastBox = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.DialogResult = answer;
            };
            timer.Start();
        }

        // Logs in as Admin on a new practice of its own practice list and runs the job in the main window.
        static void RunAsAdmin(string practice, Action<MainForm> job)
        {
            Create(practice + "List", "PracticeList.sql");
            Create(practice, "Membership.sql", "Practice.sql", "NetSqlAzMan.sql", "Seed.sql");
            string list = DbConnectionExt.BuildConnectionString(Server, practice + "List", "sa", "stand-in");
            PracticeDBInfoMgr.AddPractice(list, practice, DbConnectionExt.BuildConnectionString(Server, practice, "sa", "stand-in"));
            PracticeDBHelper.PracticeDBConnectionPath = Path.GetTempFileName();
            File.WriteAllText(PracticeDBHelper.PracticeDBConnectionPath, list);
            ConfigureMembership(list);

            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    using (var form = new MainForm())
                    {
                        var kernel = Program.Initialize(form);
                        kernel.Rebind<IMessagerWrapper>().ToConstant(Messager = new ClientTests.RecordingMessager());
                        When<LoginDialog>(dialog =>
                        {
                            var boxes = dialog.Controls.OfType<TextEdit>().Where(c => !(c is LookUpEdit)).ToList();
                            boxes[0].Text = "Admin";
                            boxes[1].Text = "!123abc";
                            dialog.Controls.OfType<SimpleButton>().First(b => b.Text == "OK").PerformClick();
                        });
                        form.Show();
                        Application.DoEvents();
                        Assert.True(App.IsAdmin);
                        job(form);
                        form.Close();
                    }
                }
                catch (Exception ex) { error = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(120)));
            if (error != null) throw new Exception(error.Message, error);
        }

        [Fact]
        public void Messages_AdminSendsToTwoUsers_TheyReceiveItFromAdminAndItIsInSentItems()
        {
            RunAsAdmin("ModMessages", form =>
            {
                foreach (var name in new[] { "Nurse", "Doctor" })
                    Membership.CreateUser(name, "pass-" + name, name + "@clinic.example");
                form.GetItem("Messages").PerformClick();
                var list = Until(() => form.MdiChildren.OfType<MessageListForm>().FirstOrDefault());
                list.BMMain.Items.First(i => i.Caption == "New").PerformClick();
                var dialog = Until(() => Open<NewMessageDialog>());
                Find<TextEdit>(dialog, "txtTo").Text = "Nurse; Doctor";
                Find<TextEdit>(dialog, "txtSubject").Text = "Lab results";
                // Without a body the dialog says so and sends nothing.
                AnswerBox();
                Click(dialog, "Send");
                Assert.Equal("The message body can't be empty", LastBox);
                Find<RichTextboxControl>(dialog, "txtMessage").RichEdit.Text = "The results are in.";
                Click(dialog, "Send");
                Until(() => !dialog.Visible);

                Assert.Equal(App.UserGID, Scalar("ModMessages", "SELECT SenderID FROM dbo.Tol_Message WHERE Subject = 'Lab results'"));
                Assert.Equal("The results are in.", Scalar("ModMessages", "SELECT ContentText FROM dbo.Tol_Message"));
                Assert.Equal("Lab results", MessageDAO.GetSentList(false, null).Single().Subject);
                foreach (var name in new[] { "Nurse", "Doctor" })
                    Assert.Equal("Admin", MessageDAO.GetBoxList(MessageBoxType.Inbox, (Guid)Membership.GetUser(name).ProviderUserKey).Single().From);
            });
        }

        static T Until<T>(Func<T> get) where T : class
        {
            T value = null;
            Until(() => (value = get()) != null);
            return value;
        }
    }
}
