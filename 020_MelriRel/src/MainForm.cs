// The client's main window (014's IMainForm): practice login, a ribbon page that opens the screens of the parts, permissions.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AppRegistrationHelper;
using AppRegistrationHelper.Enums;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using MelriRel.DataAccess.Enums;
using MelriRel.DataControls.Toolkit;
using MelriRel.HL7Connector.Forms;
using WinApp;
using WinApp.DataAccess;
using WinApp.DataAccess.Connection;
using WinApp.Editors.Forms;
using WinApp.GeneralModules;
using WinApp.GeneralModules.Modules;
using WinApp.GeneralModules.Modules.DashboardManagement;
using WinApp.GeneralModules.Modules.MessageManagement;
using WinApp.GeneralModules.Modules.MultimediaManagement;
using WinApp.GeneralModules.Modules.ScheduleManagement;
using WinApp.GeneralModules.Modules.TaskManagement;
using WinApp.GeneralModules.Modules.WorkflowManagement;
using WinApp.Objects;
using WinApp.UICommon;
using WinApp.UpdateUtil;
using WinApp.UpdateUtil.Enums;
using Operation = WinApp.CheckAccessHelper.Operation;

namespace MelriRel
{
    /// <summary>
    /// An MDI container whose ribbon items open child forms or modal dialogs; the items that need a
    /// practice stay hidden until a login succeeds.
    /// </summary>
    public class MainForm : Form, IMainForm
    {
        private const string ProductName = "MelriRel";
        private readonly RibbonPage _ribbon = new RibbonPage { Dock = DockStyle.Top, WrapContents = true };
        // The items that need an open practice, with the operation App.CheckAccess must allow (null: any user).
        private readonly Dictionary<BarButtonItem, Operation?> _practiceItems = new Dictionary<BarButtonItem, Operation?>();
        /// <summary>
        /// Groups hidden as a whole while no practice is open; SetMenuToolbarVisibility switches
        /// them together with the items in _practiceItems.
        /// </summary>
        private readonly List<RibbonPageGroup> _practiceGroups = new List<RibbonPageGroup>();
        /// <summary>
        /// Kept so the registration form created in OnShown can show or hide the Register item.
        /// </summary>
        private readonly BarButtonItem _registerItem;
        /// <summary>
        /// Null until OnShown creates it; the About and Register lambdas read the field at click
        /// time, so they pass whatever instance exists then.
        /// </summary>
        private DefaultRegistrationForm _registrationForm;

