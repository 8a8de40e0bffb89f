/*
 * Modal dialog hosting the user profile storage control; ShowMe opens it only when no open form is
 * passed, and saving returns the control's Save result.
 */
using System.Windows.Forms;
using WinApp.GeneralModules.Controls;
using WinApp.UICommon;
using WinApp.Editors;
using WinApp.Editors.Forms;
using WinApp.Resources;

namespace WinApp.GeneralModules.Modules
{
    public partial class ProfileStorageSettingDialog : OKCancelDialog
    {
        public ProfileStorageSettingDialog()
        {
            InitializeComponent();

            // Turns off the control's setting message while it is hosted here.
            this.ucUserProfileStorage.ShowSettingMessage = false;
        }

        public static void ShowMe(
            IWin32Window owner,
            IBaseForm openForm)
        {
            // A non-null openForm means a form is still open, so the dialog is refused.
            if (openForm != null)
            {
                Messager.ShowOk(owner, StringResources.BEFORE_CHANGING_ANY_SETTING_PLEASE_ENSURE_ALL_FORMS_ARE_CLOSED);
                return;
            }

            using (var f = new ProfileStorageSettingDialog())
                f.ShowDialog(owner);
        }

        protected override OperationResult DoSave(object data = null)
        {
            return this.ucUserProfileStorage.Save();
        }
    }
}
