// Bindings of the HL7 connector, loaded by the HL7 Windows service.
using MelriRel.HL7Connector.Logs;
using Ninject.Modules;

namespace MelriRel.HL7Connector
{
    public class NinjectHL7ConnectorModule : NinjectModule
    {
        public override void Load()
        {
            // Rebind drops any binding an earlier module made for the interface, so this logger is
            // used, and singleton scope gives every consumer the same instance.
            Rebind<IHL7ConnectorLogger>().To<HL7ConnectorLogger>().InSingletonScope();
            // With no scope given, each resolution creates a new factory.
            Rebind<IHL7Factory>().To<HL7Factory>();
            Rebind<WinApp.ITimerFactory>().To<WinApp.TimerFactory>();
            Rebind<WinApp.GeneralModules.ILocalMultimediaOption>().To<WinApp.GeneralModules.LocalMultimediaOption>();
        }
    }
}
