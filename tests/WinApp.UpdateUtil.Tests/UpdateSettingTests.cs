/*
 * Checks the disk-backed update setting. With no XML file, DiskUpdateSettingHelper returns a
 * setting with UpdateMethod Unknown and creates the file; a saved FTP setting with a SOCKS5 proxy
 * then reads back field by field. The test uses the real settings file path, so it keeps any
 * existing content and puts it back in finally. The collection name shared with UpdaterTests stops
 * xunit from running the two classes at once, since both write that file.
 */
using System.IO;
using AlexPilotti.FTPS.Client.Proxy;
using AutoMapper;
using WinApp.UpdateUtil.Enums;
using Xunit;

namespace WinApp.UpdateUtil.Tests
{
    [Collection("UpdateSetting.xml")]
    public class UpdateSettingTests
    {
        /// <summary>
        /// Holding Init's result in a static field runs the Mapper setup once, when the class is
        /// first used; the test asserts on it so the setup is sure to have run.
        /// </summary>
        private static readonly object s_mapper = Init();

        private static object Init()
        {
            // The settings copy themselves with the static Mapper, which the hosting program sets up.
            Mapper.Initialize(cfg => cfg.CreateMissingTypeMaps = true);
            return new object();
        }

        [Fact]
        public void Disk_strategy_creates_the_empty_setting_then_saves_and_reads_it_back()
        {
            Assert.NotNull(s_mapper);
            string path = DiskUpdateSettingStrategy.GetXmlFilePath();
            // null records that no file existed, so finally deletes the file instead of restoring
            // it.
            string original = File.Exists(path) ? File.ReadAllText(path) : null;
            try
            {
                // Deleting forces the first read through the path that creates an empty setting.
                File.Delete(path);
                var helper = new DiskUpdateSettingHelper();

                Assert.Equal(UpdateMethod.Unknown, helper.GetUpdateSetting().UpdateMethod);
                Assert.True(File.Exists(path));

                helper.Save(new UpdateSettingData
                {
                    UpdateMethod = UpdateMethod.FTP,
                    FtpUrl = " 127.0.0.1/updates ",
                    FtpUserName = "tester",
                    FtpPassword = "secret",
                    FtpServerType = FtpServerType.SFTP,
                    FtpPort = 2222,
                    LocalFolder = "/srv/updates",
                    ProxyData = new ProxyData { ProxyType = ProxyType.Socks5, Host = "127.0.0.1", Port = 1081, NeedAuthentication = true, UserName = "pu", Password = "pp" }
                });
                var read = helper.GetUpdateSetting();

                Assert.Equal(UpdateMethod.FTP, read.UpdateMethod);
                Assert.Equal("127.0.0.1/updates", read.FtpUrl);
                Assert.Equal("ftp://127.0.0.1/updates", read.RemoteUrlWithProtocol);
                Assert.Equal(new object[] { "tester", "secret", FtpServerType.SFTP, 2222, "/srv/updates" },
                    new object[] { read.FtpUserName, read.FtpPassword, read.FtpServerType, read.FtpPort, read.LocalFolder });
                Assert.Equal(new object[] { ProxyType.Socks5, "127.0.0.1", 1081, true, "pu", "pp" },
                    new object[] { read.ProxyData.ProxyType, read.ProxyData.Host, read.ProxyData.Port, read.ProxyData.NeedAuthentication, read.ProxyData.UserName, read.ProxyData.Password });
            }
            finally
            {
                if (original == null)
                    File.Delete(path);
                else
                    File.WriteAllText(path, original);
            }
        }
    }
}
