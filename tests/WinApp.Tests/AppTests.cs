/*
 * Checks App.CheckAccess against an authorization store built in a new database for each test.
 * CreateStorage fills the store and returns its connection string; TestApp.LogOn then sets the
 * user and admin flag and refreshes App's permission cache from that store, so the store must
 * exist before LogOn. The asserts read permissions back through App alone. A last test checks that
 * a blank folder name is rejected.
 */
using System;
using NetSqlAzMan;
using NetSqlAzMan.Interfaces;
using WinApp.Contexts;
using WinApp.DataAccess;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;
using Operation = WinApp.CheckAccessHelper.Operation;

namespace WinApp.Tests
{
    public class AppTests
    {
        /// <summary>
        /// Answers IsAdmin with the flag it was built with.
        /// </summary>
        private class TestUser : IUserHelper
        {
            private readonly bool _isAdmin;
            public TestUser(bool isAdmin) { _isAdmin = isAdmin; }
            public bool IsAdmin() => _isAdmin;
        }

        /// <summary>
        /// Derives from App so it can set _userHelper and UserGID and call
        /// RefreshUserPermissionCache from a test.
        /// </summary>
        private class TestApp : App
        {
            public static void LogOn(bool isAdmin, Guid userGID, string storage)
            {
                _userHelper = new TestUser(isAdmin);
                UserGID = userGID;
                // Runs after the helper and UserGID are set, so the refreshed cache is read for
                // this user.
                RefreshUserPermissionCache(storage, userGID);
            }
        }

        // A store where the user is allowed Create_Patient, denied Delete_Patient, and holds a role
        // that grants Retrieve_Accounting only to the role's members.
        private static string CreateStorage(Guid user, bool roleMember)
        {
            // The database name depends on roleMember, so the two tests build separate stores.
            string connection = Create(roleMember ? "AppAzManMember" : "AppAzManOther", "NetSqlAzMan.sql");
            var storage = new SqlAzManStorage(connection);
            var app = storage.CreateStore("JustNotesStore", string.Empty).CreateApplication("JustNotesWinApp", string.Empty);
            var sid = new SqlAzManSID(user.ToString(), true);
            var owner = new SqlAzManSID(Guid.Empty.ToString(), true);
            app.CreateItem(CheckAccessHelper.GetItemName(Operation.Create_Patient), string.Empty, ItemType.Operation)
                .CreateAuthorization(owner, WhereDefined.Database, sid, WhereDefined.Database, AuthorizationType.Allow, null, null);
            app.CreateItem(CheckAccessHelper.GetItemName(Operation.Delete_Patient), string.Empty, ItemType.Operation)
                .CreateAuthorization(owner, WhereDefined.Database, sid, WhereDefined.Database, AuthorizationType.Deny, null, null);
            var accounting = app.CreateItem(CheckAccessHelper.GetItemName(Operation.Retrieve_Accounting), string.Empty, ItemType.Operation);
            var role = app.CreateItem("Accountant", string.Empty, ItemType.Role);
            // The role contains the accounting operation, but the user is authorized on the role
            // only when roleMember is true.
            role.AddMember(accounting);
            if (roleMember)
                role.CreateAuthorization(owner, WhereDefined.Database, sid, WhereDefined.Database, AuthorizationType.AllowWithDelegation, null, null);
            return connection;
        }

        [Fact]
        public void CheckAccess_NonAdminGetsOnlyWhatTheStoreAllows()
        {
            var user = Guid.NewGuid();
            TestApp.LogOn(false, user, CreateStorage(user, true));

            Assert.True(App.CheckAccess(Operation.Create_Patient));
            Assert.False(App.CheckAccess(Operation.Delete_Patient));
            // Archive_Patients has no item in the store, so a non-admin is refused it.
            Assert.False(App.CheckAccess(Operation.Archive_Patients));
            // Allowed only through the Accountant role, which this user holds.
            Assert.True(App.CheckAccess(Operation.Retrieve_Accounting));
        }

        [Fact]
        public void CheckAccess_AdminPassesExceptRetrieveAccounting()
        {
            var user = Guid.NewGuid();
            TestApp.LogOn(true, user, CreateStorage(user, false));

            // The admin passes Delete_Patient, though the store denies it, and Archive_Patients,
            // which has no item.
            Assert.True(App.CheckAccess(Operation.Delete_Patient));
            Assert.True(App.CheckAccess(Operation.Archive_Patients));
            // With false as the second argument, the store's deny holds even for the admin.
            Assert.False(App.CheckAccess(Operation.Delete_Patient, false));
            // Refused because this user does not hold the Accountant role, even though the user is
            // an admin.
            Assert.False(App.CheckAccess(Operation.Retrieve_Accounting));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("  ")]
        public void CreateDirectoryUnderAppData_RejectsBlankName(string name)
        {
            // Both null and whitespace throw ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => App.CreateDirectoryUnderAppData(name));
        }
    }
}
