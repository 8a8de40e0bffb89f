namespace MelriRel.DrFirstWindowsService
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            System.ServiceProcess.ServiceBase[] ServicesToRun;
            ServicesToRun = new System.ServiceProcess.ServiceBase[]
            {
                new MelriRelDrFirstService()
            };
            // Blocks until the service stops. Started outside the Service Control Manager, this
            // call does not run the service.
            System.ServiceProcess.ServiceBase.Run(ServicesToRun);
        }
    }
}
