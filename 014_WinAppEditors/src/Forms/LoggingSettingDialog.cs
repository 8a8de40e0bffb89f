/*
 * Edits the exception-logging configuration. A combo box picks the target category, and its index
 * also selects the matching tab: flat file, email or database. On load, the combo is filled and
 * each tab's control is filled from the logging section. Validation checks only the selected tab's
 * control, and saving writes the category and all three controls' settings before storing the
 * configuration.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;

namespace WinApp.Editors.Forms
{
    public sealed partial class LoggingSettingDialog : OKCancelDialog
    {
        /// <summary>
        /// Subdirectory handed to the flat-file control on load, validation and save.
        /// </summary>
        private readonly string _flatFileSubDir;

        public LoggingSettingDialog(string flatFileSubDir)
        {
            InitializeComponent();
            this._flatFileSubDir = flatFileSubDir;
        }

        #region Overrides of ValidationDialog
        protected override void DoAfterLoaded()
        {
            // Items are added first so the stored category that LoadLoggingSettings selects can
            // match one of them.
            cmbTargetType.Properties.Items.Clear();
            cmbTargetType.Properties.Items.AddRange(LoggingSettingHelper.Categories);

            LoadLoggingSettings();

            OKCancelPanel.ApplyNewButtonVisible = false;
            base.OKCancelPanel.ApplyButton.AddUACShieldImage();
            base.OKCancelPanel.OkButton.AddUACShieldImage();
            base.DoAfterLoaded();
        }
        protected override bool DoValidation(out string errorText)
        {
            errorText = string.Empty;
            var index = cmbTargetType.SelectedIndex;
            // An index of -1 means no category is chosen, and 0, 1 and 2 map to the flat-file,
            // email and database controls, while any other index passes unchecked. On failure the
            // failing control's tab is brought forward.
            if (index == -1)
            {
                errorText = "Please select a type to handle the log for exceptions.";
                return false;
            }
            else if (index == 0)
            {
                if (!ucFlatFile.DoValidate(_flatFileSubDir, out errorText))
                {
                    tcLogging.SelectedTabPage = tpFlatFile;
                    return false;
                }
            }
            else if (index == 1)
            {
                if (!ucEmail.DoValidation(out errorText))
                {
                    tcLogging.SelectedTabPage = tpEmail;
                    return false;
                }
            }
            else if (index == 2)
            {
                if (!ucDatabase.DoValidation(out errorText))
                {
                    tcLogging.SelectedTabPage = tpDatabase;
                    return false;
                }
            }
            return true;
        }
        protected override OperationResult DoSave(object data = null)
        {
            // A fresh configuration is fetched, and the settings are written into it before Save
            // is called.
            var config = LoggingSettingHelper.GetLogConfig("");
            SaveLoggingSettings(config);

            LoggingSettingHelper.Save(config);
            return OperationResult.Success;
        }
        #endregion

        #region Private
        private void LoadLoggingSettings()
        {
            // Selecting the stored category raises SelectedIndexChanged, which also switches to
            // the matching tab.
            cmbTargetType.SelectedItem = LoggingSettingHelper.GetLogCategory();

            var config = LoggingSettingHelper.GetLogConfig("");
            var loggingConfiguration = config.GetSection(LoggingSettings.SectionName) as LoggingSettings;
            // Without a logging section, the controls keep their defaults even though the category
            // is already selected.
            if (loggingConfiguration == null)
                return;

            ucFlatFile.LoadLoggingSettings(loggingConfiguration, _flatFileSubDir);
            ucEmail.LoadLoggingSettings(loggingConfiguration);
            ucDatabase.LoadLoggingSettings(config, loggingConfiguration);
        }
        private void SaveLoggingSettings(Configuration config)
        {
            var loggingConfiguration = config.GetSection(LoggingSettings.SectionName) as LoggingSettings;
            LoggingSettingHelper.SetLoggingCategory(config, cmbTargetType.SelectedItem.ToString());
            // Every control writes into the section, not only the one for the selected category.
            ucFlatFile.SetLoggingSettings(loggingConfiguration, _flatFileSubDir);
            ucEmail.SetLoggingSettings(loggingConfiguration);
            ucDatabase.SaveLoggingSettings(config, loggingConfiguration);
        }
        #endregion

        private void cmbTargetType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is used directly as the tab index, so Categories must list the types
            // in tab order: flat file, email, database.
            tcLogging.SelectedTabPage = tcLogging.TabPages[cmbTargetType.SelectedIndex];
        }

    }
}
