/*
 * Shared logic for database connection panels. It checks that a server and a database name were
 * entered, tests a connection with or without an extra validation step, and builds a connection to
 * a server's master database. Results are reported to the user in message boxes, and each test
 * method returns whether the connection may be used.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using WinApp.DataAccess.Connection;
using WinApp.DataHelpers;
using WinApp.Enums;
using WinApp.Resources;
using WinApp.UICommon;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(false)]
    public class BaseDbConnectionControl : BaseUserControl
    {
        /// <summary>
        /// Lets the host reject a reachable database. Subscribers set Result on the args to Invalid
        /// or AlreadyExist.
        /// </summary>
        public event EventHandler<ValidateDatabaseArgs> ValidateDatabaseWhenTesting; 
        /// <summary>
        /// Checks the server before the database name, so at most one message is shown. Passing
        /// showMessage as false makes it a silent check.
        /// </summary>
        protected bool AreServerDatabaseNameNotEmpty(string serverName, string databaseName, bool showMessage)
        {
            if (StringHelper.IsBlank(serverName))
            {
                if (showMessage)
                {
                    Messager.ShowOk(this, "Please enter the server.");
                }

                return false;
            }

            if (StringHelper.IsBlank(databaseName))
            {
                if (showMessage)
                {
                    Messager.ShowOk(this, "Please enter the database name.");
                }
                return false;
            }

            return true;
        }

        protected bool TestConnWithValidating(DbConnectionExt conn, DatabaseBackupTypes type)
        {
            // The database check runs only after the connection test passes and only when there is
            // a subscriber. Any Result other than Invalid or AlreadyExist counts as valid and
            // shows the success message.
            if (conn.TestConnection(false, 15))
            {
                if (ValidateDatabaseWhenTesting != null)
                {
                    var va = new ValidateDatabaseArgs(type);
                    ValidateDatabaseWhenTesting(this, va);
                    if(va.Result == ValidateDatabaseResultType.Invalid)
                    {
                        Messager.ShowOk(this.FindForm(),
                            StringResources.THE_DATABASE_IS_NOT_A_VALID_DATABASE,
                             "Test Connection");
                        return false;
                    }
                    else if (va.Result == ValidateDatabaseResultType.AlreadyExist)
                    {
                        Messager.ShowOk(this.FindForm(),
                            StringResources.THE_DATABASE_IS_ALREADY_IN_THE_LIST,
                             "Test Connection");
                        return false;
                    }
                }

                Messager.ShowOk(this.FindForm(),
                    "Test connection succeeded.",
                    "Test Connection");
                return true;
            }

            Messager.ShowOk(this.FindForm(),
                "Test connection failed.",
                "Test Connection");
            return false;
        }

        /// <summary>
        /// Same connection test and messages as above, but never raises
        /// ValidateDatabaseWhenTesting.
        /// </summary>
        protected bool TestConnWithoutValidating(DbConnectionExt conn)
        {
            if (conn.TestConnection(false, 15))
            {
                Messager.ShowOk(this.FindForm(),
                    "Test connection succeeded.",
                    "Test Connection");
                return true;
            }

            Messager.ShowOk(this.FindForm(),
                "Test connection failed.",
                "Test Connection");
            return false;
        }

        /// <summary>
        /// Uses the given server and credentials but always targets master.
        /// </summary>
        protected DbConnectionExt GetMasterDBConnection(string serverName, bool isTrustConnection, string userName, string password)
        {
            return new DbConnectionExt()
            {
                ServerName = serverName,
                IsTrustConnection = isTrustConnection,
                UserName = userName,
                Password = password,
                DatabaseName = "master"
            };
        }

        /// <summary>
        /// Sets both credential fields to the same enabled state.
        /// </summary>
        protected void ToggleNamePasswordEnable(TextEdit txtUserName, TextEdit txtPasword, bool isEnabled)
        {
            txtUserName.Enabled = isEnabled;
            txtPasword.Enabled = isEnabled;
        }

    }
}
