/*
 * Lets the user pick where multimedia attachments are kept (a shared server folder, the database
 * or the local computer) and stores that choice as settings. DoLoadData reads the settings into
 * the radio buttons and text boxes. Save validates the form, then writes the settings through the
 * shared data context and moves existing attachments from the old location to the new one before
 * committing. ValidateStorage must run before SaveStorageSetting, because it refreshes the flag
 * for existing multimedia that decides whether any transfer happens; Save calls them in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WinApp.DataHelpers;
using WinApp.Editors;
using WinApp.Editors.Controls;
using WinApp.Editors.Forms;
using WinApp.Exceptions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.Modules.MultimediaManagement;
using WinApp.Resources;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Controls
{
    public partial class MultimediaStorageControl : BaseUserControl
    {
        /// <summary>
        /// Hidden keeps the designer from writing this property into form code, so it keeps its
        /// default of true unless code sets it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowSettingMessage { get; set; } = true;

        /// <summary>
        /// Created in DoInit_Fields and shared by loading, validation and saving, so new setting
        /// rows added during save are committed by the same SettingDAO.Save call.
        /// </summary>
        private IGMDataContextWrapper _dc;

        /// <summary>
        /// Refreshed by every ValidateStorage call and read by SaveStorageSetting to decide whether
        /// attachments must be moved.
        /// </summary>
        private bool _isAnyMulitmedia = true;

        public MultimediaStorageControl()
        {
            InitializeComponent();
        }

        protected override void DoInit_Fields()
        {
            base.DoInit_Fields();
            _dc = L.Get<IGMDataContextWrapperFactory>().Create(true);
        }

        protected override void DoLoadData()
        {
            base.DoLoadData();

            if (ShowSettingMessage)
            {
                Messager.ShowOk(FindForm(), StringResources.BEFORE_CHANGING_ANY_SETTING_PLEASE_ENSURE_ALL_FORMS_ARE_CLOSED);
            }

            LoadMultimediaStorageSetting();
        }

        public OperationResult Save()
        {
            try
            {
                // ValidateStorage returns true, or null when the user declines the move warning,
                // or throws; null and false both stop the save here.
                bool? valiedResult = this.ValidateStorage();

                if (valiedResult != true)
                {
                    return OperationResult.Failed;
                }

                MainWaitForm.ShowWaitForm(this.ParentForm, "Saving");
                SaveStorageSetting();
            }
            catch (Exception exp)
            {
                // Hides the wait form before the error dialog is shown.
                MainWaitForm.HidenWaitForm(null);

                Messager.ShowError(this, exp);

                return OperationResult.Failed;
            }
            finally
            {
                MainWaitForm.HidenWaitForm(null);
            }

            return OperationResult.Success;
        }

        private void LoadMultimediaStorageSetting()
        {
            // The switch has no default, so a stored value that matches no case leaves the radio
            // buttons as they are.
            MultimediaStorageType multimediaStorageType =
                (MultimediaStorageType)NumericHelper.GetInt(SettingDAO.GetSingle(_dc, SettingCodes.MULTIMEDIA_STORAGE_TYPE)?.Value);

            switch (multimediaStorageType)
            {
                case MultimediaStorageType.SharedServer:
                    this.rdSharedServer.Checked = true;
                    break;
                case MultimediaStorageType.Database:
                    this.rdDatabase.Checked = true;
                    break;
                case MultimediaStorageType.LocalComputer:
                    this.rdLocal.Checked = true;
                    break;
            }

            // Each field below is filled only when its key was returned, so a missing setting
            // leaves that editor's value unchanged.
            Dictionary<string, string> multimediaSortageSettings = SettingDAO.GetValues(_dc, SettingCodes.MULTIMEDIA_STORAGE_FOLDER,
                SettingCodes.MULTIMEDIA_STORAGE_FOLDER_USERNAME, SettingCodes.MULTIMEDIA_STORAGE_FOLDER_PASSWORD,
                SettingCodes.MULTIMEDIA_STORAGE_FOLDER_DOMAIN);

            if (multimediaSortageSettings.ContainsKey(SettingCodes.MULTIMEDIA_STORAGE_FOLDER))
            { this.beServerFolder.EditValue = multimediaSortageSettings[SettingCodes.MULTIMEDIA_STORAGE_FOLDER]; }

            if (multimediaSortageSettings.ContainsKey(SettingCodes.MULTIMEDIA_STORAGE_FOLDER_USERNAME))
            { this.txtServerUserName.EditValue = multimediaSortageSettings[SettingCodes.MULTIMEDIA_STORAGE_FOLDER_USERNAME]; }

            if (multimediaSortageSettings.ContainsKey(SettingCodes.MULTIMEDIA_STORAGE_FOLDER_PASSWORD))
            { this.txtServerPassword.EditValue = multimediaSortageSettings[SettingCodes.MULTIMEDIA_STORAGE_FOLDER_PASSWORD]; }

            if (multimediaSortageSettings.ContainsKey(SettingCodes.MULTIMEDIA_STORAGE_FOLDER_DOMAIN))
            { this.txtDomain.EditValue = multimediaSortageSettings[SettingCodes.MULTIMEDIA_STORAGE_FOLDER_DOMAIN]; }
        }

        public bool? ValidateStorage(bool testConnection = false)
        {
            // The stored type is compared as a string with the current int type's ToString, so a
            // stored "2" matches a current type whose value is 2.
            string storageType = SettingDAO.GetSingle(SettingCodes.MULTIMEDIA_STORAGE_TYPE)?.Value;

            _isAnyMulitmedia = MultimediaDAO.Any(_dc);

            // The move warning is asked only for a real save while attachments exist and the
            // selected type differs from the stored one; a connection test skips it.
            if (testConnection == false && _isAnyMulitmedia)
            {
                if (storageType != GetCurrentSotrageType().ToString())
                {
                    if (Messager.ShowConfirm(this,
                            "Warning: Changing this setting will move all of the existing multimedia attachments to the new location. Doing say may take time. Click OK to continue.") != DialogResult.Yes)
                    {
                        return null;
                    }

                    return ValidateStorageCore(testConnection: false);
                }
            }

            return ValidateStorageCore(testConnection);
        }

        /// <summary>
        /// Returns true or throws a SimpleException with the message for the first failing field;
        /// it never returns false.
        /// </summary>
        private bool ValidateStorageCore(bool testConnection)
        {
            // The database and local computer choices need no folder or credentials.
            if (this.rdSharedServer.Checked == false) //no need verify
            {
                return true;
            }

            string folder = this.beServerFolder.EditValue?.ToString().Trim();
            string domain = this.txtDomain.EditValue?.ToString().Trim();
            string userName = this.txtServerUserName.EditValue?.ToString().Trim();
            string password = this.txtServerPassword.EditValue?.ToString().Trim();

            if (StringHelper.IsBlank(folder) || beServerFolder.IsSharedServerFolder() == false)
            {
                throw new SimpleException(StringResources.PLEASE_SELECT_A_FOLDER_IN_A_SHARED_SERVER);
            }

            if (StringHelper.IsBlank(domain))
            {
                throw new SimpleException("Please input Domain.");
            }

            // A plain substring test: a folder such as \\srv01\media passes with domain "srv01",
            // and fails with domain "srv02".
            if (domain != null && folder != null && folder.Contains(domain) == false)
            {
                throw new SimpleException("Server folder must be in the domain.");
            }

            if (StringHelper.IsBlank(userName))
            {
                throw new SimpleException("Please input User Name.");
            }

            if (StringHelper.IsBlank(password))
            {
                throw new SimpleException("Please input Password.");
            }

            // Opening the connection to \\domain with the typed credentials is the check itself,
            // so the block is empty and the object is disposed at once; any exception from it
            // reaches the caller. It is persistent only for a real save, not a test.
            using (var networkConnection = new NetworkConnection(@"\\" + domain, new NetworkCredential(userName, password),
                persistent: testConnection == false))
            { }

            return true;
        }

        /// <summary>
        /// Falls back to LocalComputer when neither of the other two radio buttons is checked.
        /// </summary>
        private int GetCurrentSotrageType()
        {
            if (rdSharedServer.Checked)
            { return (int)MultimediaStorageType.SharedServer; }

            if (rdDatabase.Checked)
            { return (int)MultimediaStorageType.Database; }

            return (int)MultimediaStorageType.LocalComputer;
        }

        private void SaveStorageSetting()
        {
            // Created before this method changes any Setting value, so the transfer below can
            // compare the previous type and folder with the new ones.
            var orginialStorageSettings = OriginalStorageSetting.CreateInstance();

            MultimediaCredential newMultimediaCredential = null;

            // Rows missing from the store are added here even when they are not given a value
            // below.
            Setting multimediaStorageType = GetOrAddSetting(SettingCodes.MULTIMEDIA_STORAGE_TYPE);
            Setting folderSetting = GetOrAddSetting(SettingCodes.MULTIMEDIA_STORAGE_FOLDER);
            Setting userName = GetOrAddSetting(SettingCodes.MULTIMEDIA_STORAGE_FOLDER_USERNAME);
            Setting password = GetOrAddSetting(SettingCodes.MULTIMEDIA_STORAGE_FOLDER_PASSWORD);
            Setting domain = GetOrAddSetting(SettingCodes.MULTIMEDIA_STORAGE_FOLDER_DOMAIN);

            var currentSotrageType = GetCurrentSotrageType();

            string targetFolderPath;

            // Folder and credential settings are written only for the shared server choice; for
            // the other types their stored values are left as they were.
            if (rdSharedServer.Checked)
            {
                targetFolderPath = beServerFolder.EditValue.ToString();
                folderSetting.Value = targetFolderPath;

                newMultimediaCredential = new MultimediaCredential()
                {
                    Folder = targetFolderPath,
                    DomainName = txtDomain.Text,
                    Password = txtServerPassword.Text,
                    UserName = txtServerUserName.Text
                };

                userName.Value = newMultimediaCredential.UserName;
                password.Value = newMultimediaCredential.Password;
                domain.Value = newMultimediaCredential.DomainName;
            }
            else if (rdDatabase.Checked)
            {
                targetFolderPath = null;
            }
            else
            {
                targetFolderPath = MultimediaCredential.GetLocalComputerDirectory();
            }

            multimediaStorageType.Value = currentSotrageType.ToString();

            //Data Transfer
            if (_isAnyMulitmedia)
            {
                // With the shared server kept, files are copied only when the target folder
                // differs from the previous one, using the credentials typed in this form.
                if (currentSotrageType == orginialStorageSettings.StorageType
                    && currentSotrageType == (int)MultimediaStorageType.SharedServer)
                {
                    if (!targetFolderPath.IsSame(orginialStorageSettings.Folder))
                    {
                        orginialStorageSettings.RemoteServer?.CopyServerToAnotherSeverDirectory(newMultimediaCredential, bCopySubdirectories: false);
                    }
                }
                else if (currentSotrageType != orginialStorageSettings.StorageType)
                {
                    // The types differ here, and this sum test picks the case where one side is
                    // SharedServer and the other LocalComputer; the inner test then tells which
                    // way to copy.
                    if (currentSotrageType + orginialStorageSettings.StorageType == (int)MultimediaStorageType.SharedServer + (int)MultimediaStorageType.LocalComputer) //Local->Server, Server->Local
                    {
                        if (orginialStorageSettings.StorageType == (int)MultimediaStorageType.LocalComputer)  //From Local To Server
                        {
                            newMultimediaCredential?.CopyLocalToServerDirectory(orginialStorageSettings.Folder, bCopySubdirectories: false);
                        }
                        else
                        {
                            orginialStorageSettings.RemoteServer?.CopyServerToLocalDirectory(targetFolderPath, bCopySubdirectories: false);
                        }
                    }
                    else if (orginialStorageSettings.StorageType == (int)MultimediaStorageType.Database)
                    {
                        // Database to shared server goes through the new credentials; database to
                        // local computer writes to the local directory found above.
                        if (currentSotrageType == (int)MultimediaStorageType.SharedServer)
                        {
                            newMultimediaCredential?.FormDatabaseToServerFolder();
                        }
                        else
                        {
                            MultimediaTransfer.FromDatabaseToFolder(targetFolderPath);
                        }
                    }
                    else if (orginialStorageSettings.StorageType == (int)MultimediaStorageType.SharedServer)
                    {
                        // Shared server to database, reading from the previous server location.
                        orginialStorageSettings.RemoteServer?.FromServerToDatabase();
                    }
                    else
                    {
                        // The remaining case is local computer to database, reading from the
                        // previous folder.
                        MultimediaTransfer.FromFolderToDatabase(orginialStorageSettings.Folder);
                    }
                }
            }
            //End

            SettingDAO.Save(this._dc); //Save Setting
        }

        // A setting row that does not exist yet is added to _dc, so the save inserts it.
        private Setting GetOrAddSetting(string key)
        {
            Setting setting = SettingDAO.GetSingle(this._dc, key);
            if (setting == null)
            {
                setting = new Setting();
                setting.Key = key;
                SettingDAO.AddWithoutSubmit(this._dc, setting);
            }
            return setting;
        }

        /// <summary>
        /// Only the shared server choice uses the folder, user name, password and domain editors,
        /// so they are enabled only while it is checked.
        /// </summary>
        private void rdStorageType_CheckedChanged(object sender, EventArgs e)
        {
            beServerFolder.Enabled = rdSharedServer.Checked;
            txtServerUserName.Enabled = rdSharedServer.Checked;
            txtServerPassword.Enabled = rdSharedServer.Checked;
            txtDomain.Enabled = rdSharedServer.Checked;
        }
    }
}
