/*
 * Loads the application's current connection string into a connection editor control, tests the
 * edited connection before the dialog accepts it, and lets derived dialogs write it back to the
 * executable's config file. Derived classes build it through the protected constructor, which sets
 * up the control. DoLoadData fills the control, and DoValidation gates acceptance on a connection
 * test. SaveToAppConfig then stores the result in the file and in ConfigHelper.ConnString, so it
 * needs DoLoadData to have run first.
 */
using System.Windows.Forms;
using System.Configuration;
using DevExpress.XtraEditors;
using WinApp.DataAccess.Connection;
using WinApp.Editors.Controls;

namespace WinApp.Editors.Forms
{
    public class BaseDBConnectionDialog : OKCancelDialog
    {
        #region Private Members
        /// <summary>
        /// Set once in the constructor; SaveToAppConfig reads it to decide whether the membership
        /// provider gets the new string too.
        /// </summary>
        private readonly bool _usingAspnetMembership;
        #endregion
        #region Constructor
        protected BaseDBConnectionDialog(bool usingAspnetMembership, bool allowCreateDB, string defaultNewDBName)
        {
            InitializeComponent();
            ucDBConnection.AllowCreateDB = allowCreateDB;
            ucDBConnection.DefaultNewDBName = defaultNewDBName;
            _usingAspnetMembership = usingAspnetMembership;
            if (!allowCreateDB)
            {
                // When creation is disallowed, the form and the control both lose the same 23
                // pixels.
                Height -= 23;
                ucDBConnection.Height -= 23;
            }
        }
        #endregion

        #region Abstract Methods
        protected override void DoLoadData()
        {
            ucDBConnection.ConnectionExt = new DbConnectionExt(ConfigHelper.ConnString);
        }
        protected override bool DoValidation(out string errorText)
        {
            errorText = string.Empty;
            // A failed test fills errorText and rejects the dialog.
            if (!ucDBConnection.ConnectionExt.TestConnection(false, 15))
            {
                errorText = string.Format("Cannot make a successful connection, current settings will not be saved?");
                return false;
            }

            return true;
        }
        #endregion

        #region Protected Members
        protected void SaveToAppConfig()
        {
            Configuration config =
            ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            string connString = ucDBConnection.ConnectionExt.DbConnectionString;

            // Assumes the config file has at least one connection string. The first entry defined in
            // this file is replaced under its own name and provider, so only the connection string changes.
            ConnectionStringSettings oldSettings = ConfigHelper.GetFirstConnectionString(config);
            ConnectionStringSettings newConnectionStringSettings = new ConnectionStringSettings(oldSettings.Name,
                connString, oldSettings.ProviderName);

            // Removing and re-adding under the same name replaces the entry in place of
            // duplicating it; Modified mode saves only changed sections.
            config.ConnectionStrings.ConnectionStrings.Remove(oldSettings.Name);
            config.ConnectionStrings.ConnectionStrings.Add(newConnectionStringSettings);
            config.Save(ConfigurationSaveMode.Modified);

            // Updated only after the file is saved, so a failed save leaves the in-memory string
            // unchanged.
            ConfigHelper.ConnString = connString;

            // if is using Aspnet Membership, Change Membership ConnString as the same.
            if (_usingAspnetMembership)
            {
                AspNetDBHelper.SetMembershipProviderConnectionString(ConfigHelper.ConnString);
            }
        }
        #endregion
        #region Override Methods
        protected override void Dispose(bool disposing)
        {
            // Frees the designer's component container along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        private DBConnectionControl ucDBConnection;

        private void InitializeComponent()
        {
            this.ucDBConnection = new WinApp.Editors.Controls.DBConnectionControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).BeginInit();
            this.pnlOkCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.ApplyButton.Location = new System.Drawing.Point(130, 5);
            this.pnlOkCancel.ApplyButton.ToolTip = "F2";
            this.pnlOkCancel.ApplyButtonVisible = true;
            this.pnlOkCancel.ApplyNewButton.Location = new System.Drawing.Point(49, 5);
            this.pnlOkCancel.ApplyNewButtonVisible = true;
            this.pnlOkCancel.CancelButton.Location = new System.Drawing.Point(292, 5);
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 269);
            this.pnlOkCancel.OkButton.Location = new System.Drawing.Point(211, 5);
            this.pnlOkCancel.OkButton.ToolTip = "F3";
            this.pnlOkCancel.Size = new System.Drawing.Size(372, 33);
            // 
            // ucDBConnection
            // 
            this.ucDBConnection.AllowCreateDB = false;
            this.ucDBConnection.DatabaseBackupType = WinApp.Enums.DatabaseBackupTypes.None;
            this.ucDBConnection.DefaultNewDBName = null;
            this.ucDBConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDBConnection.Location = new System.Drawing.Point(0, 0);
            this.ucDBConnection.Name = "ucDBConnection";
            this.ucDBConnection.Size = new System.Drawing.Size(372, 269);
            this.ucDBConnection.TabIndex = 0;
            // 
            // BaseDBConnectionDialog
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(372, 302);
            this.Controls.Add(this.ucDBConnection);
            this.Name = "BaseDBConnectionDialog";
            this.Text = "Database Connection";
            this.Controls.SetChildIndex(this.pnlOkCancel, 0);
            this.Controls.SetChildIndex(this.ucDBConnection, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).EndInit();
            this.pnlOkCancel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
