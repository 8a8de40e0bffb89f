// Test support, linked into the test projects: runs one of the Python web-service stand-ins under stubs/ (copied beside
// the tests) on a free port of 127.0.0.1 for as long as the test holds it.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace MelriRel.TestSupport
{
    internal sealed class StandInServer : IDisposable
    {
        private readonly Process _process;

        public int Port { get; }

        public string Url => "http://127.0.0.1:" + Port;

        // script: e.g. "updox.py"; name: the NAME of its MELRIREL_<NAME>_PORT setting (and of MELRIREL_<NAME>_DATA,
        // its store, where data is given).
        public StandInServer(string script, string name, string data = null)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _process = Process.Start(Python(script, name, data, ""));
            _process.OutputDataReceived += (s, e) => { };
            _process.ErrorDataReceived += (s, e) => { };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            Dispose();
            throw new InvalidOperationException(script + " did not start.");
        }

        // The stand-in's script with the given arguments, its settings pointing at this server's port and store.
        public ProcessStartInfo Python(string script, string name, string data, string args)
        {
            var start = new ProcessStartInfo("python3", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, script) + "\" " + args)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            start.EnvironmentVariables["MELRIREL_" + name + "_PORT"] = Port.ToString();
            if (data != null)
                start.EnvironmentVariables["MELRIREL_" + name + "_DATA"] = data;
            return start;
        }

        public void Dispose()
        {
            if (!_process.HasExited)
                _process.Kill();
            _process.WaitForExit(5000);
        }
    }
}
