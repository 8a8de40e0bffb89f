/*
 * Edits one text box holding the log file's bare name. Loading strips any folder from the
 * flat-file listener's path. Validation rejects blank names and names with invalid file-name
 * characters. Saving hands the name and the sub-folder to LoggingSettingHelper.
 */
using System.Drawing;
using System.IO;
using DevExpress.XtraEditors;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;

namespace WinApp.Editors.Forms
{
    // The log file's name; the file is kept in the program data folder.
    public sealed class FlatFileLoggingSettingControl : BaseUserControl
    {
        private readonly TextEdit txtFileName = new TextEdit { Name = "txtFileName", Location = new Point(80, 8), Size = new Size(250, 20) };

        public FlatFileLoggingSettingControl()
        {
            Controls.Add(new LabelControl { Text = "Log file:", Location = new Point(3, 11) });
            Controls.Add(txtFileName);
            Size = new Size(340, 58);
        }

        public void LoadLoggingSettings(LoggingSettings loggingSettings, string flatFileSubDir)
        {
            // With null settings or no flat-file listener, the box shows an empty name.
            txtFileName.EditValue = Path.GetFileName(loggingSettings?.GetFlatFileTraceListenerData()?.FileName ?? string.Empty);
        }

        public bool DoValidate(string flatFileSubDir, out string errorText)
        {
            errorText = string.Empty;
            var name = txtFileName.Text;
            if (StringHelper.IsBlank(name))
            {
                errorText = "Please set the log file name.";
                return false;
            }
            // The invalid file-name characters include the path separators, so a folder cannot be
            // typed here.
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                errorText = "The log file name is not valid.";
                return false;
            }
            return true;
        }

        public void SetLoggingSettings(LoggingSettings loggingSettings, string flatFileSubDir)
        {
            LoggingSettingHelper.SetFlatFileSetting(loggingSettings, txtFileName.Text, flatFileSubDir);
        }
    }
}
