using System.ServiceProcess;
using WinApp.DataAccess;

namespace MelriRel.MessageWindowsService
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            // The toolkit is set up before the service runs, because the wired modules reference
            // its UI types.
            WinApp.Editors.DXUtil.DXHelper.InitilizateDevexpress(true);
            ServiceBase.Run(new MelriRelMessageService());
        }
    }
}
