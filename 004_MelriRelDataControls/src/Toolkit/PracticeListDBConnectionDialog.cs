/*
 * Adapts the generic database connection dialog to the practice list database. The default
 * new-database name and the connection string's catalog both come from
 * DBConstants.BelneTor_PracticeList, the connection file path comes from PracticeDBHelper,
 * validity checks go to PracticeMgr, and no database is ever reported as a duplicate.
 */
namespace MelriRel.DataControls.Toolkit
{
    using BussinessManager.Configuration;
    using DataAccess;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using WinApp.DataAccess;
    using WinApp.Editors.Forms;
    using WinApp.Enums;

    public class PracticeListDBConnectionDialog : DBConnectionDialog
    {
        private IContainer components;

        public PracticeListDBConnectionDialog()
        {
            InitializeComponent();
            ucPracticeDBConnection.DefaultNewDBName = DBConstants.BelneTor_PracticeList;
        }

        protected override string PracticeConnectionString
        {
            get
            {
                // Only the catalog is set, so the result is a single Initial Catalog entry naming
                // the practice list database, with no server or credentials.
                SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();
                sb.InitialCatalog = DBConstants.BelneTor_PracticeList;
                return sb.ConnectionString;
            }
        }

        protected override string PracticeDBConnectionFile
        {
            get { return PracticeDBHelper.PracticeDBConnectionPath; }
        }

        protected override bool IsInvalidDatabase(DatabaseBackupTypes databaseBackupTypes, string practiceConnectionString)
        {
            return PracticeMgr.IsInvalidPractice(databaseBackupTypes, practiceConnectionString);
        }

        protected override bool IsDuplicateDatabase(string practiceConnectionString)
        {
            // Always false, so the duplicate check never rejects a database in this dialog.
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "Practice List DBConnection Dialog";
        }
    }
}
