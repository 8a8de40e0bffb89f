/*
 * Lets the user edit the database connection used by a database trace listener in the logging
 * settings, through one embedded DBConnectionControl. LoadLoggingSettings looks up the listener's
 * database instance name among the configuration's connection strings and seeds the connection
 * control from it. DoValidation checks the control's server and database names and then tests the
 * connection. SaveLoggingSettings passes the control's connection string, or an empty string when
 * a name is blank, to LoggingSettingHelper.SetDatabaseSetting. SaveLoggingSettings does not call
 * DoValidation, so validating first is left to the caller.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Database.Configuration;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using WinApp.DataAccess.Connection;
using WinApp.DataHelpers;
using WinApp.Enums;
using WinApp.Editors.Controls;

namespace WinApp.Editors.Forms
{
    public sealed class DatabaseLoggingSettingControl : BaseUserControl
    {

        #region Fields and Consturcotr
        private DBConnectionControl ucDBConnection;
        private IContainer components;

        public DatabaseLoggingSettingControl()
        {
            this.InitializeComponent();
        }
        #endregion
        public void LoadLoggingSettings(Configuration config, LoggingSettings loggingSettings)
        {
            // When loggingSettings is null, the conditional access yields null, nothing is loaded,
            // and the control keeps its current connection.
            var databaseTraceListenerData = loggingSettings?.GetDatabaseTraceListenerData();

            if (databaseTraceListenerData != null && !string.IsNullOrEmpty(databaseTraceListenerData.DatabaseInstanceName))
            {
                // The listener's instance name is the key into the configuration's connection
                // strings. A name with no entry gives null, which leaves the control unchanged
                // rather than clearing it.
                var connString = config.ConnectionStrings.ConnectionStrings[databaseTraceListenerData.DatabaseInstanceName];
                if (connString != null)
                {
                    this.ucDBConnection.ConnectionExt = new DbConnectionExt(connString.ConnectionString);
                }
            }
        }

        public bool DoValidation(out string errorText)
        {
            errorText = string.Empty;

            // The checks stop at the first failure, so only one message is reported. The live
            // connection test comes last, so it is attempted only once both names are filled in.
            if (StringHelper.IsBlank(this.ucDBConnection.ServerName))
            {
                errorText = "Please set the server name.";
                return false;
            }
            if (StringHelper.IsBlank(this.ucDBConnection.DatabaseName))
            {
                errorText = "Please set the database name.";
                return false;
            }
            if (!this.ucDBConnection.ConnectionExt.TestConnection(false, 15))
            {
                errorText = "Cannot make a successful connection with the current setting, current settings will not be saved.";
                return false;
            }
            return true;

        }
        public void SaveLoggingSettings(Configuration config, LoggingSettings loggingSettings)
        {
            string connString;
            // When either name is empty, the helper receives an empty string rather than a partly
            // filled connection string.
            if (this.ucDBConnection.AreServerDatabaseNameNotEmpty(false))
            {
                connString = this.ucDBConnection.ConnectionExt.DbConnectionString;
            }
            else
            {
                connString = string.Empty;
            }

            LoggingSettingHelper.SetDatabaseSetting(config, loggingSettings, connString);
        }

        #region Component Designer generated code

        #region Windows Form Designer generated code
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucDBConnection = new WinApp.Editors.Controls.DBConnectionControl();
            this.SuspendLayout();
            // 
            // ucDBConnection
            // 
            this.ucDBConnection.AllowCreateDB = false;      
            this.ucDBConnection.DatabaseBackupType = WinApp.Enums.DatabaseBackupTypes.Normal;
            this.ucDBConnection.DefaultNewDBName = null;
            this.ucDBConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDBConnection.Location = new System.Drawing.Point(0, 0);
            this.ucDBConnection.Name = "ucDBConnection";
            this.ucDBConnection.Size = new System.Drawing.Size(365, 333);
            this.ucDBConnection.TabIndex = 0;            
            // 
            // DatabaseLoggingSettingControl
            // 
            this.Appearance.Options.UseFont = true;
            this.Controls.Add(this.ucDBConnection);
            this.Name = "DatabaseLoggingSettingControl";
            this.Size = new System.Drawing.Size(365, 333);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
