using DevExpress.LookAndFeel;
using NetSqlAzMan;
using NetSqlAzMan.Cache;
using NetSqlAzMan.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data.Linq;
using WinApp.Contexts;
using WinApp.Enums;
using WinApp.DataHelpers;

namespace WinApp {
    /// <summary>
    /// This class works the application in the background
    /// 1. stores the information of the current user
    /// 2. information if user is an admin
    /// </summary>
    public class App {

        /// <summary>access to singleton class. </summary>
        /// <value>singleton accessor</value>
        public static ProfileSetting ProfileSetting { get; private set; }

        /// <summary>
        /// Whether the user has logged into the application.
        /// </summary>
        protected static bool _isStarted;

        /// <summary>UserHelper instance</summary>
        protected static IUserHelper _userHelper;

        /// <summary>logon user name</summary>
        protected static string _userName;

        /// <summary>user gid</summary>
        public static Guid UserGID { get; protected set; }

        /// <summary>
        /// Since the user has logged in the application, here it will return the username, other wise it will return admin
        /// </summary>
        /// <value>user name</value>
        public static string UserName { get { return _isStarted ? _userName : "admin"; } }

        /// <summary>is admin role user</summary>
        /// <value>true is admin role user, otherwise false</value>
        public static bool IsAdmin => _userHelper != null && _userHelper.IsAdmin();

        /// <summary>UserHelper instance</summary>
        /// <value>UserHelper instance</value>
        public static IUserHelper UserHelper {
            get {
                return _userHelper;
            }
        }

        const string STORE_NAME = "JustNotesStore";
        const string APPLICATION_NAME = "JustNotesWinApp";

        /// <summary>
        /// The items the current user is authorized for
        /// </summary>
        static AuthorizedItem[] s_authorizedItems;
        public static void RefreshUserPermissionCache(string connString, Guid userGID, bool isUnitTest = false) {
            StorageCache c = new StorageCache(connString);
            // In unit tests the storage cache is not built before querying authorized items.
            if (!isUnitTest)
                c.BuildStorageCache();
            // The user's GID is wrapped as a SID and the cache is queried as of the current local
            // time; the result replaces any earlier cached items.
            s_authorizedItems = c.GetAuthorizedItems(STORE_NAME, APPLICATION_NAME, new SqlAzManSID(userGID.ToString(), true).StringValue, DateTime.Now);
        }

        /// <summary>is access allowed</summary>
        /// <param name="operation">operation</param>
        /// <returns>true is allowed, otherwise false</returns>
        public static bool CheckAccess(CheckAccessHelper.Operation operation) {
            // Admins bypass the item check by default, except for Retrieve_Accounting.
            return CheckAccess(operation, true);
        }

        /// <summary>is access allowed</summary>
        /// <param name="operation">operation</param>
        /// <param name="alwaysAccessableIfAdmin">
        /// the value 'true' means that operation is always accessable in admin role, 
        /// otherwise no
        /// </param>
        /// <returns>true is allowed, otherwise false</returns>
        public static bool CheckAccess(CheckAccessHelper.Operation operation, bool alwaysAccessableIfAdmin) {
            // return true directly if admin role and alwaysAccessableIfAdmin is true
            if (IsAdmin && alwaysAccessableIfAdmin &&
                !operation.Equals(CheckAccessHelper.Operation.Retrieve_Accounting))
                return true;

            // A null cache (RefreshUserPermissionCache not yet called) or an operation missing
            // from it yields false, so access is denied by default.
            AuthorizedItem item = s_authorizedItems?.FirstOrDefault(c => c.Name == CheckAccessHelper.GetItemName(operation));

            // Only Allow and AllowWithDelegation grant access; any other authorization type on a
            // matching item denies.
            return item != null && (item.Authorization == AuthorizationType.AllowWithDelegation || item.Authorization == AuthorizationType.Allow);
        }

        /// <summary>is access allowed</summary>
        /// <param name="dc">LINQ data sorrce</param>
        /// <param name="roles">roles</param>
        /// <param name="operation">operation</param>
        /// <returns>true is allowed, otherwise false</returns>
        public static bool CheckAccess(NetSqlAzMan.LINQ.NetSqlAzManStorageDataContext dc, IList<int> roles,
            CheckAccessHelper.Operation operation) {

            // Access is granted when at least one of the given role item ids has the operation,
            // matched by its enum name, as a member of type Operation.
            return dc.ItemsHierarchyView.Count(i => roles.ToArray().Contains(i.ItemId) && i.MemberName == operation.ToString() &&
                i.MemberType == NetSqlAzManItemTypes.Operation.ToString()) > 0;
        }

