/*
 * Builds its editors in code and turns them into a DbConnectionExt through ConnectionExt. Changes
 * in the authentication lookup, and each assignment of ConnectionExt, pass the negation of
 * IsIntegratedSecurity to ToggleNamePasswordEnable for the user name and password editors. The
 * test button checks that server and database names are entered, then tests with or without
 * database validation depending on DatabaseBackupType. The New Database button, visible only while
 * AllowCreateDB is true, just puts DefaultNewDBName in the database field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using WinApp.DataAccess.Connection;
using WinApp.Enums;

namespace WinApp.Editors.Controls
{
    // Enter a SQL Server connection: server, authentication, user name and password, database; test it.
    [ToolboxItem(true)]
    public class DBConnectionControl : BaseDbConnectionControl
    {
        private readonly TextEdit txtServer = new TextEdit { Name = "txtServer" };
        private readonly AuthticationTypeLookupEdit lkpAuthentication = new AuthticationTypeLookupEdit { Name = "lkpAuthentication" };
        private readonly TextEdit txtUserName = new TextEdit { Name = "txtUserName" };
        private readonly PasswordTextEdit txtPassword = new PasswordTextEdit { Name = "txtPassword" };
        private readonly TextEdit txtDatabase = new TextEdit { Name = "txtDatabase" };
        private readonly SimpleButton btnTest = new SimpleButton { Name = "btnTest", Text = "Test Connection" };
        private readonly SimpleButton btnCreateDB = new SimpleButton { Name = "btnCreateDB", Text = "New Database" };
        private bool _allowCreateDB;

        public DBConnectionControl()
        {
            Size = new Size(372, 200);
            // Each AddRow call adds 28, so the rows sit at 12, 40, 68, 96 and 124 and both buttons
            // at 152.
            int y = 12;
            AddRow("Server:", txtServer, ref y);
            AddRow("Authentication:", lkpAuthentication, ref y);
            AddRow("User name:", txtUserName, ref y);
            AddRow("Password:", txtPassword, ref y);
            AddRow("Database:", txtDatabase, ref y);
            btnTest.Location = new Point(110, y);
            btnTest.Size = new Size(110, 23);
            btnCreateDB.Location = new Point(226, y);
            btnCreateDB.Size = new Size(110, 23);
            // Stays hidden until AllowCreateDB is set to true.
            btnCreateDB.Visible = false;
            Controls.Add(btnTest);
            Controls.Add(btnCreateDB);
            lkpAuthentication.EditValueChanged += (s, e) => ToggleNamePasswordEnable(txtUserName, txtPassword, !lkpAuthentication.IsIntegratedSecurity);
            btnTest.Click += (s, e) => TestConnection();
            // Only fills in the name; nothing here creates the database.
            btnCreateDB.Click += (s, e) => txtDatabase.EditValue = DefaultNewDBName;
        }

        private void AddRow(string caption, System.Windows.Forms.Control editor, ref int y)
        {
            // The label is 3 pixels lower than its row so its text lines up with the 20-pixel-high
            // editor.
            Controls.Add(new LabelControl { Text = caption, Location = new Point(12, y + 3), AutoSize = true });
            editor.Location = new Point(110, y);
            editor.Size = new Size(226, 20);
            editor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            Controls.Add(editor);
            y += 28;
        }

        [DefaultValue(false)]
        public bool AllowCreateDB
        {
            get { return _allowCreateDB; }
            // Setting the flag also shows or hides the New Database button, which keeps the two in
            // step.
            set { _allowCreateDB = value; btnCreateDB.Visible = value; }
        }

        public string DefaultNewDBName { get; set; }

        public DatabaseBackupTypes DatabaseBackupType { get; set; }

        public string ServerName => txtServer.Text;

        public string DatabaseName => txtDatabase.Text;

        // The connection built from the fields; setting it fills the fields.
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DbConnectionExt ConnectionExt
        {
            get
            {
                // Each read builds a new object from the current field texts, so changing the
                // returned object does not change the fields.
                return new DbConnectionExt
                {
                    ServerName = txtServer.Text,
                    DatabaseName = txtDatabase.Text,
                    IsTrustConnection = lkpAuthentication.IsIntegratedSecurity,
                    UserName = txtUserName.Text,
                    Password = txtPassword.Text
                };
            }
            set
            {
                txtServer.EditValue = value?.ServerName;
                txtDatabase.EditValue = value?.DatabaseName;
                // A null value or IsTrustConnection false selects 0 and true selects 1.
                lkpAuthentication.EditValue = value != null && value.IsTrustConnection ? 1 : 0;
                txtUserName.EditValue = value?.UserName;
                txtPassword.EditValue = value?.Password;
                // Called directly because EditValueChanged fires only when the lookup value
                // actually changes, so a value equal to the current one would leave the name and
                // password editors as they were.
                ToggleNamePasswordEnable(txtUserName, txtPassword, !lkpAuthentication.IsIntegratedSecurity);
            }
        }

        public bool AreServerDatabaseNameNotEmpty(bool showMessage)
        {
            return AreServerDatabaseNameNotEmpty(ServerName, DatabaseName, showMessage);
        }

        // Tests the entered connection, checking the database through ValidateDatabaseWhenTesting when one is named.
        public bool TestConnection()
        {
            // Passing true lets an empty server or database name be reported to the user before
            // returning false.
            if (!AreServerDatabaseNameNotEmpty(true))
                return false;
            // Each ConnectionExt read builds its own object, so the test uses the field values as
            // they are at the time of the click.
            return DatabaseBackupType == DatabaseBackupTypes.None
                ? TestConnWithoutValidating(ConnectionExt)
                : TestConnWithValidating(ConnectionExt, DatabaseBackupType);
        }
    }
}
