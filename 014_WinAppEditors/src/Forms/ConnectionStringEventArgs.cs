/*
 * Event data carrying one connection string, set in the constructor and read-only afterwards.
 */
using System;

namespace WinApp.Editors.Forms
{
    public class ConnectionStringEventArgs : EventArgs
    {
        public ConnectionStringEventArgs(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; }
    }
}
