// Asks for a media file's shown name and category when it is imported or edited.
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WinApp.DataHelpers;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.DataControls;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.MultimediaManagement
{
    /// <summary>
    /// Opens with the given file name and category filled in. SafeFileName and CategoryID read back
    /// whatever the user leaves there.
    /// </summary>
    public class ImportOrEditMediaDialog : OKCancelDialog, IImportOrEditMediaDialog
    {
        private readonly TextEdit _name = new TextEdit { Location = new Point(90, 12), Size = new Size(260, 20) };
        private readonly MultimediaCategoryLookUpEdit _category = new MultimediaCategoryLookUpEdit { Location = new Point(90, 40), Size = new Size(260, 20) };

        public ImportOrEditMediaDialog(string safeFileName, int? categoryID)
        {
            Text = "Multimedia";
            ClientSize = new Size(370, 120);
            Controls.Add(new LabelControl { Text = "Name:", Location = new Point(12, 15) });
            Controls.Add(new LabelControl { Text = "Category:", Location = new Point(12, 43) });
            Controls.Add(_name);
            Controls.Add(_category);
            _name.Text = safeFileName;
            _category.EditValue = categoryID;
        }

        /// <summary>
        /// Trimmed, so surrounding spaces are dropped, and DoValidation checks the same trimmed
        /// name that callers receive.
        /// </summary>
        public string SafeFileName => _name.Text.Trim();
        public int? CategoryID => _category.EditValue.Get_Null_Int();

        // The name must be a valid file name and a category must be chosen.
        protected override bool DoValidation(out string errorText)
        {
            errorText = null;
            // Checks run in order and the first failure is reported: a blank name, then characters
            // a file name may not contain (for example, "scan:1" fails on the colon), then a
            // missing category.
            if (StringHelper.IsBlank(SafeFileName)) errorText = "The name can not be empty.";
            else if (SafeFileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) errorText = "The name contains invalid characters.";
            else if (CategoryID == null) errorText = "Please select a multimedia category.";
            // True only when every check passed and errorText stayed null.
            return errorText == null;
        }
    }
}
