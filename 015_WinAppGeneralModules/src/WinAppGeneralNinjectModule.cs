/*
 * Registers the general modules' interface-to-class bindings with Ninject, so requests for these
 * interfaces resolve to the concrete types listed here. All bindings but one use Ninject's default
 * transient scope and create a new instance per request, while IMultimediaPersister always
 * resolves to the single MultimediaPersister.Instance.
 */
using Ninject.Modules;
using Doddle.Linq.Audit.LinqToSql;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.Helpers;
using WinApp.GeneralModules.Interfaces;
using WinApp.GeneralModules.Modules.MultimediaManagement;
using WinApp.GeneralModules.Modules.ScanningHelper;
using WinApp.GeneralModules.Modules.ScheduleManagement;
using WinApp.Editors.Forms;

namespace WinApp.GeneralModules
{
    public class WinAppGeneralNinjectModule: NinjectModule
    {
        public override void Load()
        {
            Bind<IGMDataContextWrapperFactory>().To<GMDataContextWrapperFactory>();
            Bind<IGMDataContextWrapper>().To<GMDataContextWrapper>();
            Bind<ISlimCustomTabFactory>().To<SlimCustomTabFactory>();
            // Bound to an existing instance, so every request shares the same persister.
            Bind<IMultimediaPersister>().ToConstant(MultimediaPersister.Instance);
            // Script updates resolve to the ADO.NET variant, which reads each script file and runs
            // it through DBHelper.ExecuteScriptWithGo.
            Bind<IBatchScriptUpdator>().To<AdoNetScriptUpdator>();
            Bind<ITableHelper>().To<TableHelper>();
            Bind<IVersionHistoryDAO>().To<VersionHistoryDAO>();
            Bind<IPrintReportHelper>().To<PrintReportHelper>();
            Bind<IPrinterHelper>().To<PrinterHelper>();
            Bind<IGMFormFactory>().To<GMFormFactory>();
            Bind<ICameraManagerWrap>().To<CameraManagerWrap>();
            Bind<ITwainManagerWrap>().To<TwainManagerWrap>();
            Bind<IApptFormFactory>().To<ApptFormFactory>();
            Bind<IMainWaitFormHelper>().To<MainWaitFormHelper>();
        }
    }
}
