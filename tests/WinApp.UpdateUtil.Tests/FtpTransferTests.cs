/*
 * Runs the update utility's FTP transfer code against a real FTP server. The server is a Python
 * pyftpdlib process on a free loopback port, serving a fresh temp folder to one writable user.
 * xunit builds a new instance for each test, so every test gets its own server, started in the
 * constructor and killed in Dispose. One test uploads a random 70000-byte package, reads
 * Version.xml through RemoteVersionReader and downloads the package again. The other points at a
 * port with nothing listening and expects the download to end with an error, reported through the
 * Failed event and LastError.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using WinApp.UpdateUtil.DownloadUpload;
using WinApp.UpdateUtil.DownloadUpload.Common;
using WinApp.UpdateUtil.Enums;
using Xunit;

namespace WinApp.UpdateUtil.Tests
{
    public class FtpTransferTests : IDisposable
    {
        /// <summary>
        /// Fresh per test instance; this folder becomes the FTP root, so files written here are
        /// what the client sees.
        /// </summary>
        private readonly string _served = TempDir.Create();
        private readonly int _port = FreePort();
        private readonly Process _server;

        public FtpTransferTests()
        {
            string python = File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3";
            // -w grants write access and -d sets the root folder; the user and password must match
            // FtpSetting.
            _server = Process.Start(new ProcessStartInfo(python, $"-m pyftpdlib -i 127.0.0.1 -p {_port} -w -d \"{_served}\" -u tester -P secret")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true
            });
            // Both output pipes are drained asynchronously so the server cannot block on a full
            // pipe; the empty handler just discards the lines.
            _server.ErrorDataReceived += (s, e) => { };
            _server.BeginErrorReadLine();
            _server.BeginOutputReadLine();
            // Polls up to 100 times, 100 ms apart (about 10 seconds), until a TCP connection
            // succeeds, then returns at once.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", _port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("The FTP server did not start.");
        }

        public void Dispose()
        {
            if (!_server.HasExited)
                _server.Kill();
            // The wait is capped at five seconds so a stuck process cannot hang disposal.
            _server.WaitForExit(5000);
        }

        /// <summary>
        /// Port 0 makes the OS choose a free port, which is freed again for the caller. Nothing
        /// holds it, so another process could take it first.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private UpdateSettingData FtpSetting(int port)
        {
            // FtpUrl carries no scheme; remote paths are built from RemoteUrlWithProtocol.
            return new UpdateSettingData
            {
                UpdateMethod = UpdateMethod.FTP,
                FtpUrl = "127.0.0.1/updates",
                FtpUserName = "tester",
                FtpPassword = "secret",
                FtpServerType = FtpServerType.FTP,
                FtpPort = port
            };
        }

        [Fact]
        public void Ftp_provider_uploads_into_a_new_folder_reads_the_version_and_downloads()
        {
            var setting = FtpSetting(_port);
            string local = TempDir.Create();
            var content = new byte[70000];
            new Random(2).NextBytes(content);
            File.WriteAllBytes(Path.Combine(local, "1.2.0.0.msp"), content);

            var upload = ResourceLocation.CreateInstance(setting, UriHelper.CombineAndEncode(setting.RemoteUrlWithProtocol, "1.2.0.0.msp"));
            upload.LocalFile = Path.Combine(local, "1.2.0.0.msp");
            var uploader = new UploadProcessorManager().Add(upload, setting.ProxyData, true);
            uploader.WaitForConclusion();

            Assert.Null(uploader.LastError);
            // The upload lands in an updates subfolder of the server root, matching the path part
            // of FtpUrl.
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(_served, "updates", "1.2.0.0.msp")));

            // Written straight into the served folder, beside the uploaded package.
            File.WriteAllText(Path.Combine(_served, "updates", "Version.xml"), "<Version AppNo=\"1.2.0.0\" DBNo=\"1.0.0.0\" />");
            Assert.Equal("1.2.0.0", new RemoteVersionReader(setting).GetRemoteVersion().AppNo);

            var download = ResourceLocation.CreateInstance(setting, UriHelper.CombineAndEncode(setting.RemoteUrlWithProtocol, "1.2.0.0.msp"));
            // The Updates subfolder does not exist yet, and the download is still expected to
            // succeed there.
            download.LocalFile = Path.Combine(local, "Updates", "1.2.0.0.msp");
            var downloader = new DownloadProcessorManager().Add(download, setting.ProxyData, true);
            downloader.WaitForConclusion();

            Assert.Equal(ProcessorState.Success, downloader.State);
            Assert.Equal(content, File.ReadAllBytes(download.LocalFile));
            // FileSize must equal the 70000 bytes written.
            Assert.Equal(content.Length, downloader.FileSize);
        }

        [Fact]
        public void A_failed_connection_reports_its_error_after_the_retries()
        {
            // A freshly released port with nothing listening, so every connection attempt is
            // refused.
            var setting = FtpSetting(FreePort());
            var location = ResourceLocation.CreateInstance(setting, UriHelper.CombineAndEncode(setting.RemoteUrlWithProtocol, "1.2.0.0.msp"));
            location.LocalFile = Path.Combine(TempDir.Create(), "1.2.0.0.msp");
            Exception reported = null;
            var processor = new DownloadProcessorManager().Add(location, setting.ProxyData, false);
            // The handler is attached before Start is called, so it is in place before any failure
            // can be raised.
            processor.Failed += (s, e) => reported = e.Error;

            processor.Start();
            processor.WaitForConclusion();

            Assert.Equal(ProcessorState.EndedWithError, processor.State);
            Assert.NotNull(reported);
            Assert.Same(reported, processor.LastError);
            Assert.False(string.IsNullOrEmpty(reported.Message));
            // Reading the version from the same dead port must throw as well.
            Assert.ThrowsAny<Exception>(() => new RemoteVersionReader(setting).GetRemoteVersion());
        }
    }
}
