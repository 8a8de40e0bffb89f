/*
 * Either renames an existing user message folder or creates a new one, depending on the folder ID
 * given. DoInit_Fields opens a data context and, in rename mode, loads the folder and retitles the
 * dialog. DoValidation then rejects empty or already-used names. DoSave updates the loaded folder,
 * or adds a new one for the current user.
 */
using System;
using System.Windows.Forms;
using WinApp.Editors;
using WinApp.Editors.Forms;
using WinApp.Exceptions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.MessageManagement
{
    public partial class NewFolderDialog : OKCancelDialog
    {
        protected IGMDataContextWrapper _dc;
        /// <summary>
        /// A null value or one not above zero means create mode. A positive value selects rename
        /// mode, and DoInit_Fields and DoSave apply this same test.
        /// </summary>
        protected int? _userMessageFolderID;
        /// <summary>
        /// Loaded in DoInit_Fields in rename mode and changed in DoSave, so the rename path of
        /// DoSave relies on DoInit_Fields having run first.
        /// </summary>
        protected UserMessageFolder userMessageFolder;

        public NewFolderDialog()
        {
            InitializeComponent();
        }

        public NewFolderDialog(int? userMessageFolderID) : this()
        {
            _userMessageFolderID = userMessageFolderID;
        }

        protected override void DoInit_Fields()
        {
            // The context is created before the folder lookup and kept for validation and saving.
            _dc = L.Get<IGMDataContextWrapperFactory>().Create(true);

            if (_userMessageFolderID != null && _userMessageFolderID > 0)
            {
                userMessageFolder = UserMessageFolderDAO.GetSingle(_dc, _userMessageFolderID.Value);
                Text = "ReName";
                lblFolderName.Text = string.Format("Rename directory '{0}'", userMessageFolder.Name);
            }

            base.DoInit_Fields();
        }

        protected override void DoInit_Common()
        {
            // The designer sets both flags to true, and clearing them here leaves only OK and
            // Cancel.
            OKCancelPanel.ApplyButtonVisible = false;
            OKCancelPanel.ApplyNewButtonVisible = false;

            base.DoInit_Common();
        }

        protected override bool DoValidation(out string errorText)
        {
            var folderName = txtFolderName.Text;
            if (string.IsNullOrEmpty(folderName))
            {
                // Failures are thrown rather than returned through errorText, which only the base
                // call sets.
                throw new BlankRequiredFieldException("Folder Name", false);
            }

            // check for exist
            if (UserMessageFolderDAO.IsExist(_dc, folderName))
            {
                throw new Exception(string.Format("A folder with the name '{0}' already exists", folderName));
            }

            return base.DoValidation(out errorText);
        }

        protected override OperationResult DoSave(object data = null)
        {
            if (_userMessageFolderID != null && _userMessageFolderID > 0)
            {
                userMessageFolder.Name = txtFolderName.Text;

                UserMessageFolderDAO.Update(_dc, userMessageFolder);
            }
            else
            {
                // A new folder is owned by App.UserGID.
                userMessageFolder = new UserMessageFolder { Name = txtFolderName.Text, UserID = App.UserGID };

                UserMessageFolderDAO.Add(_dc, userMessageFolder);
            }

            // base.DoSave runs only after the add or update has been issued.
            return base.DoSave(data);
        }
    }
}
