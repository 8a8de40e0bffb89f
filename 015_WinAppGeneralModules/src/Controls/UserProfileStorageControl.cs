/*
 * Lets the user choose where user profiles are stored, either the local computer or a
 * shared-server folder, and keeps that choice in two Setting rows. DoInit_Fields opens an audited
 * context and loads both settings, building unsaved ones when either is missing. DoLoadData copies
 * the settings into the radio buttons and the folder editor. Save checks the folder and then
 * writes both settings through the same context, so Save needs DoInit_Fields to have run first.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WinApp.DataHelpers;
using WinApp.Editors;
using WinApp.Editors.Controls;
using WinApp.Exceptions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.Resources;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Controls
{
    public partial class UserProfileStorageControl : BaseUserControl
    {
        private IGMDataContextWrapper _dc;

        #region Settings

        private Setting _typeSetting;
        private Setting _folderSetting;
        #endregion

        /// <summary>
        /// Hidden from designer serialization, so it is never written into the designer file; while
        /// true, DoLoadData shows a warning before loading.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowSettingMessage { get; set; } = true;

        public UserProfileStorageControl()
        {
            InitializeComponent();
        }

        protected override void DoInit_Fields()
        {
            base.DoInit_Fields();

            _dc = L.Get<IGMDataContextWrapperFactory>().Create(true);

            // When the row is missing, a type setting that defaults to LocalComputer is built in
            // memory; SaveSetting adds it to the context only if its ID is zero or less.
            _typeSetting = SettingDAO.GetSingle(_dc, "USER_PROFILE_STORAGE_TYPE");
            if (_typeSetting == null)
            {
                _typeSetting = new Setting();
                _typeSetting.Key = "USER_PROFILE_STORAGE_TYPE";
                _typeSetting.Value = ((int)MultimediaStorageType.LocalComputer).ToString();
            }

            _folderSetting = SettingDAO.GetSingle(_dc, "USER_PROFILE_STORAGE_FOLDER");
            if (_folderSetting == null)
            {
                _folderSetting = new Setting();
                _folderSetting.Key = "USER_PROFILE_STORAGE_FOLDER";
            }

        }

        protected override void DoLoadData()
        {
            base.DoLoadData();

            if (this.ShowSettingMessage)
            {
                Messager.ShowOk(this, StringResources.BEFORE_CHANGING_ANY_SETTING_PLEASE_ENSURE_ALL_FORMS_ARE_CLOSED);
            }

            LoadSetting();
        }

        #region Save

        /// <summary>
        /// ValidateStorage either returns true or throws, so the settings are saved whenever no
        /// exception occurs. Any failure in validation, folder creation or the commit is shown to
        /// the user and returns Failed.
        /// </summary>
        public OperationResult Save()
        {
            try
            {
                if (this.ValidateStorage())
                {
                    SaveSetting();
                }
            }
            catch (Exception exc)
            {
                Messager.ShowError(this, exc);
                return OperationResult.Failed;
            }

            return OperationResult.Succeed;
        }
        #endregion Save

        private void LoadSetting()
        {
            if (_typeSetting == null)
            {
                rdLocal.Checked = true;
                return;
            }

            // The stored text becomes an int that is cast to the enum; any other value, such as
            // Database (2), leaves both radio buttons unchanged.
            MultimediaStorageType type = (MultimediaStorageType)NumericHelper.GetInt(_typeSetting.Value);
            if (type == MultimediaStorageType.SharedServer)
            {
                rdSharedServer.Checked = true;
                beSharedServerFolder.EditValue = _folderSetting?.Value;
            }
            else if (type == MultimediaStorageType.LocalComputer)
            {
                rdLocal.Checked = true;
            }
        }

        /// <summary>
        /// Only the shared-server choice is checked. The path must pass IsSharedServerFolder; a
        /// missing folder is created from the editor text and then checked again, and the method
        /// throws if the folder is still absent.
        /// </summary>
        private bool ValidateStorage()
        {
            if (rdSharedServer.Checked)
            {
                if (!beSharedServerFolder.IsSharedServerFolder())
                {
                    throw new SimpleException(StringResources.PLEASE_SELECT_A_FOLDER_IN_A_SHARED_SERVER);
                }

                if (!beSharedServerFolder.Exists)
                {
                    IOHelper.CreateDirectory(beSharedServerFolder.EditValue.ToString());
                }

                if (!beSharedServerFolder.Exists)
                {
                    throw new SimpleException("The path doesn't exist, please create it first.");
                }
            }

            return true;
        }

        /// <summary>
        /// For shared server, the type becomes "1" and the folder is set to the path. For local,
        /// the type becomes "3" and the folder is set to null. A setting with an ID of zero or less
        /// is added to the context, and one Save call commits both.
        /// </summary>
        private void SaveSetting()
        {
            if (rdSharedServer.Checked)
            {
                _typeSetting.Value = ((int)MultimediaStorageType.SharedServer).ToString();
                _folderSetting.Value = beSharedServerFolder.EditValue.ToString();
            }
            else
            {
                _typeSetting.Value = ((int)MultimediaStorageType.LocalComputer).ToString();
                _folderSetting.Value = null;
            }

            if (_typeSetting.ID <= 0)
            {
                SettingDAO.AddWithoutSubmit(_dc, _typeSetting);
            }

            if (_folderSetting.ID <= 0)
            {
                SettingDAO.AddWithoutSubmit(_dc, _folderSetting);
            }

            SettingDAO.Save(_dc);
        }

        /// <summary>
        /// Both radio buttons share this handler, so the folder editor stays enabled only while
        /// Shared Server is checked.
        /// </summary>
        private void rdStorageType_CheckedChanged(object sender, EventArgs e)
        {
            beSharedServerFolder.Enabled = this.rdSharedServer.Checked;
        }
    }
}