        public MainForm()
        {
            Text = ProductName;
            ClientSize = new Size(1000, 640);
            StartPosition = FormStartPosition.CenterScreen;
            IsMdiContainer = true;
            Controls.Add(_ribbon);

            // Items added with needsPractice false stay visible with no practice open: opening a
            // practice, the list connection, logging settings, exit and the Help items.
            var file = AddGroup("Practice", false);
            AddItem(file, "Open Practice...", null, OpenPractice, false);
            // No operation, so any logged-in user sees Close Practice.
            AddItem(file, "Close Practice", null, ClosePractice);
            AddItem(file, "Backup Database...", Operation.Backup_Database, BackupDatabase);
            AddItem(file, "Practice List Connection...", null, () => ShowDialog(new PracticeListDBConnectionDialog()), false);
            AddItem(file, "Logging Settings...", Operation.Log_Settings, () => ShowDialog(new LoggingSettingDialog("Logs")));
            AddItem(file, "Exit", null, Close, false);

            var modules = AddGroup("Modules", true);
            AddItem(modules, "Messages", Operation.Messages, () => ShowChild(new MessageListForm()));
            AddItem(modules, "Message Templates", Operation.Messages, () => ShowChild(new MessageGuideListForm("Patient")));
            AddItem(modules, "Multimedia", Operation.Retrieve_Multimedia, () => ShowDialog(new MultimediaListDialog()));
            AddItem(modules, "Schedule", Operation.Retrieve_Schedule, () => ShowChild(new ScheduleForm()));
            AddItem(modules, "Tasks", Operation.Task_Retrieve, () => ShowChild(new TaskListForm()));
            AddItem(modules, "Workflows", Operation.Retrieve_Work_Flow, StartWorkflow);
            AddItem(modules, "Dashboard", Operation.Retrieve_Dashboard, () => ShowChild(new DashboardForm()));
            AddItem(modules, "Record Locks", Operation.Locked_Entities, () => ShowDialog(new LockedEntityDialog(typeof(CustomFieldEntityType), typeof(CustomFieldEntityType))));

            var settings = AddGroup("Schedule Settings", true);
            AddItem(settings, "Schedule Reasons", Operation.Retrieve_Schedule_Reasons, () => ShowDialog(new ScheduleReasonDialog()));
            AddItem(settings, "Schedule Resources", Operation.Retrieve_Schedule_Resources, () => ShowDialog(new ScheduleResourceDialog()));
            AddItem(settings, "Schedule Rooms", Operation.Retrieve_Schedule_Room, () => ShowDialog(new ScheduleRoomDialog()));
            AddItem(settings, "Schedule Statuses", Operation.Retrieve_Schedule_Status, () => ShowDialog(new ScheduleStatusDialog()));
            // The same variable is reused for a second group, which also needs a practice.
            settings = AddGroup("Settings", true);
            // The HL7 dialog gets a new data context each time it opens.
            AddItem(settings, "HL7 Connection...", Operation.Create_HL7_Connection, () => ShowDialog(new HL7ConnectionDetailForm(new MelriRel.DataAccess.DataContextWrapper(true), null)));
            // ActiveMdiChild is passed as IBaseForm; this gives null when no child is open or the
            // active child is not an IBaseForm.
            AddItem(settings, "Multimedia Storage", Operation.Multimedia_Storage_Setting, () => MultimediaStorageSettingDialog.ShowMe(this, ActiveMdiChild as IBaseForm));
            AddItem(settings, "Profile Storage", Operation.Profile_Storage_Setting, () => ProfileStorageSettingDialog.ShowMe(this, ActiveMdiChild as IBaseForm));
            AddItem(settings, "Custom Fields", Operation.Patient_Demographics_Custom_Fields, () => ShowDialog(new CustomFieldDialog()));

            var help = AddGroup("Help", false);
            // The Help items need no practice, so updates and registration work before any login.
            AddItem(help, "Update Settings...", null, () => ShowDialog(new AutoUpdateSettingDialog(DBVersionType.DBScriptInFolder)), false);
            AddItem(help, "Check for Updates", null, CheckForUpdates, false);
            AddItem(help, "About", null, () => ShowDialog(new MelriRelAboutDialog(_registrationForm)), false);
            // Kept in _registerItem so the registration form can change its visibility.
            _registerItem = AddItem(help, "Register...", null,
                () => ShowDialog(new MelriRelRegistrationDialog(ShowRegistrationDialogType.StandardRegistration, _registrationForm)), false);

            // Starts with every practice item and group hidden; Initialize shows them after a
            // login.
            SetMenuToolbarVisibility(false);
        }

        // Every menu item by caption, for the tests and the screenshot.
        public IEnumerable<BarButtonItem> MenuItems => _ribbon.Groups.SelectMany(g => g.ItemLinks).OfType<BarButtonItem>();

        /// <summary>
        /// First throws InvalidOperationException when no item has that caption; when captions
        /// repeat, the item added first wins.
        /// </summary>
        public BarButtonItem GetItem(string caption) => MenuItems.First(i => i.Caption == caption);

        /// <summary>
        /// With needsPractice set, the whole group is hidden and shown along with the practice.
        /// </summary>
        private RibbonPageGroup AddGroup(string caption, bool needsPractice)
        {
            var group = new RibbonPageGroup { Text = caption };
            _ribbon.Groups.Add(group);
            if (needsPractice)
                _practiceGroups.Add(group);
            return group;
        }

