/*
 * Text editor whose value is the path of a file to import. DoValidation returns false with a user
 * message when the path is blank or names no existing file.
 */
using System.IO;

using DevExpress.XtraEditors;

using WinApp.DataHelpers;

namespace WinApp.GeneralModules.Modules.MultimediaManagement
{
public class ImportFileTextEdit : TextEdit
{
    public ImportFileTextEdit()
    {
    }

    public bool DoValidation(out string errorText)
    {
        errorText = null;
        if (this.Text.IsBlank())
        {
            errorText = @"Please select the file to be imported.";
            return false;
        }

        if (!File.Exists(this.Text))
        {
            errorText = @"The file to be imported does not exist.";
            return false;
        }

        return true;
    }
}
}
