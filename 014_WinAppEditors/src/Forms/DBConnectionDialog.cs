/*
 * A modal OK/Cancel dialog that edits a practice database connection string and hands it on when
 * saved. DoAfterLoaded seeds the embedded DBConnectionControl from PracticeConnectionString and
 * hooks the control's test-time validation event. The virtual IsInvalidDatabase and
 * IsDuplicateDatabase hooks are shared by that event handler and by DoValidation. Both return
 * false here, so every check passes unless a subclass overrides them. DoSave writes the encrypted
 * string to PracticeDBConnectionFile when one is given, then raises SavingConnectionString with
 * the plain string.
 */
using System;
using WinApp.Editors.Controls;
using WinApp.DataHelpers;
using System.ComponentModel;
using WinApp.Resources;
using DevExpress.Xpo.DB;
using DevExpress.Xpo;
using WinApp.DataAccess;
using WinApp.DataAccess.Connection;
using WinApp.Editors.Panels;
using WinApp.Enums;

namespace WinApp.Editors.Forms
{
    public class DBConnectionDialog : OKCancelDialog
    {
        #region Fields and constructor
        /// <summary>
        /// Protected so that subclasses can read the server, database and connection the user
        /// entered.
        /// </summary>
        protected DBConnectionControl ucPracticeDBConnection;
        /// <summary>
        /// Raised by OnSavingConnectionString at the end of DoSave. It carries the unencrypted
        /// connection string, not the encrypted text written to the file.
        /// </summary>
        public event EventHandler<ConnectionStringEventArgs> SavingConnectionString;
        private System.ComponentModel.IContainer components;

        public DBConnectionDialog()
        {
            InitializeComponent();
        }
        #endregion

