/*
 * Stores and checks the practice login password as a hash in the Login table. ValidatePassword
 * first compares a SHA-256 hash of the input with the stored value. If that fails, it tries an MD5
 * hash, and on a match it rewrites the stored value as SHA-256, so later checks succeed on the
 * first comparison. SetLoginTable makes sure a default login row exists, creating the table first
 * if reading it throws.
 */
using System;
using System.Data.SqlClient;
using MelriRel.DataAccess;
using WinApp.DataAccess;
using WinApp.DataHelpers;
using WinApp.Editors.Forms;

namespace PracticeDatabaseManage.Common
{
    public class LoginHelper : ILoginHelper
    {
        public bool SavePassword(string practiceConnectionString, string newPassword)
        {
            // Returns true when the update call returns a model and false when it returns null.
            var model = PracticeLogin.UpdatePracticeLoginPassword(practiceConnectionString, Encryptor.GenerateSHA256(newPassword));
            return model != null;
        }

        public bool ValidatePassword(string practiceConnectionString, string password)
        {
            var isMatch = Encryptor.GenerateSHA256(password) == GetPassword(practiceConnectionString);
            if (isMatch)
            {
                return true;
            }
            else
            {
                // GetPassword reads the stored value from the database again here.
                isMatch = Encryptor.GenerateMD5(password) == GetPassword(practiceConnectionString);
                if (isMatch)
                {
                    using (var conn = new SqlConnection(Program.PracticeConnectString))
                    {
                        // The statement has no WHERE clause, so every row in Login receives the
                        // SHA-256 hash.
                        string sqlcmd = "UPDATE Login SET LoginPassword=@LoginPassword";
                        using (var cmd = new SqlCommand(sqlcmd, conn))
                        {
                            cmd.Parameters.AddWithValue("@LoginPassword", Encryptor.GenerateSHA256(password));
                            conn.Open();
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                return isMatch;
            }
        }

        /// <summary>
        /// If reading the default login succeeds but finds no row, only the default user is
        /// inserted.
        /// </summary>
        public static void SetLoginTable()
        {
            {
                try
                {                    
                    var model = PracticeLogin.GetDefaultLogin(Program.PracticeConnectString);
                    if (model == null)
                    {
                        SetDefaultLoginUser();
                    }            
                }
                catch (Exception ex)
                {
                    // Any exception from the read, not only a missing table, leads to a table
                    // creation attempt followed by the default insert.
                    CreatLoginTabele();
                    SetDefaultLoginUser();
                }
            }            
        }

        private static void SetDefaultLoginUser()
        {
            using (var conn = new SqlConnection(Program.PracticeConnectString))
            {
                // Inserts the default login with a fixed name and a preset stored hash value.
                string sql = "Insert Login(LoginName,LoginPassword) values('admin','FeymrlD8L36gTEW1i4sQh12WSUMGTCyT3lad00N198E=')";
                DBHelper.ExecuteNonQuery(conn, sql);
                DBHelper.CloseConnection(conn);
            }
        }
        private static void CreatLoginTabele()
        {
            using (var conn = new SqlConnection(Program.PracticeConnectString))
            {
                string sql = @"CREATE TABLE [dbo].[Login](
	            [ID] [int] IDENTITY(1,1) NOT NULL,
	            [LoginName] [nvarchar](50) NOT NULL,
	            [LoginPassword] [nvarchar](50) NOT NULL,
                CONSTRAINT [PK_Login] PRIMARY KEY CLUSTERED 
            (
	            [ID] ASC
            )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ) ON [PRIMARY]";
                DBHelper.ExecuteNonQuery(conn, sql);
                DBHelper.CloseConnection(conn);
            }
        }
        /// <summary>
        /// Returns an empty string when no default login row is found.
        /// </summary>
        private string GetPassword(string practiceConnectionString)
        {
            string password = string.Empty;
            var model = PracticeLogin.GetDefaultLogin(practiceConnectionString);
            if (model != null)
            {
                password = model.LoginPassword;
            }
            return password;
        }
    }
}
