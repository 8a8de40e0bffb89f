/*
 * Creates a new practice database on a background thread. It checks the backup settings, extracts
 * an embedded backup file, restores it under a free database name on the chosen server, registers
 * the new connection in the practice list database, writes the practice record and sets the admin
 * password. StartCreating stores the inputs and queues CreatePractice, and the steps run in a
 * fixed order because later ones read the _dbName and _practiceDBInfo that earlier ones set. Each
 * step sends status lines into Log and progress into the bar through BeginInvoke. The bar's
 * PositionChanged handler raises OnPracticeCreationCompleted once every step has been counted.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web.Security;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PracticeDatabaseManage.Common;
using MelriRel.BussinessManager.Configuration;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.DataAccess;
using WinApp.DataAccess.Connection;
using WinApp.DataHelpers;
using WinApp.Editors;
using WinApp.Enums;
using WinApp.Exceptions;
using WinApp.UICommon;
using WinAppEnums = WinApp.Enums;

namespace PracticeDatabaseManage.UserControls
{
    public sealed partial class CreatePracticeControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Raised on the UI thread from progressBar_PositionChanged, and only when the step count
        /// equals the number of CreatePracticeDBStep members. A run that fails part way never
        /// raises it.
        /// </summary>
        public event EventHandler OnPracticeCreationCompleted;

        private string _practiceName;
        private string _serverName;
        private string _dbName;
        private string _adminUserPassword;
        private string _path;
        /// <summary>
        /// Appended to only on the UI thread through SetStatus. Each entry is prefixed with a CRLF,
        /// so the text starts with a line break.
        /// </summary>
        private readonly StringBuilder _log = new StringBuilder();
        public string Log { get { return _log.ToString(); } }

        /// <summary>
        /// Incremented on the worker thread by SetProgress and read on the UI thread to compute the
        /// bar position.
        /// </summary>
        private int _doneSteps;
        /// <summary>
        /// Set by AddPracticeConnectionInfoToListDatabase. AddPracticeBasicInfo and
        /// SetAdminPassword read its UDLWithSecurityInfo, so they must run after it.
        /// </summary>
        private PlainPracticeDBInfo _practiceDBInfo;

        public CreatePracticeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns at once, because the work runs on a thread pool thread. The action callback is
        /// passed as the work item's state and is invoked from that worker thread, not the UI
        /// thread. A null serverName, practiceName or dbName throws here on Trim, before anything
        /// is queued.
        /// </summary>
        public void StartCreating(string serverName, string practiceName, string dbName, string adminUserPassword,string path, Action<string, Color?> action)
        {
            _practiceName = practiceName.Trim();
            _serverName = serverName.Trim();
            // The trimmed name goes through StringHelper.RemovePunctuation, and then its spaces
            // become underscores.
            _dbName = StringHelper.RemovePunctuation(dbName.Trim()).Replace(' ', '_');
            _adminUserPassword = adminUserPassword;
            _path = path;
            ThreadPool.QueueUserWorkItem(CreatePractice, action);
        }

        /// <summary>
        /// Copies each embedded resource whose name ends in MelriRel.bak, ignoring case, to the
        /// regular backup file name. Any existing file is replaced. If several resources match, the
        /// last one written wins.
        /// </summary>
        private void ExtractDatabaseBackup()
        {
            var currentAssembly = GetType().Assembly;
            foreach (var resourceName in currentAssembly.GetManifestResourceNames())
            {
                if (resourceName.ToLower().EndsWith("MelriRel.bak".ToLower()))
                {
                    using (Stream stream = currentAssembly.GetManifestResourceStream(resourceName))
                    {
                        string folderPath = App.GetFileOrDirFullPath(DBBackupSettingBase.Database_FolderName);
                        DirectoryInfo info = new DirectoryInfo(folderPath);
                        if (!info.Exists)
                        {
                            info.Create();
                        }
                        string fileSavePath = Path.Combine(folderPath, DBBackupSettingBase.GetBackupFileName(DatabaseBackupTypes.Regular));
                        FileInfo f = new FileInfo(fileSavePath);
                        if (f.Exists)
                        {
                            f.Delete();
                        }
                        using (FileStream output = new FileStream(fileSavePath, FileMode.Create))
                        {
                            // Copies the resource in 2048-byte chunks until Read returns 0.
                            byte[] buffer = new byte[2048];
                            int count = 0;
                            while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                output.Write(buffer, 0, count);
                            }
                        }
                    }
                }
            }
        }

        private void CreatePractice(Object state)
        {
            // Any failure in the steps below ends up in the catch. The callback then gets "Create
            // database failed." with the exception message appended directly, with no separator,
            // in red.
            Action<string, Color?> action = state as Action<string, Color?>;
            try
            {
                CheckBackUpExistAndDataFolderWritePermission();
                ExtractDatabaseBackup();
                SqlConnectionStringBuilder connectionStrBuilder = null;
                try
                {
                    connectionStrBuilder = new SqlConnectionStringBuilder(PracticeDBHelper.GetPracticeListConnectionString());
                }
                catch (Exception)
                {
                    // Any failure while reading the practice list connection string is replaced by
                    // this message. The original exception is dropped.
                    throw new SimpleException("The connection to the database failed, please exit the system and configure it.");
                }
                // Only the server and catalog are replaced. Credentials and other settings come
                // from the practice list connection string.
                connectionStrBuilder.DataSource = _serverName;
                connectionStrBuilder.InitialCatalog = "master";
                connectionStrBuilder.PersistSecurityInfo = true;
                using (SqlConnection connMaster = new SqlConnection(connectionStrBuilder.ConnectionString))
                {
                    // CheckDatabaseExist may rename _dbName, so it must run before CreateDatabase
                    // and before connectionStrBuilder2 takes the name.
                    CheckDatabaseExist(connMaster);
                    CreateDatabase(connMaster);
                    // The CreateDatabaseOwner step does no work of its own. It only advances the
                    // count, so the total still reaches seven.
                    SetProgress(CreatePracticeDBStep.CreateDatabaseOwner);
                }
                SqlConnection.ClearAllPools();
                // Copies the master connection settings but points at the restored database.
                // PersistSecurityInfo keeps the credentials in the stored string.
                SqlConnectionStringBuilder connectionStrBuilder2 = new SqlConnectionStringBuilder(connectionStrBuilder.ConnectionString);
                connectionStrBuilder2.InitialCatalog = this._dbName;
                connectionStrBuilder2.PersistSecurityInfo = true;
                AddPracticeConnectionInfoToListDatabase(connectionStrBuilder2.ConnectionString);

                AddPracticeBasicInfo();
                SetAdminPassword();
                SqlConnection.ClearAllPools();
            }
            catch (Exception ex)
            {
                if (action != null)
                {
                    action("Create database failed." + ex.Message, Color.Red);
                }
                return;
            }
            if (action != null)
            {
                action("Create database successfully.", Color.Blue);
            }
        }

        /// <summary>
        /// Throws AuthenticationException if the backup XML's folder isn't writable. It throws
        /// FileNotFoundException if the XML is missing or no regular backup name is set.
        /// </summary>
        private void CheckBackUpExistAndDataFolderWritePermission()
        {
            string backupXmlFilePath = L.Get<IDBBackupSetting>().GetDBBackupXmlFilePath();
            string exceptionMessage;
            if (!IOHelper.CanDirectoryWritable(Path.GetDirectoryName(backupXmlFilePath), out exceptionMessage))
            {
                throw new AuthenticationException(exceptionMessage);
            }
            if (!File.Exists(backupXmlFilePath))
            {
                throw new FileNotFoundException(backupXmlFilePath + " does't exist.");
            }
            if (StringHelper.IsBlank(DBBackupSettingBase.GetBackupFileName(DatabaseBackupTypes.Regular)))
            {
                throw new FileNotFoundException("DefaultBackup's value isn't set in " + backupXmlFilePath);
            }
            SetStatus("The backup exists.");
            SetProgress(CreatePracticeDBStep.CheckBackUpExist);
        }

        /// <summary>
        /// Appends the smallest free number when the name is taken. For example, if Clinic and
        /// Clinic1 both exist, Clinic2 is tried next and chosen.
        /// </summary>
        private void CheckDatabaseExist(SqlConnection connMaster)
        {
            SetStatus(string.Format("Checking the database name [{0}].", _dbName));
            if (DBHelper.ExistDatabase(connMaster, this._dbName))
            {
                int i = 1;
                while (i > 0)
                {
                    string name = this._dbName + i;
                    if (!DBHelper.ExistDatabase(connMaster, name))
                    {
                        this._dbName = name;
                        break;
                    }
                    i++;
                }
            }
            SetStatus(string.Format("The database to be created is [{0}].", _dbName));
            SetProgress(CreatePracticeDBStep.CheckDatabaseExist);
        }

        private void CreateDatabase(SqlConnection connMaster)
        {
            SetStatus(string.Format("The database [{0}] is beginning to create.", _dbName));
            // Restores the regular backup file from the Data folder as _dbName, placing the files
            // under _path.
            DBHelper.RestoreDatabase(connMaster, _dbName, App.GetFileOrDirFullPath("Data\\" +
                DBBackupSettingBase.GetBackupFileName(DatabaseBackupTypes.Regular)), _path, false);
            SetStatus("The database is created.");
            SetProgress(CreatePracticeDBStep.CreateDatabase);
        }

        private void AddPracticeConnectionInfoToListDatabase(string connectionString)
        {
            try
            {
                // This connection is only used to show the list database name in the status line.
                DbConnectionExt connMaster = new DbConnectionExt(PracticeDBHelper.GetPracticeListConnectionString());
                SetStatus("Begin to add practice connection infomation [" + _practiceName + "] to the [" + connMaster.DatabaseName + "].");
                this._practiceDBInfo = PracticeDBInfoMgr.AddPractice(PracticeDBHelper.GetPracticeListConnectionString(), _practiceName, connectionString);
                SetStatus("The practice is added.");
                SetProgress(CreatePracticeDBStep.AddPracticeConnectionInfoToListDatabase);
            }
            catch (Exception err)
            {
                // The error is handled and then rethrown, so CreatePractice still reports the
                // failure.
                ExceptionHelper.HandleCatched(err);
                throw;
            }
        }

        private void AddPracticeBasicInfo()
        {
            try
            {
                SetStatus(string.Format("Begin to create practice infomation in database [{0}].", _dbName));
                // Points the shared ConfigHelper.ConnString at the new practice's database before
                // PracticeMgr.Add runs. The change is not undone afterwards.
                ConfigHelper.ConnString = _practiceDBInfo.UDLWithSecurityInfo;
                PracticeMgr.Add(_practiceName);
                SetStatus("The practice is created.");
                SetProgress(CreatePracticeDBStep.AddPracticeBasicInfo);
            }
            catch (Exception err)
            {
                ExceptionHelper.HandleCatched(err);
                throw;
            }
        }

        private void SetAdminPassword()
        {
            SetStatus(string.Format(
                "Begin to set [{0}]'s password", DataSettingKey.Admin_User_Name));
            // The membership provider is redirected to the new database, so the Membership calls
            // below act on that database's users.
            AspNetDBHelper.SetMembershipProviderConnectionString(_practiceDBInfo.UDLWithSecurityInfo);
            MembershipUser u = Membership.GetUser(DataSettingKey.Admin_User_Name);
            // Only succeeds while the admin still has the default password. If the user is missing
            // or the change fails, the creation stops and is reported as failed.
            if (u != null && L.Get<IMembershipWrapper>().ChangePassword(u, DataSettingKey.Admin_User_Default_Password, _adminUserPassword))
            {
                u.Email = DataSettingKey.Admin_Email;
                Membership.UpdateUser(u);
                DataContextWrapper context = new DataContextWrapper(false, _practiceDBInfo.UDLWithSecurityInfo);
                // ProviderUserKey is cast to Guid, and the user's names are updated through a
                // separate data context on the same connection.
                User user = UserMgr.GetSingle(context, (Guid)u.ProviderUserKey);
                user.FirstName = DataSettingKey.Admin_FirstName;
                user.LastName = DataSettingKey.Admin_LastName;
                int recordCount = 0;
                UserMgr.UpdateUser(ref recordCount, context, user);
                context.SubmitChanges();
                SetStatus("The password is set.");
            }
            else
            {
                SetStatus("The password has not been set.");
                throw new SimpleException("The password has not been set.");
            }
            // Reached only on success, because the else branch throws first.
            SetProgress(CreatePracticeDBStep.SetAdminPassword);
        }

        /// <summary>
        /// The step argument does not affect the result. The position depends only on how many
        /// calls have been made. With 7 steps, the third call gives 100*3/7 = 42 through integer
        /// division, and the seventh gives 100. Without a window handle the count still rises, but
        /// the bar is not moved.
        /// </summary>
        private void SetProgress(CreatePracticeDBStep step)
        {
            int totalSteps = Enum.GetNames(typeof(CreatePracticeDBStep)).Length;
            _doneSteps++;
            if (IsHandleCreated)
            {
                BeginInvoke(new InvokeDelegate(() => { progressBar.Position = 100 * _doneSteps / totalSteps; }));
            }
        }

        /// <summary>
        /// Fires on the UI thread after SetProgress changes the position. Completion is raised only
        /// when the seventh step has been counted.
        /// </summary>
        private void progressBar_PositionChanged(object sender, EventArgs e)
        {
            int totalSteps = Enum.GetNames(typeof(CreatePracticeDBStep)).Length;
            if (_doneSteps != totalSteps)
            {
                return;
            }

            if (OnPracticeCreationCompleted != null)
            {
                OnPracticeCreationCompleted(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Messages are dropped while the control is hidden or has no handle, so Log misses them.
        /// </summary>
        private void SetStatus(string text)
        {
            if (!Visible || !IsHandleCreated)
            {
                return;
            }
            BeginInvoke(new InvokeDelegate(() => { _log.Append("\r\n" + text); }));
        }

        /// <summary>
        /// A parameterless delegate used to wrap the lambdas passed to BeginInvoke.
        /// </summary>
        private delegate void InvokeDelegate();
        /// <summary>
        /// The member count is the total step count. Adding a member without a matching SetProgress
        /// call would keep the bar below 100 and stop the completion event.
        /// </summary>
        private enum CreatePracticeDBStep
        {
            CheckBackUpExist,
            CheckDatabaseExist ,
            CreateDatabase,
            CreateDatabaseOwner,
            AddPracticeConnectionInfoToListDatabase,
            AddPracticeBasicInfo,
            SetAdminPassword
        }
    }
}
