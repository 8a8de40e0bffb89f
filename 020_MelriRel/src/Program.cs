// The desktop client's start: Ninject kernel, DevExpress and AutoMapper set up, the licence check, then the main window.
using System;
using System.Windows.Forms;
using AppRegistrationHelper;
using AppRegistrationHelper.Enums;
using AutoMapper;
using CommonServiceLocator;
using Ninject;
using Ninject.Modules;
using MelriRel.BussinessManager;
using MelriRel.BussinessManager.PatientNotes;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Interfaces;
using MelriRel.DataAccess.PatientNotes;
using MelriRel.DataControls;
using WinApp;
using WinApp.DataAccess;
using WinApp.Editors;
using WinApp.Editors.DXUtil;
using WinApp.GeneralModules;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;
using WinApp.UpdateUtil;

namespace MelriRel
{
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var mainForm = new MainForm();
            Initialize(mainForm);
            if (!CheckLicence())
                return;
            Application.Run(mainForm);
        }

        // What 010's BaseWindowService does for a service, for the desktop: kernel, DevExpress, AutoMapper, general modules.
        public static IKernel Initialize(MainForm mainForm)
        {
            IKernel kernel = new StandardKernel(new NinjectWinUICommonModule(), new WinAppDataAccessNinjectModule(),
                new WinAppUpdateUtilNinjectModule(), new WinAppGeneralNinjectModule(), new BelneTorDataAccessNinjectModule(),
                new DataControlNinjectModule(), new BussinessManagerNinjectModule(), new ClientNinjectModule(mainForm));
            // The note screens, command popup and form factory of the client are not in the repository yet.
            kernel.Bind<IFormFactory>().ToConstant(EmptyFormFactory.Instance);
            kernel.Bind<INoteFactory>().ToConstant(EmptyNoteFactory.Instance);
            kernel.Bind<ICommandPopupWindow>().ToConstant(EmptyCommandPopup.Instance);
            // With no practice list there is no share database: update and proxy settings come from UpdateSetting.xml only.
            if (string.IsNullOrWhiteSpace(PracticeDBHelper.GetPracticeListConnectionString()))
                kernel.Rebind<IUpdateSettingHelper>().To<DiskUpdateSettingHelper>();
            ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));

            DXHelper.InitilizateDevexpress();
            Mapper.Reset();
            Mapper.Initialize(cfg => cfg.AddProfile<MelriRel.BussinessManager.MappingProfile>());
            Entry.Instance.Initialize(true, new PatientDetailHelper(mainForm));
            return kernel;
        }

        // Asks the licence server; an unlicensed copy shows the registration dialog (trial or serial), and runs
        // only when the server then reports a licence or a running trial.
        public static bool CheckLicence()
        {
            var proxy = L.Get<IUpdateSettingHelper>().GetUpdateSetting(false).ProxyData;
            ProductState state = L.Get<IRegistrationHelper>().WriteLocalFromRemote(RegistrationStorePath.MelriRel, proxy).ProductState;
            if (state == ProductState.Licensed || state == ProductState.Trial)
                return true;
            using (var dialog = state == ProductState.TrialExpired
                ? (Form)new MelriRelRegistrationDialog(ShowRegistrationDialogType.TrialExpired, null)
                : new MelriRelTrialRegisterDialog())
                dialog.ShowDialog();
            state = L.Get<IRegistrationHelper>().WriteLocalFromRemote(RegistrationStorePath.MelriRel, proxy).ProductState;
            return state == ProductState.Licensed || state == ProductState.Trial;
        }
    }

    // What the general modules and screens resolve that the client supplies.
    public class ClientNinjectModule : NinjectModule
    {
        private readonly MainForm _mainForm;

        public ClientNinjectModule(MainForm mainForm)
        {
            _mainForm = mainForm;
        }

        public override void Load()
        {
            Bind<ITimerFactory>().To<TimerFactory>();
            Bind<IMessageService>().To<DefaultMessageService>();
            Bind<IRegistrationHelper>().To<RegistrationHelper>();
            Bind<ILocalMultimediaOption>().To<LocalMultimediaOption>();
            Bind<IDBBackupSetting>().To<DBBackupSetting>();
            Bind<ILocationHelper>().To<LocationHelper>();
            Bind<IDashboardHelper>().To<DashboardHelper>();
            Bind<IQuickAddHelper>().To<QuickAddHelper>();
            Bind<IScheduleCustomEntityControlFactory>().To<ScheduleCustomEntityControlFactory>();
            Bind<IEntityDetailHelper>().ToConstant(new PatientDetailHelper(_mainForm));
            Bind<IWorkflowHelper>().To<WorkflowHelper>();
        }
    }
}
