/*
 * Checks that the practice connection dialog shows the server and database of the connection
 * string it is given, and that a connection that cannot be reached fails its test and keeps OK
 * from closing the dialog or saving anything.
 */
using System.Data.SqlClient;
using WinApp.Editors.Forms;
using Xunit;

namespace WinApp.Editors.Tests
{
    public class DBConnectionTests
    {
        // Nothing listens on port 1 of this machine, so every connection test fails fast.
        private const string Unreachable = "Data Source=127.0.0.1,1;Initial Catalog=Practice;User ID=clinic;Password=secret";

        /// <summary>
        /// Replaces the practice connection string with the unreachable one through the
        /// PracticeConnectionString override, and copies the string raised by
        /// SavingConnectionString into Saved, so a null Saved means no save took place; the getters
        /// expose members of the base dialog to the test.
        /// </summary>
        private class PracticeDialog : DBConnectionDialog
        {
            public string Saved;
            public string Server => ucPracticeDBConnection.ServerName;
            public string Database => ucPracticeDBConnection.DatabaseName;
            public string Built => ucPracticeDBConnection.ConnectionExt.DbConnectionString;
            public bool TestButton() => ucPracticeDBConnection.TestConnection();
            public void ClickOk() => OKCancelPanel.OkButton.PerformClick();
            protected override string PracticeConnectionString => Unreachable;
            public PracticeDialog() { SavingConnectionString += (s, e) => Saved = e.ConnectionString; }
        }

        [Fact]
        public void DialogShowsTheConnectionAndRefusesOneThatCannotConnect()
        {
            PracticeDialog dialog = null;
            string server = null, database = null, built = null;
            bool tested = true, openAfterOk = false;
            var boxes = UiTest.Run(() =>
            {
                dialog = new PracticeDialog();
                dialog.Show();
                UiTest.Pump();
                server = dialog.Server;
                database = dialog.Database;
                built = dialog.Built;
                tested = dialog.TestButton();
                dialog.ClickOk();
                UiTest.Pump();
                openAfterOk = dialog.Visible;
                dialog.Dispose();
            });
            Assert.Equal("127.0.0.1,1", server);
            Assert.Equal("Practice", database);
            // Parsing the built string checks each part on its own instead of its exact text, so
            // the assert does not depend on the order or spelling of the keys the control writes.
            var builder = new SqlConnectionStringBuilder(built);
            Assert.Equal("127.0.0.1,1", builder.DataSource);
            Assert.Equal("Practice", builder.InitialCatalog);
            Assert.Equal("clinic", builder.UserID);
            Assert.False(builder.IntegratedSecurity);
            Assert.False(tested);
            // The run must report exactly two boxes, while the dialog stays visible after OK and
            // Saved stays null.
            Assert.Equal(2, boxes.Count);
            Assert.True(openAfterOk);
            Assert.Null(dialog.Saved);
        }
    }
}
