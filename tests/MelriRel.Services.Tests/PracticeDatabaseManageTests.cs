/*
 * Tests the practice database tool's own login store and its UDL file helper against a SQL Server
 * instance. The login test builds an empty ToolLoginList database and points
 * Program.PracticeConnectString at it. It then runs LoginHelper and PracticeLogin through the
 * default login, a password change, a refused password and an MD5-to-SHA256 upgrade. Each step
 * relies on the stored password the step before it left, so the asserts must keep their order. The
 * UDL test writes a connection string to a temp file and reads it back.
 */
using System;
using System.IO;
using PracticeDatabaseManage;
using PracticeDatabaseManage.Common;
using WinApp.DataAccess;
using WinApp.DataAccess.Connection;
using WinApp.DataHelpers;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace MelriRel.Services.Tests
{
    // The practice database tool's own login, on the SQL Server stand-in (stubs/SqlServer).
    public class PracticeDatabaseManageTests
    {
        [Fact]
        public void LoginHelper_CreatesItsTableChecksSHA256UpgradesMD5AndRefusesAWrongPassword()
        {
            var master = DbConnectionExt.BuildConnectionString(Server, "master", "sa", "stand-in");
            // Dropping and recreating the database gives every run an empty catalog, so the Login
            // table created below cannot already exist.
            DBHelper.ExecuteNonQuery(master, "IF DB_ID('ToolLoginList') IS NOT NULL DROP DATABASE ToolLoginList");
            DBHelper.ExecuteNonQuery(master, "CREATE DATABASE ToolLoginList");
            // Set before SetLoginTable, which takes no connection argument.
            Program.PracticeConnectString = DbConnectionExt.BuildConnectionString(Server, "ToolLoginList", "sa", "stand-in");
            var login = new LoginHelper();

            // The table as CreatLoginTabele makes it (the stand-in does not yet read its bracketed types and clustered key).
            DBHelper.ExecuteNonQuery(Program.PracticeConnectString, "CREATE TABLE dbo.Login (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, LoginName nvarchar(50) NOT NULL, LoginPassword nvarchar(50) NOT NULL)");
            // After SetLoginTable the default row holds the login name "admin" and a password that
            // validates as "!123abc".
            LoginHelper.SetLoginTable();
            Assert.Equal("admin", PracticeLogin.GetDefaultLogin(Program.PracticeConnectString).LoginName);
            Assert.True(login.ValidatePassword(Program.PracticeConnectString, "!123abc"));
            // SavePassword replaces the stored value, so from here only "n3w-Pass" is expected to
            // validate.
            Assert.True(login.SavePassword(Program.PracticeConnectString, "n3w-Pass"));
            Assert.True(login.ValidatePassword(Program.PracticeConnectString, "n3w-Pass"));
            Assert.False(login.ValidatePassword(Program.PracticeConnectString, "wrong"));

            // A password kept as MD5 by an older version is accepted once and rewritten as SHA256.
            DBHelper.ExecuteNonQuery(Program.PracticeConnectString, "UPDATE Login SET LoginPassword = '" + Encryptor.GenerateMD5("old-Pass") + "'");
            // The row now holds an MD5 hash, and ValidatePassword still accepts the matching plain
            // text.
            Assert.True(login.ValidatePassword(Program.PracticeConnectString, "old-Pass"));
            // The stored value after that validation is the SHA256 hash, so the validation itself
            // rewrote the row.
            Assert.Equal(Encryptor.GenerateSHA256("old-Pass"), PracticeLogin.GetDefaultLogin(Program.PracticeConnectString).LoginPassword);
        }

        [Fact]
        public void UDLFileHelper_ReadsBackTheConnectionStringItSaved()
        {
            var file = Path.GetTempFileName();
            // The same string must come back unchanged, provider part included.
            UDLFileHelper.SaveFile(file, "Provider=SQLOLEDB.1;Data Source=127.0.0.1;Initial Catalog=PracticeList");
            Assert.Equal("Provider=SQLOLEDB.1;Data Source=127.0.0.1;Initial Catalog=PracticeList", UDLFileHelper.GetConnectionString(file));
            File.Delete(file);
        }
    }
}