        #region Overridable Protected Server Properties and Methods
        /// <summary>
        /// Null in the base class. DoAfterLoaded turns it into the control's initial
        /// DbConnectionExt.
        /// </summary>
        protected virtual string PracticeConnectionString { get { return null; } }
        /// <summary>
        /// When this is null or empty, DoSave writes no file and only raises
        /// SavingConnectionString.
        /// </summary>
        protected virtual string PracticeDBConnectionFile { get { return null; } }
        protected virtual void OnSavingConnectionString(string connectionString)
        {
            SavingConnectionString?.Invoke(this, new ConnectionStringEventArgs(connectionString));
        }
        protected virtual bool IsInvalidDatabase(DatabaseBackupTypes databaseBackupTypes, string practiceConnectionString)
        { return false; }
        protected virtual bool IsDuplicateDatabase(string practiceConnectionString)
        { return false; }
        #endregion
        #region Override main Member
        protected override void DoAfterLoaded()
        {
            this.OKCancelPanel.ApplyNewButtonVisible = false;
            // The control's connection is set before the validation handler is attached.
            this.ucPracticeDBConnection.ConnectionExt = new DbConnectionExt(this.PracticeConnectionString);
            this.ucPracticeDBConnection.ValidateDatabaseWhenTesting += new EventHandler<ValidateDatabaseArgs>(ucPracticeDBConnection_ValidateDatabase);
            base.DoAfterLoaded();
        }
        /// <summary>
        /// The invalid check takes precedence over the duplicate check. When both pass, e.Result is
        /// left as the control set it.
        /// </summary>
        private void ucPracticeDBConnection_ValidateDatabase(object sender, ValidateDatabaseArgs e)
        {
            if (this.IsInvalidDatabase(this.ucPracticeDBConnection.DatabaseBackupType, this.ucPracticeDBConnection.ConnectionExt.DbConnectionString))
            {
                e.Result = ValidateDatabaseResultType.Invalid;
                return;
            }
            if (this.IsDuplicateDatabase(this.ucPracticeDBConnection.ConnectionExt.DbConnectionString))
            {
                e.Result = ValidateDatabaseResultType.AlreadyExist;
                return;
            }
        }
        protected override bool DoValidation(out string errorText)
        {
            errorText = string.Empty;
            // Blank server or database names are collected here and handed to ThrowException
            // before any database check runs, rather than being reported through errorText.
            var errors = new ModelStateDictionary();
            errors.AddAll(Validator.Validate_Not_NullOrEmpty_Object(this.ucPracticeDBConnection.ServerName, "Server"));
            errors.AddAll(Validator.Validate_Not_NullOrEmpty_Object(this.ucPracticeDBConnection.DatabaseName, "Database"));
            errors.ThrowException();

            // Passes DatabaseBackupTypes.Source explicitly, whereas the test-time handler passes
            // the control's current DatabaseBackupType, which the designer sets to Source.
            if (IsInvalidDatabase(DatabaseBackupTypes.Source, this.ucPracticeDBConnection.ConnectionExt.DbConnectionString))
            {
                errorText = StringResources.THE_DATABASE_IS_NOT_A_VALID_DATABASE;
                return false;
            }
            // The duplicate check runs only after this connection test succeeds.
            if (!this.ucPracticeDBConnection.ConnectionExt.TestConnection(false, 15))
            {
                errorText = "Cannot connect to the practice database, current settings will not be saved!";
                return false;
            }

            if (this.IsDuplicateDatabase(this.ucPracticeDBConnection.ConnectionExt.DbConnectionString))
            {
                errorText = StringResources.THE_DATABASE_IS_ALREADY_IN_THE_LIST;
                return false;
            }
            return true;
        }
        protected override OperationResult DoSave(object data = null)
        {
            // The string is read once, so the file and the event receive the same connection.
            string connectionString = this.ucPracticeDBConnection.ConnectionExt.DbConnectionString;

            string file = this.PracticeDBConnectionFile;
            if (!string.IsNullOrEmpty(file))
            {
                // The file holds only the encrypted form, produced by
                // PracticeDBHelper.EncryptConnectionString.
                FileHelper.WriteAllText(file, PracticeDBHelper.EncryptConnectionString(connectionString));
            }
            this.OnSavingConnectionString(connectionString);
            // Success is returned unconditionally once the write and the event complete.
            return OperationResult.Success;
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucPracticeDBConnection = new DBConnectionControl();
            ((System.ComponentModel.ISupportInitialize)this.pnlOkCancel).BeginInit();
            this.pnlOkCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.ApplyButton.Location = new System.Drawing.Point(137, 5);
            this.pnlOkCancel.ApplyButton.ToolTip = "F2";
            this.pnlOkCancel.ApplyButtonVisible = true;
            this.pnlOkCancel.ApplyNewButton.Location = new System.Drawing.Point(56, 5);
            this.pnlOkCancel.ApplyNewButtonVisible = true;
            this.pnlOkCancel.CancelButton.Location = new System.Drawing.Point(299, 5);
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 268);
            this.pnlOkCancel.OkButton.Location = new System.Drawing.Point(218, 5);
            this.pnlOkCancel.OkButton.ToolTip = "F3";
            this.pnlOkCancel.Size = new System.Drawing.Size(379, 33);
            // 
            // ucPracticeDBConnection
            // 
            this.ucPracticeDBConnection.AllowCreateDB = true;
            this.ucPracticeDBConnection.Appearance.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.ucPracticeDBConnection.Appearance.Options.UseBackColor = true;
            this.ucPracticeDBConnection.DatabaseBackupType = WinApp.Enums.DatabaseBackupTypes.Source;
            this.ucPracticeDBConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPracticeDBConnection.Location = new System.Drawing.Point(0, 0);
            this.ucPracticeDBConnection.Name = "ucPracticeDBConnection";
            this.ucPracticeDBConnection.Size = new System.Drawing.Size(379, 268);
            this.ucPracticeDBConnection.TabIndex = 0;
            // 
            // DBConnectionDialog
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(379, 301);
            this.Controls.Add(this.ucPracticeDBConnection);
            this.Name = "DBConnectionDialog";
            this.Text = "Database Connection";
            this.Controls.SetChildIndex(this.pnlOkCancel, 0);
            this.Controls.SetChildIndex(this.ucPracticeDBConnection, 0);
            ((System.ComponentModel.ISupportInitialize)this.pnlOkCancel).EndInit();
            this.pnlOkCancel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

    }
}
