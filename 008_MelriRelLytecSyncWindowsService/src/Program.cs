/*
 * Starts the Windows service process, running LytecSyncService as its only service.
 */
using System.ServiceProcess;

namespace MelriRel.LytecSyncWindowsService
{
    internal static class Program
    {
        private static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new LytecSyncService() });
        }
    }
}
