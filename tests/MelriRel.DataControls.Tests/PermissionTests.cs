/*
 * Checks that permission-aware controls show or enable themselves only for an operation the
 * logged-on user's authorization store allows. TestApp.LogOn builds a separate authorization
 * database for each operation, grants a new user Allow on just that operation, sets App's user
 * state and refreshes its permission cache. The test then builds controls and reads their
 * Visibility or Enabled. Order matters: a bar button created before a second LogOn keeps its
 * earlier Visibility until CheckModulePermission is called on it again.
 */
using System;
using DevExpress.XtraBars;
using NetSqlAzMan;
using NetSqlAzMan.Interfaces;
using WinApp;
using WinApp.Contexts;
using WinApp.DataAccess;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;
using Operation = WinApp.CheckAccessHelper.Operation;

namespace MelriRel.DataControls.Tests
{
    public class PermissionTests
    {
        /// <summary>
        /// Non-admin helper that LogOn installs as App's _userHelper, so the results below come
        /// from the store's authorizations.
        /// </summary>
        private class TestUser : IUserHelper
        {
            public bool IsAdmin() => false;
        }

        private class TestApp : App
        {
            // Logs a non-admin user on whose store allows only the given operation.
            public static void LogOn(Operation allowed)
            {
                // A new Guid on each call, so every LogOn is a different user with no earlier
                // grants.
                var user = Guid.NewGuid();
                // The database name includes the operation, so each allowed operation gets its own
                // store instead of adding grants to one store.
                string connection = Create("PermissionAzMan" + allowed, "NetSqlAzMan.sql");
                var app = new SqlAzManStorage(connection).CreateStore("JustNotesStore", string.Empty).CreateApplication("JustNotesWinApp", string.Empty);
                // GetItemName gives the item name for the operation, and the Allow authorization
                // ties that item to the new user's SID.
                app.CreateItem(CheckAccessHelper.GetItemName(allowed), string.Empty, ItemType.Operation)
                    .CreateAuthorization(new SqlAzManSID(Guid.Empty.ToString(), true), WhereDefined.Database, new SqlAzManSID(user.ToString(), true), WhereDefined.Database, AuthorizationType.Allow, null, null);
                _userHelper = new TestUser();
                UserGID = user;
                // This runs after UserGID is set, so the cache is rebuilt for this user from this
                // connection.
                RefreshUserPermissionCache(connection, user);
            }
        }

        private class SigCheck : ProSigRequiredCheckEdit
        {
            /// <summary>
            /// Exposes the protected OnLoaded so the test can run the load step that decides
            /// Enabled without hosting the control.
            /// </summary>
            public void Load() => OnLoaded();
        }

        [Fact]
        public void BarButtonAndSignatureBoxFollowTheUsersRights()
        {
            TestApp.LogOn(Operation.Edit_Provider_Signature_Required);
            var shown = new PermissionBarButtonItem { Op = Operation.Edit_Provider_Signature_Required };
            var hidden = new PermissionBarButtonItem { Op = Operation.Delete_Patient };
            Assert.Equal(BarItemVisibility.Always, shown.Visibility);
            Assert.Equal(BarItemVisibility.Never, hidden.Visibility);
            using (var allowed = new SigCheck())
            {
                allowed.Load();
                Assert.True(allowed.Enabled);
            }

            // Switches to a user allowed only Delete_Patient; the existing 'shown' button re-reads
            // rights only through CheckModulePermission.
            TestApp.LogOn(Operation.Delete_Patient);
            shown.CheckModulePermission();
            Assert.Equal(BarItemVisibility.Never, shown.Visibility);
            using (var refused = new SigCheck())
            {
                refused.Load();
                Assert.False(refused.Enabled);
            }
        }
    }
}
