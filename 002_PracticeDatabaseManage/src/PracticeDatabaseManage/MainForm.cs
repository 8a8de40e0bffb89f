// The tool's window: the banner, the new practice's settings, the tool password and CreatePracticeControl.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PracticeDatabaseManage.Common;
using PracticeDatabaseManage.UserControls;

namespace PracticeDatabaseManage
{
    /// <summary>
    /// Checks the tool password and the embedded backup, then hands the entered settings to
    /// CreatePracticeControl and keeps Create disabled while a creation runs.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Two columns, so AddField's label and text box pairs form one row per setting.
        /// </summary>
        private readonly TableLayoutPanel _fields = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
        private readonly TextBox _server = new TextBox(), _practice = new TextBox(), _database = new TextBox(), _path = new TextBox();
        private readonly TextBox _adminPassword = new TextBox { UseSystemPasswordChar = true }, _toolPassword = new TextBox { UseSystemPasswordChar = true };
        private readonly Button _create = new Button { Text = "Create", Dock = DockStyle.Top };
        private readonly Label _result = new Label { Dock = DockStyle.Top, AutoSize = true };
        private readonly CreatePracticeControl _creator = new CreatePracticeControl { Dock = DockStyle.Top };

        public MainForm()
        {
            Text = "Practice Database Manage";
            Width = 470;
            Height = 500;
            AddField("Server", _server);
            AddField("Practice name", _practice);
            AddField("Database name", _database);
            AddField("Data folder", _path);
            AddField("Admin password", _adminPassword);
            AddField("Tool password", _toolPassword);
            // Each control is docked Top and the last one added is docked first, so the banner
            // ends up at the top and the result label lowest.
            Controls.AddRange(new Control[] { _result, _creator, _create, _fields, new ELRATIAPictureControl { Dock = DockStyle.Top } });
            _create.Click += Create_Click;
            // Re-enables Create when the control reports that creation is done, alongside the
            // callback given in Create_Click.
            _creator.OnPracticeCreationCompleted += (s, e) => _create.Enabled = true;
        }

        private void AddField(string label, TextBox box)
        {
            box.Width = 280;
            _fields.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            _fields.Controls.Add(box);
        }

        /// <summary>
        /// Runs its checks in order: the Login table is set up, the tool password is checked
        /// against the practice list database, then the backup must be embedded; any failure shows
        /// a red message and leaves Create enabled.
        /// </summary>
        private void Create_Click(object sender, EventArgs e)
        {
            try
            {
                LoginHelper.SetLoginTable();
                if (!new LoginHelper().ValidatePassword(Program.PracticeConnectString, _toolPassword.Text))
                {
                    ShowResult("The tool password is wrong.", Color.Red);
                    return;
                }
            }
            catch (Exception ex)
            {
                ShowResult("The practice list database cannot be reached: " + ex.Message, Color.Red);
                return;
            }
            // Accepts any embedded resource ending in MelriRel.bak, whatever its case, because
            // manifest resource names carry a namespace prefix.
            if (!typeof(CreatePracticeControl).Assembly.GetManifestResourceNames().Any(x => x.EndsWith("MelriRel.bak", StringComparison.OrdinalIgnoreCase)))
            {
                ShowResult("Create database failed. The practice database backup (MelriRel.bak) is not built into this tool.", Color.Red);
                return;
            }
            // Disabled so a second click cannot start another creation while one is running.
            _create.Enabled = false;
            // The callback goes through BeginInvoke so it may be called from any thread; it shows
            // the message, in black when no color is given, and enables Create again.
            _creator.StartCreating(_server.Text, _practice.Text, _database.Text, _adminPassword.Text, _path.Text,
                (text, color) => BeginInvoke(new Action(() => { ShowResult(text, color ?? Color.Black); _create.Enabled = true; })));
        }

        private void ShowResult(string text, Color color)
        {
            _result.Text = text;
            _result.ForeColor = color;
        }
    }
}