        private class CheckAccessHelperInner : CheckAccessHelper {
            /// <summary>constructor</summary>
            /// <param name="storageConnectionString">connectionstring</param>
            /// <param name="windowsIdentity">windows identity</param>
            public CheckAccessHelperInner(string storageConnectionString, System.Security.Principal.WindowsIdentity windowsIdentity)
                : base(storageConnectionString, windowsIdentity) {
            }
            /// <summary>constructor</summary>
            /// <param name="storageConnectionString">connectionstring</param>
            public CheckAccessHelperInner(string storageConnectionString)
                : base(storageConnectionString) {
            }
        }

        /// <summary>
        /// Save the profile setting
        /// </summary>
        /// <param name="profileSetting">setting you want to save</param>
        public static void SetProfileSetting(ProfileSetting profileSetting) {
            ProfileSetting = profileSetting;
        }

        /// <summary>
        /// Get the File or Dirictory full path
        /// </summary>
        /// <param name="fileOrDirName">name of a file or dirictory</param>
        /// <returns>full path to the file or folder specified</returns>
        public static string GetFileOrDirFullPath(string fileOrDirName) {
            // Relative to the executable's folder, not the current working directory (the domain's
            // base: under mono-service, Application.StartupPath is mono-service's own folder).
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileOrDirName);
        }

        /// <summary>
        /// Create a directory under the user's AppData/Roaming directory to
        /// store user saved files, user named files.
        /// </summary>
        /// <param name="directoryName">name of a folder</param>
        /// <returns>the full path of folder</returns>
        public static string CreateDirectoryUnderAppData(string directoryName) {
            // A blank name would resolve to the application folder itself, so it is rejected.
            if (StringHelper.IsBlank(directoryName))
                throw new ArgumentNullException("directoryName");

            // Both the application folder and the named subfolder are created if missing, so the
            // returned path is ready for use.
            return IOHelper.CreateDirectory(Path.Combine(CreateApplicationDirectoryUnderAppData(), directoryName));
        }

        /// <summary>
        /// Get the file in app data (user data)
        /// </summary>
        /// <param name="fileOrDirName">name of a file or dirictory</param>
        /// <returns>full path to the file or folder specified</returns>
        public static string GetFileInAppdata(string fileOrDirName) {
            // Unlike CreateDirectoryUnderAppData, only the application folder is created; the
            // returned file or folder itself may not exist.
            return Path.Combine(CreateApplicationDirectoryUnderAppData(), fileOrDirName);
        }

        /// <summary>
        /// Change to the relative path, please notice that the running file is located at /bin/debug, so need to figure out a way get the right path 
        /// </summary>
        /// <param name="name">path after relative path, in the format like "/SELECTED/selectedRecord.csv" </param>
        public static string GetRelativePath(string name) {
            string path = Application.StartupPath;
            string PrefixOfName = @"\";
            for (int looptime = 0; looptime <= 10; looptime++) {
                // Tries StartupPath\name, then StartupPath\..\name, up to ten parent levels
                // (eleven tries in total); returns an empty string when none exists.
                if (File.Exists(path + PrefixOfName + name)) {
                    return (path + PrefixOfName + name);
                }
                PrefixOfName = PrefixOfName + @"..\";
            }
            return "";
        }

        /// <summary>
        /// Get the ELRATIA local directory under AppData/Roaming
        /// </summary>
        /// <returns>full path to the app data</returns>
        public static string GetELRATIADirectoryUnderAppData() {
            return CreateApplicationDirectoryUnderAppData();
        }

        /// <summary>
        /// Create main app directory
        /// </summary>
        /// <returns>directory</returns>
        private static string CreateApplicationDirectoryUnderAppData() {
            // Resolves to the roaming ApplicationData folder plus Constants.ELRATIA_NAME; created on
            // first use.
            string directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Constants.ELRATIA_NAME);

            if (!Directory.Exists(directory)) {
                Directory.CreateDirectory(directory);
            }

            return directory;
        }

        public static string AppendUserID(string keyName) {
            // Scopes a key per user, e.g. "Layout" with UserID 42 becomes "Layout_42". The id is 0
            // until it is set.
            return keyName + "_" + UserID;
        }

        /// <summary>
        ///  user id.
        /// </summary>
        public static int UserID { get; protected set; }
    }
}
