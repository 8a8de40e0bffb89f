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
using DevExpress.XtraGrid.Columns;
using WinApp.Editors.Controls;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.Modules.CustomFieldManagement;
using WinApp.GeneralModules.Modules.WorkflowManagement;
using DevExpress.XtraBars;
using WinApp.Objects;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.Interfaces;
using WinApp.GeneralModules.Modules.MessageManagement;
using WinApp.GeneralModules.Modules.MultimediaManagement;
using WinApp.GeneralModules.Modules.ScheduleManagement;
using WinApp.GeneralModules.Modules.TaskManagement;
using WinApp.UICommon;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace MelriRel.Tests
{
    /// <summary>
    /// Drives the client's module screens end to end against a new practice database and checks
    /// what they store. RunAsAdmin builds the practice list and practice databases, points the
    /// client at them, shows the main window, logs in as Admin through the login dialog, runs one
    /// job and then stops every polling timer. Dialogs are handled by 100 ms timers that poll
    /// Application.OpenForms (When, AnswerBox), so a handler runs inside the message loop of
    /// whatever modal dialog is up; it must therefore be armed before the click that opens that
    /// dialog. Mouse and keyboard input is delivered by invoking the protected Control.WndProc with
    /// built messages. Results are read back through Scalar, DAO calls and grid contents, and the
    /// shared statics Timers, Messager and LastBox carry state between the helpers and the job.
    /// </summary>
    public class ClientModuleJobTests
    {
        /// <summary>
        /// Opens a new connection to the named database for each call and returns
        /// DBHelper.ExecuteScalar's value, the first column of the first row, disposing the
        /// connection at once. Assertions such as Assert.Equal(2, Scalar(...)) compare boxed
        /// values, so they pass only when the column's type matches the literal: a COUNT(*) gives a
        /// boxed Int32, which equals 2.
        /// </summary>
        static object Scalar(string database, string sql)
        {
            using (var c = new System.Data.SqlClient.SqlConnection(Conn(database))) { c.Open(); return DBHelper.ExecuteScalar(c, sql); }
        }

        // The first control of the type (and name) under the root.
        static T Find<T>(Control root, string name = null) where T : Control
        {
            // Searches depth first in pre-order: each child is checked, then its whole subtree,
            // before the next sibling, so the first match in that order wins. Gives null when
            // nothing matches, and a caller chaining a member onto the result then throws.
            foreach (Control c in root.Controls)
            {
                if (c is T t && (name == null || c.Name == name)) return t;
                var inner = Find<T>(c, name);
                if (inner != null) return inner;
            }
            return null;
        }

        // The timers of a job's dialogs; stopped when it ends, so none outlives it.
        static readonly List<System.Windows.Forms.Timer> Timers = new List<System.Windows.Forms.Timer>();

        /// <summary>
        /// Each timer ticks every 100 ms and is added to Timers, so RunAsAdmin's finally can stop
        /// it even if the form it waits for never appears.
        /// </summary>
        static System.Windows.Forms.Timer Timer()
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            Timers.Add(timer);
            return timer;
        }

        /// <summary>
        /// OpenForms keeps forms in opening order and still holds hidden ones, so the newest
        /// visible instance is picked. A reopened dialog is found this way rather than an earlier
        /// hidden copy.
        /// </summary>
        static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);

        // Once a form of the type is open, acts on it (from the message loop, so also inside a modal dialog).
        static void When<T>(Action<T> act) where T : Form
        {
            // Because ShowDialog blocks its caller, the timer has to be started before the action
            // that opens the form; its ticks are then handled by the dialog's own modal loop.
            var timer = Timer();
            timer.Tick += (s, e) =>
            {
                var form = Open<T>();
                // Not open yet: the timer keeps polling on the next tick.
                if (form == null) return;
                // Stopped before act runs, so act fires only once even when it pumps messages
                // itself, for example by clicking a button that opens a further modal dialog
                // during which this timer would tick again.
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        // Runs the message loop until the condition holds.
        static void Until(Func<bool> done, int seconds = 20)
        {
            // Pumps messages with DoEvents and 20 ms sleeps, which is what lets the When and
            // AnswerBox timers fire while the caller waits. With the default of 20 seconds the
            // loop gives up after that time.
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
            // done is evaluated once more after the loop, so a condition that turns true just at
            // the deadline still passes; otherwise the test fails here.
            Assert.True(done());
        }

        // Clicks the visible button with the caption.
        static void Click(Control form, string text) => ((IButtonControl)FindText(form, text)).PerformClick();

        /// <summary>
        /// Matches the caption exactly, mnemonic marks included, so callers pass "T&amp;o -&gt;" or
        /// "Save &amp;&amp; Start", where WinForms draws "&amp;&amp;" as a single ampersand. Only
        /// visible buttons count, and the search order is the same pre-order as in Find. When no
        /// button matches, null is returned and Click's PerformClick on it throws.
        /// </summary>
        static ButtonBase FindText(Control root, string text)
        {
            foreach (Control c in root.Controls)
            {
                if (c is ButtonBase b && c.Text == text && c.Visible) return b;
                var inner = FindText(c, text);
                if (inner != null) return inner;
            }
            return null;
        }

        /// <summary>
        /// Set by RunAsAdmin to the recorder bound into the kernel for that run, so a job can set
        /// its Confirm, as the multimedia job does, on the instance the screens actually use.
        /// </summary>
        static ClientTests.RecordingMessager Messager;
        /// <summary>
        /// Text of the last box AnswerBox closed. Jobs reset it to null before an action when they
        /// need to prove that no box came up.
        /// </summary>
        static string LastBox;

        // Closes the next message box with the answer, keeping its text in LastBox.
        static void AnswerBox(DialogResult answer = DialogResult.OK)
        {
            // Catches only the first box that appears after it is armed; a job that expects two
            // boxes arms it twice. If it is armed and no box ever comes, it stays live and will
            // answer a later box, until RunAsAdmin stops all timers.
            var timer = Timer();
            timer.Tick += (s, e) =>
            {
                // The box is matched by its type name string rather than by a type this file
                // references.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                timer.Stop();
                // The text is read from the form's private msgbox_text field through reflection.
                // Setting DialogResult on a modal form closes it and makes ShowDialog return that
                // value.
                LastBox = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.DialogResult = answer;
            };
            timer.Start();
        }

        // Logs in as Admin on a new practice of its own practice list and runs the job in the main window.
        static void RunAsAdmin(string practice, Action<MainForm> job)
        {
            // Each job uses its own practice name, so the list database ("<practice>List") and the
            // practice database created from the listed scripts do not clash with those of other
            // jobs.
            Create(practice + "List", "PracticeList.sql");
            Create(practice, "Membership.sql", "Practice.sql", "NetSqlAzMan.sql", "Seed.sql");
            string list = DbConnectionExt.BuildConnectionString(Server, practice + "List", "sa", "stand-in");
            // The practice is registered under its name in the list database, together with its
            // own connection string, after both databases exist.
            PracticeDBInfoMgr.AddPractice(list, practice, DbConnectionExt.BuildConnectionString(Server, practice, "sa", "stand-in"));
            // The client reads the list's connection string from a file, so a new temporary file
            // holding it is written and its path set before the main window is made.
            PracticeDBHelper.PracticeDBConnectionPath = Path.GetTempFileName();
            File.WriteAllText(PracticeDBHelper.PracticeDBConnectionPath, list);
            ConfigureMembership(list);

            ClientTests.OnUiThread(() =>
            {
                using (var form = new MainForm())
                {
                    // Program.Initialize wires the kernel for this window; IMessagerWrapper is
                    // rebound after that, so a new recorder replaces the default for this run and
                    // Messager points at it.
                    var kernel = Program.Initialize(form);
                    kernel.Rebind<IMessagerWrapper>().ToConstant(Messager = new ClientTests.RecordingMessager());
                    // Armed before form.Show: the IsAdmin check comes right after Show and one
                    // DoEvents, so the login has to be completed within that span.
                    When<LoginDialog>(dialog =>
                    {
                        // The user name and password boxes are taken by their order among the
                        // dialog's direct TextEdit children; LookUpEdit is excluded because it
                        // derives from TextEdit.
                        var boxes = dialog.Controls.OfType<TextEdit>().Where(c => !(c is LookUpEdit)).ToList();
                        boxes[0].Text = "Admin";
                        boxes[1].Text = "!123abc";
                        dialog.Controls.OfType<SimpleButton>().First(b => b.Text == "OK").PerformClick();
                    });
                    form.Show();
                    Application.DoEvents();
                    // Confirms that the login really happened before the job runs.
                    Assert.True(App.IsAdmin);
                    // The finally stops and clears every timer, even when the job fails, so that
                    // no pending handler from this job fires during a later one.
                    try { job(form); }
                    finally { Timers.ForEach(t => t.Stop()); Timers.Clear(); }
                    form.Close();
                }
            });
        }

        /// <summary>
        /// Sends a message to two users through the To... picker, checks the refusals for a missing
        /// recipient and a missing body, and then moves a received message into a new folder and
        /// back using the caught right-click menus.
        /// </summary>
        [Fact]
        public void Messages_AdminSendsToTwoUsers_TheyReceiveItFromAdminAndItIsInSentItems()
        {
            RunAsAdmin("ModMessages", form =>
            {
                // The recipients are created through Membership after the login, in the practice
                // database that RunAsAdmin set up.
                foreach (var name in new[] { "Nurse", "Doctor" })
                    Membership.CreateUser(name, "pass-" + name, name + "@clinic.example");
                // The menu item opens Messages as an MDI child window; Until waits for it to
                // appear among MdiChildren.
                form.GetItem("Messages").PerformClick();
                var list = Until(() => form.MdiChildren.OfType<MessageListForm>().FirstOrDefault());
                // Sent Items stays open in the window while the message is written.
                var tree = Find<MessageTreeList>(list);
                ClickNode(tree, "Sent Items");
                // New sits on the window's bar manager, not on a button, so it is found by caption
                // among BMMain's items.
                list.BMMain.Items.First(i => i.Caption == "New").PerformClick();
                var dialog = Until(() => Open<NewMessageDialog>());
                // A new message starts with Normal priority; the stored PriorityID is checked
                // against the same value later.
                Assert.Equal("Normal", Find<Control>(dialog, "lkpPriority").Text);
                Find<TextEdit>(dialog, "txtSubject").Text = "Lab results";
                // Without a recipient, or a body, the dialog says so and sends nothing.
                AnswerBox();
                // Subject set but no recipient and no body: the recipient check comes first, so
                // the box speaks of the To, Cc or Bcc box.
                Click(dialog, "Send");
                Assert.Equal("There must be at least one name in the To, Cc or Bcc box.", LastBox);
                // To... lists the users under its User filter and the groups under User Group; Nurse and Doctor go into To by mouse.
                var shown = new List<string>();
                // Armed before the click on To..., whose dialog is modal; the assertions after
                // that click run only once this handler has clicked OK.
                When<SelectRecipientDialog>(select =>
                {
                    var grid = Find<DevExpress.XtraGrid.GridControl>(select);
                    var view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
                    // Reads the Name column of every row currently in the picker's grid and joins
                    // the values with commas.
                    Func<string> names = () => string.Join(",", Enumerable.Range(0, view.RowCount).Select(i => view.GetRowCellValue(i, "Name")));
                    shown.Add(names());
                    // The press goes to the check editor's first inner control at (5, 5), where
                    // the editor itself takes the mouse. User Group swaps the list to groups;
                    // pressing User afterwards swaps it back.
                    Press(Find<CheckEdit>(select, "chkUserGroup").Controls[0], 5, 5);
                    shown.Add(names());
                    Press(Find<CheckEdit>(select, "chkUser").Controls[0], 5, 5);
                    foreach (var name in new[] { "Nurse", "Doctor" })
                    {
                        // Looks up the row whose Name matches and clicks the centre of its first
                        // cell, focusing that row; "T&o ->" then adds the focused user. Adding
                        // Nurse before Doctor is what yields "Nurse; Doctor" in the To box.
                        var cell = grid.GetCellDisplayRectangle(0, Enumerable.Range(0, view.RowCount).First(i => (string)view.GetRowCellValue(i, "Name") == name), false);
                        Press(grid, cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
                        Click(select, "T&o ->");
                    }
                    Click(select, "OK");
                });
                Click(dialog, "To...");
                // The first read is the user list and the second the group list, in the order the
                // grid showed them.
                Assert.Equal(new[] { "Admin,Doctor,Nurse", "Administrators" }, shown);
                Assert.Equal("Nurse; Doctor", Find<TextEdit>(dialog, "txtTo").Text);
                AnswerBox();
                Click(dialog, "Send");
                // With recipients present, the next refusal is the empty body.
                Assert.Equal("The message body can't be empty", LastBox);
                Find<RichTextboxControl>(dialog, "txtMessage").RichEdit.Text = "The results are in.";
                // No AnswerBox is armed for this send, so it is expected to go through; Until then
                // waits for the dialog to hide.
                Click(dialog, "Send");
                Until(() => !dialog.Visible);

                // The sender stored is the logged-in user's ID, App.UserGID.
                Assert.Equal(App.UserGID, Scalar("ModMessages", "SELECT SenderID FROM dbo.Tol_Message WHERE Subject = 'Lab results'"));
                Assert.Equal((int)MessagePriorities.Normal, Scalar("ModMessages", "SELECT PriorityID FROM dbo.Tol_Message"));
                Assert.Equal("The results are in.", Scalar("ModMessages", "SELECT ContentText FROM dbo.Tol_Message"));
                // Admin's sent list must hold exactly this one message; Single fails on zero or on
                // more.
                Assert.Equal("Lab results", MessageDAO.GetSentList(false, null).Single().Subject);
                foreach (var name in new[] { "Nurse", "Doctor" })
                    Assert.Equal("Admin", MessageDAO.GetBoxList(MessageBoxType.Inbox, (Guid)Membership.GetUser(name).ProviderUserKey).Single().From);
                // Sent Items stayed selected in the open window during the send, and its grid now
                // shows the new message without being reopened.
                Assert.Equal("Lab results", Shown(list));

                // One to Admin shows at once in the open Inbox; moved (the row's right-click menu) to a folder made by the
                // tree's menu, it shows there and not in the Inbox; moved back, in the Inbox again.
                ClickNode(tree, "Inbox");
                // The second message is addressed by typing Admin in To directly, with no picker
                // and no priority change.
                list.BMMain.Items.First(i => i.Caption == "New").PerformClick();
                dialog = Until(() => Open<NewMessageDialog>());
                Find<TextEdit>(dialog, "txtTo").Text = "Admin";
                Find<TextEdit>(dialog, "txtSubject").Text = "Call back";
                Find<RichTextboxControl>(dialog, "txtMessage").RichEdit.Text = "Please call Mrs Rivera back.";
                Click(dialog, "Send");
                Until(() => !dialog.Visible);
                // Inbox was selected before sending, and the message to Admin shows there without
                // the window being reopened.
                Assert.Equal("Call back", Shown(list));
                // Filled by the two PopupMenuShowing handlers below. Setting Allow to false keeps
                // the menu from being displayed while it is still built, and Choose then clicks
                // items of that caught menu.
                DevExpress.Utils.Menu.DXPopupMenu menu = null;
                tree.PopupMenuShowing += (s, e) => { menu = e.Menu; e.Allow = false; };
                var grid = Find<DevExpress.XtraGrid.GridControl>(list);
                ((BaseGridView)grid.MainView).PopupMenuShowing += (s, e) => { menu = e.Menu; e.Allow = false; };
                // Armed before the right click on Inbox and the choice of New Folder..., which
                // opens the folder dialog.
                When<NewFolderDialog>(d => { Find<TextEdit>(d).Text = "Labs"; Click(d, "OK"); });
                ClickNode(tree, "Inbox", true);
                Choose(menu, "New Folder...");
                ClickNode(tree, "Inbox");
                // Five pixels into the first cell of the first row; the same point is used in both
                // folders, because in each the message is the only row.
                var row = grid.GetCellDisplayRectangle(0, 0, false).Location + new System.Drawing.Size(5, 5);
                // A right press on the row selects it and makes the grid build its menu into menu.
                Press(grid, row, true);
                Choose(menu, "Move To", "Labs");
                // Shown gives an empty string once the Inbox grid has no message rows left.
                Assert.Equal("", Shown(list));
                ClickNode(tree, "Labs");
                Assert.Equal("Call back", Shown(list));
                // The message's user row now carries a folder ID; it is not null once the message
                // has been moved.
                Assert.NotNull(Scalar("ModMessages", "SELECT um.FolderID FROM dbo.Tol_UserMessage um JOIN dbo.Tol_Message m ON m.ID = um.MessageID WHERE m.Subject = 'Call back'"));
                ClickNode(tree, "Inbox");
                Assert.Equal("", Shown(list));
                ClickNode(tree, "Labs");
                Press(grid, row, true);
                // The item caption is matched exactly as written, "Move Back InBox".
                Choose(menu, "Move Back InBox");
                Assert.Equal("", Shown(list));
                ClickNode(tree, "Inbox");
                Assert.Equal("Call back", Shown(list));
            });
        }

        // The subjects the open Messages window's grid shows.
        static string Shown(MessageListForm list)
        {
            // The grid's MainView is cast to the project's BaseGridView so that rows can be read
            // as objects.
            var view = (BaseGridView)Find<DevExpress.XtraGrid.GridControl>(list).MainView;
            // OfType drops any row object that is not a SimpleMessage, and the subjects are sorted
            // so that grid order does not matter: rows "b" and "a" give "a,b", and no rows give
            // "".
            return string.Join(",", Enumerable.Range(0, view.RowCount).Select(view.GetRow).OfType<SimpleMessage>().Select(m => m.Subject).OrderBy(s => s));
        }

        // A mouse button's down and up messages at the point of the control.
        static void Press(Control control, System.Drawing.Point point, bool right = false)
        {
            // Right clicks use 0x204/0x205 (WM_RBUTTONDOWN/UP), left clicks 0x201/0x202. The down
            // message's wParam is 1 (MK_LBUTTON) or 2 (MK_RBUTTON) and the up message's is 0.
            // lParam packs y into the high word and x into the low word, so the point (10, 3)
            // becomes 3 << 16 | 10 = 196618. Reading Handle creates the window handle if it does
            // not exist yet.
            foreach (int msg in right ? new[] { 0x204, 0x205 } : new[] { 0x201, 0x202 })
                WndProc.Invoke(control, new object[] {
                    Message.Create(control.Handle, msg, (IntPtr)(msg == 0x201 ? 1 : msg == 0x204 ? 2 : 0), (IntPtr)(point.Y << 16 | point.X)) });
        }

        // A click (or right click) on the tree's node with the text.
        static void ClickNode(TreeView tree, string text, bool right = false)
        {
            // Declared as null first so that the lambda can refer to itself; it flattens the tree
            // in pre-order, parents before their children.
            Func<TreeNodeCollection, IEnumerable<TreeNode>> all = null;
            all = nodes => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(all(n.Nodes)));
            // First throws if no node at any depth has that text.
            var node = all(tree.Nodes).First(n => n.Text == text);
            // Presses 3 pixels into the node's label bounds at half its height, so the hit falls
            // on the node's text rather than beside it.
            Press(tree, new System.Drawing.Point(node.Bounds.X + 3, node.Bounds.Y + node.Bounds.Height / 2), right);
        }

        // The item along the captions of the menu a right click had the screen build (caught, not shown) is clicked.
        static void Choose(DevExpress.Utils.Menu.DXMenuItem item, params string[] captions)
        {
            // The caught DXPopupMenu is itself a submenu item; each caption steps one level down,
            // so Choose(menu, "Move To", "Labs") opens the Move To submenu and then clicks Labs.
            foreach (var caption in captions)
                item = ((DevExpress.Utils.Menu.DXSubMenuItem)item).Items.First(i => i.Caption == caption);
            item.PerformClick();
        }

        /// <summary>
        /// Creates a message template with code FU, edits it by reopening it from its row, checks
        /// that Cancel closes an unchanged template without a box, and then sends a message filled
        /// from that code.
        /// </summary>
        [Fact]
        public void Messages_ATemplatesGuideCodeFillsANewMessageWhichSends()
        {
            RunAsAdmin("ModGuides", form =>
            {
                Membership.CreateUser("Nurse", "pass-Nurse", "nurse@clinic.example");
                // Opens the template list as an MDI child; its New is a real button, unlike the
                // messages window's bar item.
                form.GetItem("Message Templates").PerformClick();
                var templates = Until(() => form.MdiChildren.OfType<MessageGuideListForm>().FirstOrDefault());
                Click(templates, "New");
                var guide = Until(() => Open<MessageGuideDetailForm>());
                var header = Find<MessageGuideDetailHeaderBase>(guide);
                header.Code.Text = "FU";
                // txtSubject and lkpPriority are private fields declared on
                // MessageGuideDetailHeaderBase. Reflection on the derived runtime type does not
                // return a base class's private fields, so that base type is passed to Field.
                Field<TextEdit>(header, "txtSubject", typeof(MessageGuideDetailHeaderBase)).Text = "Follow-up visit";
                Find<TextEdit>(header, "txtTO").Text = "Nurse";
                Assert.Equal("Normal", Field<Control>(header, "lkpPriority", typeof(MessageGuideDetailHeaderBase)).Text);
                Find<RichTextboxControl>(guide).RichEdit.Text = "Please book a follow-up visit.";
                Click(guide, "Save");
                Until(() => !guide.Visible);
                // The template stores Normal priority, the default the header showed.
                Assert.Equal((int)MessagePriorities.Normal, Scalar("ModGuides", "SELECT PriorityID FROM dbo.Tol_MessageTemplate"));
                // Reopened by a double-click on its row, its subject and body replaced (the Code box left as the user moves on), saved and stamped;
                // its stored send date, a later one, stays.
                Run("ModGuides", "UPDATE dbo.Tol_MessageTemplate SET SentOn = '2031-05-04'");
                // ModifiedDate is taken before the edit, so the later comparison proves that
                // saving stamps it again.
                var saved = (DateTime)Scalar("ModGuides", "SELECT ModifiedDate FROM dbo.Tol_MessageTemplate");
                // Double-clicks the centre of the first cell of the grid's first row, the only
                // template, and waits for the detail form to show.
                Func<MessageGuideDetailForm> reopen = () =>
                {
                    var rows = Find<DevExpress.XtraGrid.GridControl>(templates);
                    var cell = rows.GetCellDisplayRectangle(0, 0, false);
                    Press(rows, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, twice: true);
                    return Until(() => Open<MessageGuideDetailForm>());
                };
                guide = reopen();
                header = Find<MessageGuideDetailHeaderBase>(guide);
                var subject = Field<TextEdit>(header, "txtSubject", typeof(MessageGuideDetailHeaderBase));
                // The subject box is focused before typing and left by focusing the rich text box,
                // so it is entered and left as a user would before Save.
                subject.Focus();
                subject.Text = "Book your follow-up";
                Find<RichTextboxControl>(guide).Focus();
                Find<RichTextboxControl>(guide).RichEdit.Text = "Please book a follow-up visit. Call us.";
                Click(guide, "Save");
                Until(() => !guide.Visible);
                Assert.Equal("Book your follow-up", Scalar("ModGuides", "SELECT Subject FROM dbo.Tol_MessageTemplate"));
                // A strictly later ModifiedDate proves that the second save stamped the row again.
                Assert.True((DateTime)Scalar("ModGuides", "SELECT ModifiedDate FROM dbo.Tol_MessageTemplate") > saved);
                // The SentOn value written directly in the database survives the save unchanged.
                Assert.Equal(new DateTime(2031, 5, 4), Scalar("ModGuides", "SELECT SentOn FROM dbo.Tol_MessageTemplate"));
                guide = reopen();
                Assert.Equal("Book your follow-up", Field<TextEdit>(Find<MessageGuideDetailHeaderBase>(guide), "txtSubject", typeof(MessageGuideDetailHeaderBase)).Text);
                // Left unchanged, it closes on Cancel without asking.
                LastBox = null;
                // LastBox is cleared and a box armed with No: if Cancel asked anything, LastBox
                // would be set. This AnswerBox stays armed until the job ends if no box comes.
                AnswerBox(DialogResult.No);
                // Focus moves to Cancel first, so the subject box is left before the click, as it
                // would be with a mouse.
                FindText(guide, "Cancel").Focus();
                Click(guide, "Cancel");
                Until(() => !guide.Visible);
                Assert.Null(LastBox);

                form.GetItem("Messages").PerformClick();
                // The messages window is opened and New clicked on its bar manager in one chain.
                Until(() => form.MdiChildren.OfType<MessageListForm>().FirstOrDefault()).BMMain.Items.First(i => i.Caption == "New").PerformClick();
                var dialog = Until(() => Open<NewMessageDialog>());
                // The code typed in Guide (and the box left) fills the message.
                var code = Find<MessageTemplateButtonEdit>(dialog, "beGuide");
                // The code is typed with the Guide box focused, and focus then moves to the
                // subject box; leaving the Guide box is what makes the dialog look the code up.
                code.Focus();
                code.Text = "FU";
                Find<TextEdit>(dialog, "txtSubject").Focus();
                // Waits until the subject the template was saved with has been filled in.
                Until(() => Find<TextEdit>(dialog, "txtSubject").Text == "Book your follow-up");
                Assert.Equal("Nurse", Find<TextEdit>(dialog, "txtTo").Text);
                // Send is clicked without setting a body: the body comes from the template, as the
                // query below confirms.
                Click(dialog, "Send");
                Until(() => !dialog.Visible);
                // The sent message is linked to the FU template through MessageTemplateID and
                // carries the template's edited body.
                Assert.Equal("Please book a follow-up visit. Call us.", Scalar("ModGuides", "SELECT m.ContentText FROM dbo.Tol_Message m JOIN dbo.Tol_MessageTemplate t ON t.ID = m.MessageTemplateID WHERE t.Code = 'FU' AND m.IsSent = 1"));
                Assert.Equal("Book your follow-up", MessageDAO.GetBoxList(MessageBoxType.Inbox, (Guid)Membership.GetUser("Nurse").ProviderUserKey).Single().Subject);
            });
        }

        // A left click at the point of the control (twice: a double-click), as the mouse sends it.
        static void Press(Control c, int x, int y, bool twice = false)
        {
            // Cursor.Position is set to the screen point of the click before the messages are
            // sent.
            Cursor.Position = c.PointToScreen(new System.Drawing.Point(x, y)); // Mono's grid reads it on a double-click
            // A double-click is the sequence down, up, 0x203 (WM_LBUTTONDBLCLK), up. wParam is 0
            // on up messages and 1 on the others, and lParam packs y high and x low, as in the
            // other Press.
            foreach (int msg in twice ? new[] { 0x201, 0x202, 0x203, 0x202 } : new[] { 0x201, 0x202 })
                WndProc.Invoke(c, new object[] {
                    System.Windows.Forms.Message.Create(c.Handle, msg, (IntPtr)(msg == 0x202 ? 0 : 1), (IntPtr)(y << 16 | x)) });
        }

        // Multimedia, on the seeded category: imports each file with the name typed in the import dialog.
        static void Import(MainForm form, params string[] fileAndName)
        {
            // Armed before the Multimedia menu click below; the assertions that follow Import
            // expect the whole exchange to be over once that click returns.
            When<MultimediaListDialog>(list =>
            {
                // Category 1 is picked first, so the imports go under the seeded category that the
                // jobs later read with GetCommonList(1).
                Find<LookUpEdit>(list, "lkpCategory").EditValue = 1;
                // The list dialog's own OpenFileDialog is reached through its private ofdFile
                // field.
                var files = Field<OpenFileDialog>(list, "ofdFile");
                // It opens on an empty folder: Open clicked while Mono's file dialog still makes thumbnails of a folder of images
                // hangs it. Mono opens it on the folder of its last file, before InitialDirectory, so that name is cleared each time.
                files.InitialDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "melrirel-empty")).FullName;
                // The arguments come in pairs of file and name, so i steps by two: (a, "Chest
                // X-ray", b, "Knee X-ray") runs two imports. An odd count would run past the end
                // of the array.
                for (int i = 0; i < fileAndName.Length; i += 2)
                {
                    string file = fileAndName[i], name = fileAndName[i + 1];
                    files.FileName = string.Empty;
                    // The file dialog takes the path typed in its name box; the import dialog the shown name.
                    When<Form>(f => f != list && f.GetType().Name == "DialogForm", f =>
                    {
                        // fileNameComboBox and openSaveButton are private fields declared on
                        // FileDialog, so that base type is passed to Field.
                        Field<ComboBox>(files, "fileNameComboBox", typeof(FileDialog)).Text = file;
                        Field<Button>(files, "openSaveButton", typeof(FileDialog)).PerformClick();
                    });
                    When<ImportOrEditMediaDialog>(d => { Find<TextEdit>(d).Text = name; Click(d, "OK"); });
                    Click(list, "Import");
                }
                // Closing the list ends the modal loop the menu click started.
                Click(list, "Close");
            });
            form.GetItem("Multimedia").PerformClick();
        }

        /// <summary>
        /// Looked up once; invoking the protected WndProc hands a message straight to the control,
        /// bypassing the queue, the window under the real cursor and any keyboard focus.
        /// </summary>
        static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        // Types the text ('\r' is Enter) into the focused control as the message loop hands it on: WM_KEYDOWN, and unless that was taken
        // as a dialog key, WM_CHAR to the same control.
        static void TypeKeys(Control root, string text)
        {
            // Each character is sent on its own and followed by DoEvents, so whatever the control
            // posts in reply is handled before the next key.
            foreach (char ch in text)
            {
                Control focused = root;
                // Follows the chain of children with ContainsFocus from the root down to the
                // deepest one, which is the control that actually has focus.
                for (var inner = focused.Controls.Cast<Control>().FirstOrDefault(c => c.ContainsFocus); inner != null; inner = inner.Controls.Cast<Control>().FirstOrDefault(c => c.ContainsFocus)) focused = inner;
                // The virtual key is Enter for '\r' and otherwise the upper-case character, which
                // is the key code for letters and digits: 'r' is sent as 'R'. No WM_KEYUP is sent.
                var down = Message.Create(focused.Handle, 0x100, (IntPtr)(ch == '\r' ? (int)Keys.Enter : char.ToUpperInvariant(ch)), IntPtr.Zero);
                // PreProcessMessage returns true when the key is taken as a dialog or command key;
                // then neither WM_KEYDOWN nor WM_CHAR goes to the control.
                if (!focused.PreProcessMessage(ref down))
                {
                    WndProc.Invoke(focused, new object[] { down });
                    // 0x102 (WM_CHAR) carries the character itself, unchanged in case, after the
                    // 0x100 key-down.
                    WndProc.Invoke(focused, new object[] { Message.Create(focused.Handle, 0x102, (IntPtr)ch, IntPtr.Zero) });
                }
                Application.DoEvents();
            }
        }

        // A private field of a screen, as the user sees it on that screen.
        static T Field<T>(object owner, string name, Type type = null) =>
            (T)(type ?? owner.GetType()).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary>
        /// Like When, but the form also has to pass match, for when the type alone is too broad,
        /// such as plain Form. match runs on every visible form of the type at each tick.
        /// </summary>
        static void When<T>(Func<T, bool> match, Action<T> act) where T : Form
        {
            var timer = Timer();
            timer.Tick += (s, e) =>
            {
                var found = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && match(f));
                if (found == null) return;
                timer.Stop();
                act(found);
            };
            timer.Start();
        }

        /// <summary>
        /// Imports two images under local storage, switches storage to the database (which moves
        /// the stored files), imports two more, then views one, renames one and deletes one.
        /// </summary>
        [Fact]
        public void Multimedia_ImportsUnderLocalAndDatabaseStorage_ViewsRenamesAndDeletes()
        {
            RunAsAdmin("ModMedia", form =>
            {
                // The four PNGs are 11 to 14 pixels wide, so their bytes differ and the byte
                // comparison after View can tell which file came back.
                var images = Enumerable.Range(1, 4).Select(i =>
                {
                    string path = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "melrirel-scans")).FullName, "scan" + i + ".png");
                    using (var bitmap = new System.Drawing.Bitmap(10 + i, 10)) bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
                    return path;
                }).ToList();
                Import(form, images[0], "Chest X-ray", images[1], "Knee X-ray");
                Assert.Equal(2, Scalar("ModMedia", "SELECT COUNT(*) FROM dbo.Com_Multimedia WHERE ShowName IN ('Chest X-ray', 'Knee X-ray')"));
                // Local storage keeps each file under the local directory by its NameInDisk; each
                // must exist before the move.
                var stored = MultimediaDAO.GetCommonList(1).Select(m => Path.Combine(MultimediaCredential.GetLocalComputerDirectory(), m.NameInDisk)).ToList();
                Assert.All(stored, file => Assert.True(File.Exists(file)));

                // Settings > Multimedia Storage: the database (one storage choice at a time); the stored files move into it.
                When<MultimediaStorageSettingDialog>(d =>
                {
                    // Shared Server first: the folder box shows only its designer's two buttons; Browse takes the folder picked in
                    // the folder dialog's tree (under Personal, which Mono's tree opens), Clear empties the box.
                    Find<CheckEdit>(d, "rdSharedServer").Checked = true;
                    // The server folder editor is checked first for its button panel of exactly
                    // two buttons; per the comment above, the first browses and the second clears.
                    var folder = Find<FolderBrowseButtonEdit>(d, "beServerFolder");
                    var buttons = Find<FlowLayoutPanel>(folder).Controls.OfType<Button>().ToList();
                    Assert.Equal(2, buttons.Count);
                    string share = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "melrirel-share")).FullName;
                    // The folder browser is recognised as any form that contains a TreeView; its
                    // SelectedPath is set by reflection on the tree's own type before OK.
                    When<Form>(f => Find<TreeView>(f) != null, browse =>
                    {
                        var tree = Find<TreeView>(browse);
                        tree.GetType().GetProperty("SelectedPath").SetValue(tree, share);
                        Click(browse, "OK");
                    });
                    buttons[0].PerformClick();
                    Assert.Equal(share, folder.EditValue);
                    buttons[1].PerformClick();
                    Assert.Null(folder.EditValue);
                    // The folder only served the Browse check and is removed before the database
                    // choice.
                    Directory.Delete(share);
                    Find<CheckEdit>(d, "rdDatabase").Checked = true;
                    // Checking Database unchecks Local: only one storage choice is set at a time.
                    Assert.False(Find<CheckEdit>(d, "rdLocal").Checked);
                    // The box raised by OK, on moving the stored files, is answered Yes.
                    AnswerBox(DialogResult.Yes);
                    Click(d, "OK");
                });
                form.GetItem("Multimedia Storage").PerformClick();
                Assert.Equal("2", Scalar("ModMedia", "SELECT Value FROM dbo.Con_Setting WHERE [Key] = 'MULTIMEDIA_STORAGE_TYPE'"));
                // After the move the files that had been stored locally are gone.
                Assert.All(stored, file => Assert.False(File.Exists(file)));
                Import(form, images[2], "Hand X-ray", images[3], "Foot X-ray");
                // Four content rows: the two files moved into the database and the two imported
                // after the switch.
                Assert.Equal(4, Scalar("ModMedia", "SELECT COUNT(*) FROM dbo.Com_MultimediaContent c JOIN dbo.Com_Multimedia m ON m.ID = c.MultimediaID WHERE c.Content IS NOT NULL"));

                // View the first, rename the second, delete the fourth.
                Messager.Confirm = DialogResult.Yes;
                // Delete is clicked below without AnswerBox armed; Confirm on this run's recording
                // messager was set to Yes just before.
                When<MultimediaListDialog>(list =>
                {
                    Find<LookUpEdit>(list, "lkpCategory").EditValue = 1;
                    var view = Field<BaseGridView>(list, "grvMain");
                    // Focuses the first row handle whose ShowName matches; First throws if none
                    // does.
                    Action<string> focus = name => view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).First(h => ((EntityMedia)view.GetRow(h)).ShowName == name);
                    focus("Chest X-ray");
                    AnswerBox();
                    Click(list, "View");
                    // The viewed file is looked up in the temporary multimedia directory under the
                    // focused row's NameInDisk.
                    string viewed = Path.Combine(L.Get<ILocalMultimediaOption>().GetTempMultimediaDir(), ((EntityMedia)view.GetFocusedRow()).NameInDisk);
                    // Byte equality with the first source image shows that the file stored in the
                    // database comes back unchanged.
                    Assert.Equal(File.ReadAllBytes(images[0]), File.ReadAllBytes(viewed));
                    focus("Knee X-ray");
                    When<ImportOrEditMediaDialog>(d => { Find<TextEdit>(d).Text = "Left knee X-ray"; Click(d, "OK"); });
                    Click(list, "Edit");
                    focus("Foot X-ray");
                    Click(list, "Delete");
                    Click(list, "Close");
                });
                form.GetItem("Multimedia").PerformClick();
                // Ordered by ID, the remaining rows are the first, the renamed second and the
                // third: the rename keeps the row and its place, and the fourth is gone.
                Assert.Equal("Chest X-ray,Left knee X-ray,Hand X-ray", string.Join(",", MultimediaDAO.GetCommonList(1).OrderBy(m => m.ID).Select(m => m.ShowName)));
            });
        }

        // Opened for one patient (the type and entity ID), the list shows that patient's media of the picked category only.
        [Fact]
        public void Multimedia_OpenedForAPatient_ListsThatPatientsMediaOfTheCategory()
        {
            RunAsAdmin("ModMediaPatient", form =>
            {
                // Three rows in category 1: one with no entity, and two with the same TypeID for
                // entities 7 and 8.
                Run("ModMediaPatient", "INSERT INTO dbo.Com_Multimedia (TypeID, CategoryID, EntityID, ShowName, NameInDisk, IsNeedSignoff, CreatedDate) VALUES " +
                    "(1, 1, NULL, 'Clinic leaflet', 'a.png', 0, GETDATE()), (101, 1, 7, 'Ann X-ray', 'b.png', 0, GETDATE()), (101, 1, 8, 'Bob X-ray', 'c.png', 0, GETDATE())");
                string shown = null;
                When<MultimediaListDialog>(list =>
                {
                    // The handler picks category 1, reads the names shown and closes the dialog.
                    Find<LookUpEdit>(list, "lkpCategory").EditValue = 1;
                    var view = Field<BaseGridView>(list, "grvMain");
                    shown = string.Join(",", Enumerable.Range(0, view.RowCount).Select(h => ((EntityMedia)view.GetRow(h)).ShowName));
                    Click(list, "Close");
                });
                // Built directly for type Patient and entity 7 and shown modally over the main
                // window; the handler above runs inside that modal loop.
                using (var dialog = new MultimediaListDialog(MelriRel.DataAccess.Enums.BelneTorMultimediaType.Patient, 7)) dialog.ShowDialog(form);
                // Only the row for entity 7 is listed: the row without an entity and the row for
                // entity 8 are left out.
                Assert.Equal("Ann X-ray", shown);
            });
        }

        // A practice without the multimedia storage setting rows keeps its files on this computer; Settings > Multimedia Storage,
        // OK on Local Computer saves the rows and leaves the imported file where it is.
        [Fact]
        public void MultimediaStorage_WithoutTheSettingRows_OkSavesLocalAndKeepsTheFiles()
        {
            RunAsAdmin("ModMediaRows", form =>
            {
                // Removes every setting whose key starts with MULTIMEDIA_STORAGE before anything
                // is imported.
                Run("ModMediaRows", "DELETE FROM dbo.Con_Setting WHERE [Key] LIKE 'MULTIMEDIA_STORAGE%'");
                string image = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "melrirel-scans")).FullName, "rows.png");
                using (var bitmap = new System.Drawing.Bitmap(12, 12)) bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Png);
                Import(form, image, "Wrist X-ray");
                string stored = Path.Combine(MultimediaCredential.GetLocalComputerDirectory(), MultimediaDAO.GetCommonList(1).Single().NameInDisk);
                When<MultimediaStorageSettingDialog>(d =>
                {
                    Find<CheckEdit>(d, "rdLocal").Checked = true;
                    // Each box (the move warning, an error) is answered Yes.
                    var boxes = Timer();
                    boxes.Tick += (s, e) => { var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm"); if (box != null) box.DialogResult = DialogResult.Yes; };
                    boxes.Start();
                    Click(d, "OK");
                    // If OK left the dialog open it is closed, so the menu's modal loop ends and
                    // the assertions below report the failure.
                    if (d.Visible) d.Close();
                });
                form.GetItem("Multimedia Storage").PerformClick();
                // OK on Local Computer wrote the storage type row back, with the value this job
                // expects.
                Assert.Equal("3", Scalar("ModMediaRows", "SELECT Value FROM dbo.Con_Setting WHERE [Key] = 'MULTIMEDIA_STORAGE_TYPE'"));
                // The file imported while the rows were missing is still at its local path.
                Assert.True(File.Exists(stored));
            });
        }

        /// <summary>
        /// Starts the two-step workflow for the second patient through the select, find and
        /// instance dialogs, checks that the start is refused until every step has a user, and then
        /// completes the second step's task.
        /// </summary>
        [Fact]
        public void Workflows_StartTheChosenWorkflowForThePickedPatient()
        {
            RunAsAdmin("ModFlows", form =>
            {
                // Two patients, workflows of two steps and of one (no screen defines workflows) and a second user, Nurse.
                Membership.CreateUser("Nurse", "pass-Nurse", "nurse@clinic.example");
                // WorkflowID 1 and 2 in the step rows assume the two workflows receive those IDs,
                // and the patient insert makes a patient of every Com_PersOrg row.
                Run("ModFlows", "INSERT INTO dbo.Com_PersOrg (TypeID, IsPerson, Inactive, Name, Code, CreatedDate, ModifiedDate) VALUES (1, 1, 0, 'Rivera, Ana', 'P1', GETDATE(), GETDATE()), (1, 1, 0, 'Stone, Ben', 'P2', GETDATE(), GETDATE()) " +
                    "INSERT INTO dbo.Dic_Patient (PersOrgID, IsArchived, IsNoFamilyMember, ImmunizationReporting, CreatedDate, ModifiedDate, IsDeleted, IsWrongChart) SELECT ID, 0, 0, 0, GETDATE(), GETDATE(), 0, 0 FROM dbo.Com_PersOrg " +
                    "INSERT INTO dbo.Tol_Workflow (CreatedDate, ModifiedDate, Code, Name, Inactive) VALUES (GETDATE(), GETDATE(), 'INTAKE', 'New patient intake', 0), (GETDATE(), GETDATE(), 'FOLLOW', 'Follow-up care', 0) " +
                    "INSERT INTO dbo.Tol_WorkflowTask (WorkflowID, TaskID, Sequence, DueInDays, Description) VALUES (1, 1, 1, 2, 'Verify insurance'), (1, 2, 2, 7, 'Schedule first visit'), (2, 1, 1, 14, 'Call about results')");
                // The dialogs nest: each handler arms the next before the click that opens it, so
                // select opens find, and find opens the instance dialog.
                When<SelectWorkflowDialog>(select =>
                {
                    // EditValue 1 picks the workflow with ID 1, the two-step one.
                    Find<LookUpEdit>(select).EditValue = 1;
                    When<FindDialog>(find =>
                    {
                        var patients = Field<BaseGridView>(Find<FindControl>(find), "grvMain");
                        // Focuses the second patient's row by its Name in the find grid.
                        patients.FocusedRowHandle = Enumerable.Range(0, patients.RowCount).First(h => ((IDNameCode)patients.GetRow(h)).Name == "Stone, Ben");
                        When<WorkflowInstanceDialog>(dialog =>
                        {
                            // The instance dialog lists the chosen workflow's two steps in their
                            // sequence order.
                            Assert.Equal(new[] { "Verify insurance", "Schedule first visit" }, Enumerable.Range(0, 2).Select(h => Field<BaseGridView>(dialog, "grvTask").GetRowCellDisplayText(h, Field<GridColumn>(dialog, "colTaskName"))));
                            // Every step needs someone: the dialog says so and starts nothing.
                            AnswerBox();
                            // In WinForms "&&" shows a single ampersand, so this is the caption as
                            // written in the designer.
                            Click(dialog, "Save && Start");
                            Assert.Equal("At least one task does not assign to a user group or a user", LastBox);
                            // Each step's user picked in its Assigned To User cell (one click) from the cell editor's list, the second
                            // step first: with the first left without a user, it is refused again.
                            var grid = Find<DevExpress.XtraGrid.GridControl>(dialog);
                            var start = FindText(dialog, "Save && Start");
                            foreach (var pick in new[] { new { Row = 1, User = "Nurse" }, new { Row = 0, User = "Admin" } })
                            {
                                // The Assigned To User column is located by its VisibleIndex, and
                                // one click on the cell's centre opens its editor.
                                var cell = grid.GetCellDisplayRectangle(Field<GridColumn>(dialog, "colAssignedToUser").VisibleIndex, pick.Row, false);
                                ClickAt(grid, Center(cell));
                                // The open editor is a LookUpEdit inside the grid, whose inner
                                // ComboBox holds the users; the index is looked up by each item's
                                // ToString.
                                var list = Find<ComboBox>(Find<LookUpEdit>(grid));
                                list.SelectedIndex = list.Items.Cast<object>().Select(u => u.ToString()).ToList().IndexOf(pick.User);
                                // Started, the dialog closes and asks whether to save its changes.
                                LastBox = null;
                                // One AnswerBox serves both passes: on the first it catches the
                                // refusal, since the first row has no user yet; on the second the
                                // dialog starts, closes, asks about saving, and is answered Yes.
                                AnswerBox(DialogResult.Yes);
                                // Focusing the button first makes the grid's open editor lose
                                // focus before the click.
                                start.Focus();
                                ((IButtonControl)start).PerformClick();
                                if (pick.Row == 1) Assert.Equal("At least one task does not assign to a user group or a user", LastBox);
                            }
                        });
                        Click(find, "OK");
                    });
                    Click(select, "OK");
                });
                // The menu click starts the whole chain of dialogs above; it returns once the
                // select dialog has closed.
                form.GetItem("Workflows").PerformClick();

                int patient = (int)Scalar("ModFlows", "SELECT p.ID FROM dbo.Dic_Patient p JOIN dbo.Com_PersOrg o ON o.ID = p.PersOrgID WHERE o.Name = 'Stone, Ben'");
                // Exactly one instance of the chosen workflow, with status 2, is linked to the
                // picked patient.
                Assert.Equal(1, Scalar("ModFlows", "SELECT COUNT(*) FROM dbo.Tol_WorkflowInstance WHERE WorkFlowName = 'New patient intake' AND StatusID = 2 AND RelatedEntityID = " + patient));
                // Tasks are read one row per query through OFFSET and FETCH in ID order, pairing
                // each step's description with its assigned user.
                Assert.Equal("Verify insurance:Admin,Schedule first visit:Nurse", string.Join(",", Enumerable.Range(0, 2).Select(i => Scalar("ModFlows",
                    "SELECT t.Description + ':' + a.UserName FROM dbo.Tol_Task t JOIN dbo.Tol_TaskUser u ON u.TaskID = t.ID JOIN dbo.aspnet_Users a ON a.UserId = u.UserID " +
                    "WHERE t.EntityID = " + patient + " ORDER BY t.ID OFFSET " + i + " ROWS FETCH NEXT 1 ROWS ONLY"))));
                // A step's task subject is its description followed by " - Patient: " and the
                // patient's name.
                Assert.Equal("Schedule first visit - Patient: Stone, Ben", Scalar("ModFlows", "SELECT Subject FROM dbo.Tol_Task WHERE Description = 'Schedule first visit'"));
                // The second step's task marked Completed while the first is still open: its step is saved as completed too.
                using (var detail = new TaskDetailForm((int)Scalar("ModFlows", "SELECT ID FROM dbo.Tol_Task WHERE Description = 'Schedule first visit'")))
                {
                    // The detail form is shown without being modal, so DoEvents lets it load
                    // before its status is changed and Apply clicked.
                    detail.Show();
                    Application.DoEvents();
                    Find<LookUpEdit>(detail, "lkpStatus").EditValue = 3;
                    Find<SimpleButton>(detail, "btnApply").PerformClick();
                }
                // Steps are read in OrderNo order; ISNULL turns a missing status into an empty
                // string, so the first step stays at 1 while the second becomes 3.
                Assert.Equal("Verify insurance:1,Schedule first visit:3", string.Join(",", Enumerable.Range(0, 2).Select(i => Scalar("ModFlows",
                    "SELECT Description + ':' + ISNULL(CAST(StatusID AS varchar(5)), '') FROM dbo.Tol_WorkflowInstanceTask ORDER BY OrderNo OFFSET " + i + " ROWS FETCH NEXT 1 ROWS ONLY"))));
            });
        }

        // A click at the point of the control, as the mouse gives it (WM_MOUSEMOVE, WM_LBUTTONDOWN, WM_LBUTTONUP).
        static void ClickAt(Control c, System.Drawing.Point p)
        {
            // 0x200 (WM_MOUSEMOVE) comes first so a control that tracks the pointer knows where it
            // is before the left press and release; DoEvents then runs whatever they posted.
            WndProc.Invoke(c, new object[] { Message.Create(c.Handle, 0x200, IntPtr.Zero, (IntPtr)(p.Y << 16 | p.X)) });
            Press(c, p);
            Application.DoEvents();
        }

        /// <summary>
        /// Uses integer halves: the rectangle (10, 20, 31, 17) gives the point (25, 28).
        /// </summary>
        static System.Drawing.Point Center(System.Drawing.Rectangle r) => new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2);

        /// <summary>
        /// Edits the room and reason grids with their navigator buttons, checks that an unnamed row
        /// keeps focus and that a row used by an appointment cannot be removed, and reads a status
        /// colour.
        /// </summary>
        [Fact]
        public void ScheduleSettings_RowsRemovedByTheGridsNavigatorAreGoneOnceSaved()
        {
            RunAsAdmin("ModRooms", form =>
            {
                // On each dialog's grid: rows appended by the navigator's +, a row picked by a click on its cell and removed by
                // the navigator's -, then OK. Rooms are saved first, so the dialog's handler checks their use; reasons are not.
                Func<Form, string, string[]> edit = (dialog, remove) =>
                {
                    // The grid and the Append and Remove buttons are found by control name, the
                    // last two as plain Buttons.
                    var grid = Find<DevExpress.XtraGrid.GridControl>(dialog, "grdMain");
                    var view = (DevExpress.XtraGrid.Views.Base.ColumnView)grid.MainView;
                    Func<string[]> names = () => Enumerable.Range(0, view.RowCount).Select(h => (string)view.GetRowCellValue(h, "Name")).ToArray();
                    // On the first visit, remove is null: three rows are appended and named, the
                    // unnamed-row checks run, and Beta is then removed.
                    if (remove == null)
                    {
                        foreach (var name in new[] { "Alpha", "Beta", "Gamma" })
                        {
                            ClickAt(Find<Button>(dialog, "Append"), new System.Drawing.Point(5, 5));
                            // Append focuses the new row, so the name goes into that row's Name
                            // cell.
                            view.SetFocusedRowCellValue("Name", name);
                        }
                        // A row added by + and left without a name is refused, its cell saying why: a click on another row leaves the
                        // focus on it, and so do + again and OK; - drops it.
                        foreach (bool ok in new[] { false, true })
                        {
                            ClickAt(Find<Button>(dialog, "Append"), new System.Drawing.Point(5, 5));
                            // On the second pass, + is clicked again and OK is clicked, and both
                            // must leave the unnamed row focused; on the first pass a click on
                            // Alpha's row must.
                            if (ok) { ClickAt(Find<Button>(dialog, "Append"), new System.Drawing.Point(5, 5)); ClickAt(FindText(dialog, "OK"), new System.Drawing.Point(5, 5)); }
                            else ClickAt(grid, Center(grid.GetCellDisplayRectangle(0, Array.IndexOf(names(), "Alpha"), false)));
                            Assert.True(dialog.Visible && view.GetFocusedRowCellValue("Name") == null);
                            // The focused unnamed row's first cell carries a non-empty error text.
                            Assert.NotEmpty(grid.Rows[view.FocusedRowHandle].Cells[0].ErrorText);
                            // Remove drops the unnamed row, so each pass starts again from the
                            // three named rows.
                            ClickAt(Find<Button>(dialog, "Remove"), new System.Drawing.Point(5, 5));
                        }
                    }
                    // Clicks 5 pixels into the first cell of the row to remove, which is Beta when
                    // remove is null.
                    var cell = grid.GetCellDisplayRectangle(0, Array.IndexOf(names(), remove ?? "Beta"), false);
                    ClickAt(grid, new System.Drawing.Point(cell.X + 5, cell.Y + 5));
                    ClickAt(Find<Button>(dialog, "Remove"), new System.Drawing.Point(5, 5));
                    // The names are read after Remove and before OK, so a refused removal shows up
                    // in the returned list.
                    var left = names();
                    Click(dialog, "OK");
                    return left;
                };
                string[] shown = null;
                When<ScheduleRoomDialog>(d => shown = edit(d, null));
                form.GetItem("Schedule Rooms").PerformClick();
                // Alpha and Gamma remain, compared sorted because grid order is not fixed.
                Assert.Equal(new[] { "Alpha", "Gamma" }, shown.OrderBy(n => n));
                // A room an appointment uses isn't removed: the dialog's handler refuses it and the grid says so.
                Run("ModRooms", "INSERT INTO dbo.Tol_Schedule (Subject, StartTime, EndTime, AllDay, Type, CustomFieldTypeID, IsFromLyte, CustomFieldRoomID) " +
                    "SELECT 'Visit', GETDATE(), GETDATE(), 0, 0, 1, 0, ID FROM dbo.Tol_ScheduleRoom WHERE Name = 'Gamma'");
                // For a room an appointment uses, the refusal box comes on Remove, before OK, and
                // this AnswerBox catches it.
                AnswerBox();
                When<ScheduleRoomDialog>(d => shown = edit(d, "Gamma"));
                form.GetItem("Schedule Rooms").PerformClick();
                Assert.Equal("The record can't be deleted.", LastBox);
                // The refused row is still in the grid after Remove.
                Assert.Equal(new[] { "Alpha", "Gamma" }, shown.OrderBy(n => n));
                When<ScheduleRoomDialog>(d => shown = edit(d, "Alpha"));
                form.GetItem("Schedule Rooms").PerformClick();
                Assert.Equal(new[] { "Gamma" }, shown);
                // Only Gamma is left in the table once Alpha's removal is saved.
                Assert.Equal("Gamma", Scalar("ModRooms", "SELECT STRING_AGG(Name, ',') FROM dbo.Tol_ScheduleRoom"));
                When<ScheduleReasonDialog>(d => shown = edit(d, null));
                form.GetItem("Schedule Reasons").PerformClick();
                // Reasons go through the same edit, and afterwards the table holds Alpha and
                // Gamma.
                Assert.Equal("Alpha,Gamma", Scalar("ModRooms", "SELECT STRING_AGG(Name, ',') WITHIN GROUP (ORDER BY Name) FROM dbo.Tol_ScheduleReason"));
                // A saved reason an appointment uses isn't removed either.
                Run("ModRooms", "INSERT INTO dbo.Tol_Schedule (Subject, StartTime, EndTime, AllDay, Type, CustomFieldTypeID, IsFromLyte, CustomFieldReasonID) " +
                    "SELECT 'Visit', GETDATE(), GETDATE(), 0, 0, 1, 0, ID FROM dbo.Tol_ScheduleReason WHERE Name = 'Gamma'");
                // LastBox is cleared first, so the assertion below shows that this removal
                // produced its own box.
                LastBox = null;
                AnswerBox();
                When<ScheduleReasonDialog>(d => shown = edit(d, "Gamma"));
                form.GetItem("Schedule Reasons").PerformClick();
                Assert.Equal("The record can't be deleted.", LastBox);
                Assert.Equal(new[] { "Alpha", "Gamma" }, shown.OrderBy(n => n));
                Assert.Equal("Alpha,Gamma", Scalar("ModRooms", "SELECT STRING_AGG(Name, ',') WITHIN GROUP (ORDER BY Name) FROM dbo.Tol_ScheduleReason"));
                // The status dialog shows a status's stored colour in its Color column.
                Run("ModRooms", "INSERT INTO dbo.Tol_ScheduleStatus (CreatedDate, ModifiedDate, Name, Color, Inactive, IsShowRooms) VALUES (GETDATE(), GETDATE(), 'Arrived', '#FF8000', 0, 0)");
                object colour = null;
                When<ScheduleStatusDialog>(d =>
                {
                    // Reads the Color column's unbound value from the first row, the status
                    // inserted just above, and leaves with Cancel.
                    colour = ((DevExpress.XtraGrid.Views.Base.ColumnView)Find<DevExpress.XtraGrid.GridControl>(d, "grdMain").MainView).GetRowCellValue(0, "UnboundColor");
                    Click(d, "Cancel");
                });
                form.GetItem("Schedule Statuses").PerformClick();
                // The grid holds a Color equal to the one that ColorTranslator.FromHtml makes from
                // the stored text.
                Assert.Equal(System.Drawing.ColorTranslator.FromHtml("#FF8000"), colour);
            });
        }

        /// <summary>
        /// Defines three patient fields in the custom field designer by clicking cells and typing,
        /// checks that the unnamed third is refused, previews the runtime tab, and reads the saved
        /// fields and choices back.
        /// </summary>
        [Fact]
        public void CustomFields_TwoFieldsDefinedForPatientsShowOnTheirRuntimeTab()
        {
            RunAsAdmin("ModFields", form =>
            {
                When<CustomFieldDialog>(dialog =>
                {
                    var view = dialog.Designer.MainGridView;
                    var grid = dialog.Designer.MainGrid;
                    // grdListData is the designer's private grid of choices, shown in the List
                    // cell's popup.
                    var choices = Field<BaseGrid>(dialog.Designer, "grdListData");
                    // Opens the cell's editor by a click on the cell (the new-item row is the grid's last).
                    Func<string, int, BaseEdit> cell = (caption, row) =>
                    {
                        // Remembers the active editor and waits until the click makes a different
                        // one active, returning the newly opened editor of that cell.
                        var was = view.ActiveEditor;
                        // The column is found by its header text after casting the grid's columns
                        // to DataGridViewColumn.
                        ClickAt(grid, Center(grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == caption).Index, row, false)));
                        return Until(() => view.ActiveEditor != was ? view.ActiveEditor : null);
                    };
                    // Clicks the first Button found inside the editor at (5, 5), its drop button.
                    Action<BaseEdit> drop = edit => ClickAt(Find<Button>(edit), new System.Drawing.Point(5, 5));
                    int row = 0;
                    // Each entry is type, name and choices split on ':': "Text::" gives "Text", ""
                    // and "", so that field gets neither a name nor choices.
                    foreach (var field in new[] { "MultiSelectionComboBoxProp:Allergies:Peanuts,Penicillin", "ComboBox:Visit reason:Follow-up,Check-up", "Text::" })
                    {
                        var parts = field.Split(':');
                        // The type: the Data Type cell's drop button shows the type menu, Commons opens its sub menu, the type is clicked.
                        drop(cell("Data Type", row));
                        // The type menu's ContextMenuStrip sits in private fields: _pmDataType on
                        // the designer, and _menu declared on PopupMenu.
                        var menu = Field<ContextMenuStrip>(Field<DataTypeMenuBase>(dialog.Designer, "_pmDataType"), "_menu", typeof(PopupMenu));
                        var commons = menu.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "Commons");
                        // Clicking Commons opens its drop-down, and the type is then clicked by
                        // the centre of its item's bounds.
                        ClickAt(menu, Center(commons.Bounds));
                        ClickAt(commons.DropDown, Center(commons.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == parts[0]).Bounds));
                        Assert.Equal(parts[0], view.ActiveEditor.EditValue);
                        // The name is typed into the Name cell's editor and committed with Enter.
                        if (parts[1].Length > 0) { cell("Name", row); TypeKeys(dialog, parts[1] + "\r"); }
                        if (parts[2].Length > 0)
                        {
                            // The choices: typed into the List cell's popup grid, one on its new-item row each, the last left by a click below;
                            // the drop button closes it.
                            var list = cell("List", row);
                            // The first click on the drop button opens the popup, and the second,
                            // after the choices, closes it.
                            drop(list);
                            foreach (var choice in parts[2].Split(','))
                            {
                                // Clicks the first cell of the new-item row, the grid's last, and
                                // sets the editor that opens to the choice.
                                ClickAt(choices, Center(choices.GetCellDisplayRectangle(0, choices.RowCount - 1, false)));
                                Until(() => ((DevExpress.XtraGrid.Views.Base.ColumnView)choices.MainView).ActiveEditor).EditValue = choice;
                            }
                            // A click near the bottom left of the popup grid, below its rows,
                            // leaves the last typed choice.
                            ClickAt(choices, new System.Drawing.Point(20, choices.Height - 40));
                            drop(list);
                            // The List cell then holds the choices joined with commas, as given in
                            // the entry.
                            Assert.Equal(parts[2], list.EditValue);
                        }
                        row++;
                    }
                    // The third field has no name: OK says so and keeps the dialog; named, it is kept.
                    AnswerBox();
                    Click(dialog, "OK");
                    // StartsWith, because the box may have more text after this sentence.
                    Assert.StartsWith("Name is required.", LastBox);
                    // The refused OK saved nothing.
                    Assert.Equal(0, Scalar("ModFields", "SELECT COUNT(*) FROM dbo.Con_CustomTabField"));
                    cell("Name", 2);
                    TypeKeys(dialog, "Referral\r");
                    // A click below the rows leaves the name cell so the typed name is committed
                    // before Preview and OK.
                    ClickAt(grid, new System.Drawing.Point(20, grid.Height - 40));
                    When<PreviewLayoutDialog>(preview =>
                    {
                        var page = Find<CustomFieldTabPage>(preview);
                        Assert.Equal("Patient Fields", page.Text);
                        var columns = Find<DevExpress.XtraGrid.GridControl>(page).MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                        // The preview tab's grid shows the three fields, in the order defined, as
                        // its visible columns.
                        Assert.Equal(new[] { "Allergies", "Visit reason", "Referral" }, columns.Columns.Cast<GridColumn>().Where(c => c.Visible).Select(c => c.Caption).ToArray());
                        var combo = (DevExpress.XtraEditors.Repository.RepositoryItemComboBox)columns.Columns.Cast<GridColumn>().First(c => c.Caption == "Visit reason").ColumnEdit;
                        // The combo box field's editor lists its two choices in the order typed.
                        Assert.Equal(new[] { "Follow-up", "Check-up" }, combo.Items.Cast<object>().Select(Convert.ToString).ToArray());
                        preview.Close();
                    });
                    Click(dialog, "Preview");
                    Click(dialog, "OK");
                });
                form.GetItem("Custom Fields").PerformClick();
                // Reopened, the fields are listed with their types.
                string[] types = null;
                // Reopened, the dialog shows each field's type as display text; it is closed with
                // Cancel.
                When<CustomFieldDialog>(dialog => { var v = dialog.Designer.MainGridView; types = Enumerable.Range(0, v.RowCount).Select(h => v.GetRowCellDisplayText(h, "DataType")).ToArray(); Click(dialog, "Cancel"); });
                form.GetItem("Custom Fields").PerformClick();
                Assert.Equal(new[] { "Multi Selection Combo Box", "Combo Box", "Text" }, types);
                // Fields 1 to 3 are read by ID, which assumes they get IDs in the order they were
                // made.
                Assert.Equal("Allergies:10;Visit reason:9;Referral:1", string.Join(";", Enumerable.Range(1, 3).Select(id => Scalar("ModFields", "SELECT f.Name + ':' + CAST(f.DataTypeID AS varchar(5)) " +
                    "FROM dbo.Con_CustomTabField f JOIN dbo.Con_CustomTab t ON t.ID = f.TabID WHERE t.Name = 'Patient Fields' AND t.EntityTypeID = 1 AND f.ID = " + id))));
                // Choice rows 1 to 4 are read by ID the same way: the multi-selection field's two
                // choices first, then the combo box's two.
                Assert.Equal("Allergies:Peanuts;Allergies:Penicillin;Visit reason:Follow-up;Visit reason:Check-up", string.Join(";", Enumerable.Range(1, 4).Select(id => Scalar("ModFields",
                    "SELECT f.Name + ':' + d.Name FROM dbo.Con_CustomFieldListData d JOIN dbo.Con_CustomTabField f ON f.ID = d.FieldID WHERE d.ID = " + id))));
            });
        }

        // File, then Email to an SMTP server of the test, then Database on a logging database made by the stand-in's Logging.sql: each
        // saved in Log.config, and an error that the client handles reaches the chosen target only.
        [Fact]
        public void LoggingSettings_SaveFileEmailAndDatabaseSettingsInTheClientsLogConfig_HandledErrorsReachTheChosenTarget()
        {
            // The Log.config the client ships beside it (the working folder here, as in the client's own output).
            string shipped = File.ReadAllText(LoggingSettingHelper.LogConfigFileName);
            // The logging database is created before the client starts, so the Database target has
            // somewhere to write.
            Create("ModLoggingLog", "Logging.sql");
            // An SMTP server on a free local port: it answers each command with 250 and keeps the mails' data.
            var smtp = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port, which is read back and typed into the
            // dialog.
            smtp.Start();
            string port = ((System.Net.IPEndPoint)smtp.LocalEndpoint).Port.ToString(), mails = "";
            // Accepts one connection after another on a background task, answering 220 on connect,
            // 250 after each command line, 354 after DATA and 221 on QUIT. The data lines up to a
            // lone "." are appended to mails, which Until reads from the UI thread.
            System.Threading.Tasks.Task.Run(() => { while (true) using (var c = smtp.AcceptTcpClient()) {
                var r = new StreamReader(c.GetStream()); var w = new StreamWriter(c.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                w.WriteLine("220 ready");
                // The for loop's increment writes the 250, so EHLO, MAIL FROM, RCPT TO and the end
                // of DATA each get one; QUIT or a closed stream ends the loop.
                for (string l; (l = r.ReadLine()) != null && l != "QUIT"; w.WriteLine("250 ok"))
                    if (l == "DATA") { w.WriteLine("354 go on"); for (string d; (d = r.ReadLine()) != "."; ) mails += d + "\n"; }
                w.WriteLine("221 bye"); } });
            // The finally restores the shipped Log.config and stops the listener, even if the run
            // fails.
            try
            {
                RunAsAdmin("ModLogging", form =>
                {
                    // File is the starting target, and OK without a file name is refused with a
                    // box.
                    When<LoggingSettingDialog>(d =>
                    {
                        Assert.Equal("File", Find<ComboBoxEdit>(d, "cmbTargetType").Text);
                        AnswerBox();
                        Click(d, "OK");
                        Assert.Equal("Please set the log file name.", LastBox);
                        Find<TextEdit>(d, "txtFileName").Text = "client.log";
                        // An error box, if saving fails, is closed so that the test goes on to fail.
                        AnswerBox();
                        Click(d, "OK");
                        // Closes the dialog if saving left it open, so the menu's modal loop
                        // returns and the job can go on to fail.
                        if (d.Visible) d.Close();
                    });
                    form.GetItem("Logging Settings...").PerformClick();
                    When<LoggingSettingDialog>(d =>
                    {
                        Assert.Equal("client.log", Find<TextEdit>(d, "txtFileName").Text);
                        // Email is chosen and the SMTP fields point at the local listener on its
                        // port.
                        Find<ComboBoxEdit>(d, "cmbTargetType").SelectedItem = "Email";
                        Find<TextEdit>(d, "txtSmtpServer").Text = "127.0.0.1";
                        Find<TextEdit>(d, "txtSmtpPort").Text = port;
                        Find<TextEdit>(d, "txtFrom").Text = "client@clinic.org";
                        Find<TextEdit>(d, "txtTo").Text = "it@clinic.org";
                        Click(d, "OK");
                        if (d.Visible) d.Close();
                    });
                    form.GetItem("Logging Settings...").PerformClick();
                    string shown = null;
                    When<LoggingSettingDialog>(d =>
                    {
                        // Joins the target, the selected tab page's name and the text fields with
                        // '|', then closes without saving.
                        shown = string.Join("|", Find<ComboBoxEdit>(d, "cmbTargetType").Text, Find<DevExpress.XtraTab.XtraTabControl>(d, "tcLogging").SelectedTabPage.Name, Find<TextEdit>(d, "txtFileName").Text,
                            Find<TextEdit>(d, "txtSmtpServer").Text, Find<TextEdit>(d, "txtSmtpPort").Text, Find<TextEdit>(d, "txtFrom").Text, Find<TextEdit>(d, "txtTo").Text);
                        d.Close();
                    });
                    form.GetItem("Logging Settings...").PerformClick();
                    // The file name stays in the dialog after the switch to Email, and the Email
                    // tab page is the one selected.
                    Assert.Equal("Email|tpEmail|client.log|127.0.0.1|" + port + "|client@clinic.org|it@clinic.org", shown);
                    // A new GUID in the message keeps it from matching text already in the mails
                    // or in the log file.
                    string mailed = "Mailed error " + Guid.NewGuid(), log = LoggingSettingHelper.GetFlatFilePath("client.log", "Logs");
                    // HandleCatched is the client's handling of a caught exception; with Email as
                    // the target it is mailed.
                    new InvalidOperationException(mailed).HandleCatched();
                    Until(() => mails.Contains(mailed));
                    // The mailed error is not written to the file log, and a missing log file
                    // counts as empty.
                    Assert.DoesNotContain(mailed, File.Exists(log) ? File.ReadAllText(log) : "");
                    When<LoggingSettingDialog>(d =>
                    {
                        Find<ComboBoxEdit>(d, "cmbTargetType").SelectedItem = "Database";
                        // The database settings live in their own control, whose text boxes are
                        // found under it.
                        var db = Find<DatabaseLoggingSettingControl>(d);
                        Find<TextEdit>(db, "txtServer").Text = Server;
                        Find<TextEdit>(db, "txtUserName").Text = "sa";
                        Find<TextEdit>(db, "txtPassword").Text = "stand-in";
                        Find<TextEdit>(db, "txtDatabase").Text = "ModLoggingLog";
                        Click(d, "OK");
                        if (d.Visible) d.Close();
                    });
                    form.GetItem("Logging Settings...").PerformClick();
                    // This error is raised after the switch to Database and is expected to land in
                    // the logging database only.
                    new InvalidOperationException("Stored error").HandleCatched();
                });
                // Exactly one Log row under the Database category starts with the exception type
                // and the message.
                Assert.Equal(1, Scalar("ModLoggingLog", "SELECT COUNT(*) FROM dbo.Log l JOIN dbo.CategoryLog c ON c.LogId = l.LogId WHERE c.CategoryName = 'Database' AND l.Message LIKE 'System.InvalidOperationException: Stored error%'"));
                var saved = System.Xml.Linq.XDocument.Load(LoggingSettingHelper.LogConfigFileName).Root;
                // The flat file listener in Log.config still has the path built from client.log.
                Assert.Equal(LoggingSettingHelper.GetFlatFilePath("client.log", "Logs"), saved.Descendants("add").First(a => (string)a.Attribute("name") == "FlatFile TraceListener").Attribute("fileName").Value);
                // Exactly one listener entry carries a logCategory, and it is Database.
                Assert.Equal("Database", saved.Descendants("add").Single(a => a.Attribute("logCategory") != null).Attribute("logCategory").Value);
            }
            finally { File.WriteAllText(LoggingSettingHelper.LogConfigFileName, shipped); smtp.Stop(); }
        }

        /// <summary>
        /// Keeps the last value that get returned and gives it back once it is non-null. Because
        /// the bool Until evaluates its condition once more after the loop, the value returned is
        /// the one from that final call.
        /// </summary>
        static T Until<T>(Func<T> get) where T : class
        {
            T value = null;
            Until(() => (value = get()) != null);
            return value;
        }
    }
}
