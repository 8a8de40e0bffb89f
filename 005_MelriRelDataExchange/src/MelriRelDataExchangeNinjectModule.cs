/*
 * A Ninject module that binds the data-exchange interfaces to their implementations. These cover
 * the CCDA and Lytec calendar-job scheduler providers, the two scheduler factories, loggers, the
 * Rcopia data access objects, an exception helper, the Lytec helper, the Updox exchange helper and
 * the DrFirst HTTP helper. Loading this module into a kernel is what makes these interfaces
 * resolvable.
 */
using Ninject;
using Ninject.Modules;
using MelriRel.DataAccess.Accessor.DrFirstTool;
using MelriRel.DataAccess.BizEntities.Jobs;
using MelriRel.DataExchange.LytecSynchronizers.Jobs;

namespace MelriRel.DataExchange
{
    public class MelriRelDataExchangeNinjectModule : NinjectModule
    {
        public override void Load()
        {
            Bind<ICCDACalendarJobSchedulerProvider>().To<DataExchange.CCDADataExchanger.Jobs.CCDACalendarJobManagerProvider>();
            Bind<ILytecCalendarJobSchedulerProvider>().To<LytecSynchronizers.Jobs.LytecPatientApptCalendarJobSchedulerProvider>();
            // ToConstant returns the one shared Instance on every resolve instead of creating a
            // new factory.
            Bind<ICCDASchedulerFactory>().ToConstant(DataExchange.CCDADataExchanger.Jobs.CCDASchedulerFactory.Instance);
            Bind<ILytecSchedulerFactory>().ToConstant(DataExchange.LytecSynchronizers.LytecSchedulerFactory.Instance);
            Bind<CCDADataExchanger.Jobs.ICCDAScheduledLogger>().To<CCDADataExchanger.Jobs.CCDAScheduledLogger>();

            Bind<IRcopiaEntityDAO>().To<RcopiaEntityDAO>();
            Bind<WinApp.DataHelpers.IExceptionHelper>().To<WinApp.DataHelpers.ExceptionHelperService>();
            Bind<IRcopiaChangedEntityDAO>().To<RcopiaChangedEntityDAO>();
            Bind<LytecSynchronizers.ILytecHelper>().To<LytecSynchronizers.LytecHelper>();
            Bind<LytecSynchronizers.ILytecLogger>().To<LytecSynchronizers.LytecLogger>();
            Bind<UpdoxDataExchanger.IUpdoxExchangeHelper>().To<UpdoxDataExchanger.BelneTorUpdoxExchangeHelper>();
            Bind<MelriRel.DataAccess.DrFirstTool.IDrFirstHttpHelper>().To<DrFirstDataExchanger.DrFirstHttpHelper>();
        }
    }
}
