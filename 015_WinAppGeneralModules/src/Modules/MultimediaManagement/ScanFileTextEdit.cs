/*
 * Labelled text editor holding the path of a scanned file. DoValidation returns false with a user
 * message when the text is blank or the file does not exist, checking for a blank value first.
 */
using System.IO;

using WinApp.DataHelpers;

using WinApp.Editors.Controls;

namespace WinApp.GeneralModules.Modules.MultimediaManagement
{
    public class ScanFileTextEdit : LabelTextEdit
    {
        public ScanFileTextEdit()
        {
        }

        public bool DoValidation(out string errorText)
        {
            errorText = null;

            if (this.Text.IsBlank())
            {
                errorText = @"Please scan a file.";
                return false;
            }

            if (!File.Exists(this.Text))
            {
                errorText = @"The file scanned does not exist.";
                return false;
            }

            return true;
        }
    }
}
