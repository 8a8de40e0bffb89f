using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace WinApp.GeneralModules.DataAccess
{
    public static class ComputerHelper
    {
        // This machine's first IPv4 address (the loopback address when it has none), recorded with entity locks.
        public static string GetIPAddress()
        {
            try
            {
                var address = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
                return (address ?? IPAddress.Loopback).ToString();
            }
            catch (SocketException)
            {
                return IPAddress.Loopback.ToString();
            }
        }
    }
}
