/*
 * Passes one BelneTorHL7Service to ServiceBase.Run, which blocks while the service control manager
 * drives it.
 */
using System.ServiceProcess;

namespace BelneTor.HL7WindowService
{
    internal static class Program
    {
        private static void Main()
        {
            ServiceBase.Run(
                new ServiceBase[]
                {
                    new BelneTorHL7Service()
                }
                            );
        }
    }
}
