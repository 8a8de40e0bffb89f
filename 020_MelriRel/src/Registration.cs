// The client's licence dialogs: 015's registration and About dialogs for the MelriRel product's licence store.
using AppRegistrationHelper;
using AppRegistrationHelper.Enums;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.Modules;
using WinApp.GeneralModules.Modules.RegistrationManagement;

namespace MelriRel
{
    /// <summary>
    /// Program.CheckLicence shows this dialog for every state other than Licensed, Trial and
    /// TrialExpired. It opens the base dialog in standard registration mode and points it at the
    /// MelriRel licence store.
    /// </summary>
    public class MelriRelTrialRegisterDialog : TrialRegisterBaseDialog
    {
        public MelriRelTrialRegisterDialog() : base(ShowRegistrationDialogType.StandardRegistration)
        {
        }

        protected override RegistrationStorePath DataStorePath => RegistrationStorePath.MelriRel;
    }

    /// <summary>
    /// Program.CheckLicence builds this dialog in TrialExpired mode with a null registration form,
    /// so RegistrationForm then returns null.
    /// </summary>
    public class MelriRelRegistrationDialog : ExpiredTrialRegisterBaseDialog
    {
        private readonly IRegistrationForm _registrationForm;

        public MelriRelRegistrationDialog(ShowRegistrationDialogType type, IRegistrationForm registrationForm) : base(type, false)
        {
            _registrationForm = registrationForm;
        }

        protected override RegistrationStorePath DataStorePath => RegistrationStorePath.MelriRel;
        protected override IRegistrationForm RegistrationForm => _registrationForm;
    }

    public class MelriRelAboutDialog : BaseAboutDialog
    {
        private readonly IRegistrationForm _registrationForm;

        public MelriRelAboutDialog(IRegistrationForm registrationForm)
        {
            _registrationForm = registrationForm;
        }

        protected override RegistrationStorePath DataStorePath => RegistrationStorePath.MelriRel;
        protected override IRegistrationForm RegistrationForm => _registrationForm;
        /// <summary>
        /// A new registration dialog is built each time this property is read. It opens in standard
        /// mode and shares the About dialog's registration form.
        /// </summary>
        protected override ExpiredTrialRegisterBaseDialog ProductRegistrationDialog => new MelriRelRegistrationDialog(ShowRegistrationDialogType.StandardRegistration, _registrationForm);
    }
}