        /// <summary>
        /// A null operation means any user may use the item once a practice is open; with
        /// needsPractice false the item is never added to _practiceItems, so neither the visibility
        /// switch nor the permission check touches it.
        /// </summary>
        private BarButtonItem AddItem(RibbonPageGroup group, string caption, Operation? operation, Action open, bool needsPractice = true)
        {
            var item = new BarButtonItem { Caption = caption };
            item.ItemClick += (s, e) => open();
            group.ItemLinks.Add(item);
            if (needsPractice)
                _practiceItems.Add(item, operation);
            return item;
        }

        /// <summary>
        /// Child forms are not disposed here; each lives until it is closed, and ClosePractice
        /// closes all of them.
        /// </summary>
        private void ShowChild(Form form)
        {
            form.MdiParent = this;
            form.Show();
        }

        /// <summary>
        /// The dialog is disposed as soon as ShowDialog returns.
        /// </summary>
        private void ShowDialog(Form form)
        {
            using (form)
                form.ShowDialog(this);
        }

        // The chosen workflow opens in its instance screen for one of the client's entities (patients), picked in a find dialog.
        private void StartWorkflow()
        {
            // Two steps, a workflow and then an entity; cancelling either one ends the method
            // without opening anything.
            using (var select = new SelectWorkflowDialog())
            {
                if (select.ShowDialog(this) != DialogResult.OK)
                    return;
                // The entity list comes from the registered IEntityDetailHelper through its
                // GetEntityNamesWithoutInactive list, read with a new data context.
                var entities = L.Get<WinApp.GeneralModules.Interfaces.IEntityDetailHelper>();
                using (var find = new FindDialog(new FindDialogConfig(entities.GetEntityNamesWithoutInactive(new MelriRel.DataAccess.DataContextWrapper()),
                    false, true, null, null, null, entities.EntityTypeName, null)))
                    if (find.ShowDialog(this) == DialogResult.OK)
                        ShowDialog(new WorkflowInstanceDialog(select.SelectedWorkflowID, select.SelectedWorkflowName, find.SelectedEntity.ID));
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Built after the window is shown, with the proxy from the update settings;
            // OpenPractice then asks for a login straight away.
            _registrationForm = new DefaultRegistrationForm(this, RegistrationStorePath.MelriRel, _registerItem,
                L.Get<IUpdateSettingHelper>().GetUpdateSetting(false).ProxyData);
            _registrationForm.ChangeRegisterButtonVisibility();
            OpenPractice();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Stops message polling and the registration timer; the form or its timer may be null
            // if OnShown never got that far.
            MessageEvents.StopRefreshingMessage();
            _registrationForm?.Timer?.Stop();
            base.OnFormClosed(e);
        }

        #region IMainForm

        // After a login: the title, the menus the user may use, the message polling.
        public void Initialize()
        {
            // Initialize resets the title to product and user; OpenPractice appends the practice
            // name afterwards.
            Text = ProductName + " - " + App.UserName;
            // Order matters: all practice items are shown first and then CheckPermissions hides
            // the ones the user may not use; in the reverse order the switch would show them
            // again.
            SetMenuToolbarVisibility(true);
            CheckPermissions();
            MessageEvents.RefreshMessage(this);
        }

        public void CheckPermissions()
        {
            // Items with no operation are skipped and keep whatever visibility
            // SetMenuToolbarVisibility gave them.
            foreach (var pair in _practiceItems.Where(p => p.Value.HasValue))
                pair.Key.Visibility = App.CheckAccess(pair.Value.Value) ? BarItemVisibility.Always : BarItemVisibility.Never;
            RefreshRibbon();
        }

        public void SetMenuToolbarVisibility(bool visible)
        {
            foreach (var group in _practiceGroups)
                group.Visible = visible;
            foreach (var item in _practiceItems.Keys)
                item.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
            RefreshRibbon();
        }

        private void RefreshRibbon()
        {
            // Lays out each group's child controls and then the ribbon, so that the shown and
            // hidden items reflow.
            foreach (var group in _ribbon.Groups)
                foreach (Control strip in group.Controls)
                    strip.PerformLayout();
            _ribbon.PerformLayout();
        }

        public void OpenPractice()
        {
            // With no practice list connection, the method shows a message and returns, leaving
            // any open practice as it is.
            string practiceList = PracticeDBHelper.GetPracticeListConnectionString();
            if (string.IsNullOrWhiteSpace(practiceList))
            {
                L.Get<IMessagerWrapper>().ShowOk(this, "No practice list is set up: " + PracticeDBHelper.PracticeDBConnectionPath
                    + " (or " + PracticeDBHelper.PracticeDBListConnFile + " beside the program) holds no connection string.");
                return;
            }
            LoginDialog dialog;
            // Creating a LoginDialog reads the practice list, so a failure to reach it is caught
            // here and shown as a message.
            try
            {
                dialog = new LoginDialog(practiceList);
            }
            catch (Exception ex)
            {
                L.Get<IMessagerWrapper>().ShowOk(this, "The practice list cannot be read: " + ex.Message);
                return;
            }
            using (dialog)
            {
                // Cancel keeps the current practice open; only OK closes it and opens the chosen
                // one.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // The old practice is closed first (its children, the session and the menus)
                // before the connection strings change.
                ClosePractice();
                ConfigHelper.ConnString = dialog.Practice.ConnectionString;
                // XPO's default connection also gets the practice, so the patient picker's list
                // reads the same database.
                DevExpress.Xpo.XpoDefault.ConnectionString = ConfigHelper.ConnString; // the patient picker's server-mode list
                ClientSession.LogOn(dialog.UserName);
                Initialize();
                // Added after Initialize, which sets the title to product and user, giving
                // "MelriRel - user - practice".
                Text += " - " + dialog.Practice.Name;
            }
        }

        public void ClosePractice()
        {
            // Polling stops before the children close and the session ends.
            MessageEvents.StopRefreshingMessage();
            foreach (var child in MdiChildren)
                child.Close();
            // Logs off only after every child form has closed.
            ClientSession.LogOff();
            SetMenuToolbarVisibility(false);
            Text = ProductName;
        }

        public void BackupDatabase()
        {
            // Checked again here, although the item is already hidden from users without this
            // permission.
            if (!App.CheckAccess(Operation.Backup_Database))
                return;
            // The database name from the connection sets the default file name and the backup set
            // name; a database named Clinic gives Clinic.bak and "Clinic Full Database Backup".
            var connection = new DbConnectionExt(ConfigHelper.ConnString);
            using (var dialog = new SaveFileDialog { Filter = "Backup files (*.bak)|*.bak", FileName = connection.DatabaseName + ".bak",
                InitialDirectory = App.GetFileOrDirFullPath(WinApp.Editors.DBBackupSettingBase.Database_FolderName) })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    // Writes to the chosen file and overwrites the backup sets already in it; any
                    // failure is shown as a message and not rethrown.
                    DBHelper.BackUpDatabase(connection, new DBBackUpParameter
                    {
                        listDisks = new List<string> { dialog.FileName },
                        backupSetName = connection.DatabaseName + " Full Database Backup",
                        backupToExistingMedia = true,
                        backupExistingOverwrite = true
                    });
                    L.Get<IMessagerWrapper>().ShowOk(this, "The database is backed up to " + dialog.FileName + ".");
                }
                catch (Exception ex)
                {
                    L.Get<IMessagerWrapper>().ShowOk(this, "The backup failed: " + ex.Message);
                }
            }
        }

        public Rectangle GetClientBounds()
        {
            var bounds = ClientRectangle;
            // The client area below the ribbon: a 1000×640 client with a 100-pixel ribbon gives Y
            // 100 and a height of 540.
            return new Rectangle(bounds.X, bounds.Y + _ribbon.Height, bounds.Width, bounds.Height - _ribbon.Height);
        }

        #endregion

        private void CheckForUpdates()
        {
            var wait = L.Get<IMainWaitFormHelper>();
            // Both wait-form callbacks go through ControlHelper.Invoke with this form, so the
            // update check can show and hide the wait form as it runs.
            VersionChecker.DBScriptInFolder.UpdateManually(this, new ActionPair(
                text => ControlHelper.Invoke(this, () => wait.ShowWaitForm(this, text)),
                () => ControlHelper.Invoke(this, () => wait.HidenWaitForm(this))));
        }
    }
}
