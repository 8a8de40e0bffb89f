/*
 * Tests the update tool against a plain folder used as the update source. They check reading its
 * version files, moving a file through the download and upload processor managers, removing the
 * write probe, and the time-left estimate. Each test works in fresh directories from
 * TempDir.Create, and the folder settings come from FolderSetting.
 */
using System.IO;
using WinApp.Exceptions;
using WinApp.UpdateUtil.DownloadUpload;
using WinApp.UpdateUtil.DownloadUpload.Common;
using WinApp.UpdateUtil.Enums;
using Xunit;

namespace WinApp.UpdateUtil.Tests
{
    public class FolderSourceTests
    {
        private static UpdateSettingData FolderSetting(string dir)
        {
            return new UpdateSettingData { UpdateMethod = UpdateMethod.Folder, LocalFolder = dir };
        }

        [Fact]
        public void RemoteVersionReader_reads_the_version_files_of_a_folder_source()
        {
            string dir = TempDir.Create();
            // The leading line break and space before the XML declaration must be tolerated, since
            // the reader is expected to succeed on this file.
            File.WriteAllText(Path.Combine(dir, "Version.xml"), "\r\n <?xml version=\"1.0\"?><Version AppNo=\"1.2.0.0\" DBNo=\"1.0.0.5\" />");
            // Items nested in Group are expected in document order with the outer ones, while the
            // item whose No is blank is dropped.
            File.WriteAllText(Path.Combine(dir, "DBVersions.xml"), "<DBVersions><Item No=\"1.0.0.4\" /><Group><Item No=\"1.0.0.5\" /><Item No=\" \" /></Group></DBVersions>");
            var reader = new RemoteVersionReaderFactory().CreateRemoteVersionReader(FolderSetting(dir));

            var remote = reader.GetRemoteVersion();

            Assert.Equal("1.2.0.0", remote.AppNo);
            Assert.Equal("1.0.0.5", remote.DBNo);
            Assert.Equal(new[] { "1.0.0.4", "1.0.0.5" }, reader.GetItemsOfDBVersionFile());
            Assert.Equal(NewVersionType.Both, new SysVersion("1.1.0.0", "1.0.0.4").GetNewVersionType(remote, DBVersionType.WithoutDBVersion));
        }

        [Fact]
        public void RemoteVersionReader_rejects_an_invalid_or_missing_version_file()
        {
            string dir = TempDir.Create();
            var reader = new RemoteVersionReader(FolderSetting(dir));

            // Version.xml is missing, so the reader is expected to throw a SimpleException rather
            // than return null.
            var error = Assert.Throws<SimpleException>(() => reader.GetRemoteVersion());
            Assert.Equal("The file Version.xml does not exist on remote.", error.Message);

            // The same reader is reused, so GetRemoteVersion must read the file again on each
            // call; a two-part AppNo such as 1.2 then yields null instead of an exception.
            File.WriteAllText(Path.Combine(dir, "Version.xml"), "<Version AppNo=\"1.2\" DBNo=\"1.0.0.5\" />");
            Assert.Null(reader.GetRemoteVersion());
        }

        [Fact]
        public void Folder_provider_downloads_and_uploads_through_the_processor_managers()
        {
            string remote = TempDir.Create();
            string local = TempDir.Create();
            var setting = FolderSetting(remote);
            var content = new byte[5000];
            // The fixed seed makes the 5000 bytes the same on every run, and the byte-for-byte
            // comparisons rely on them.
            new System.Random(1).NextBytes(content);
            File.WriteAllBytes(Path.Combine(remote, "1.2.0.0.msp"), content);

            var download = ResourceLocation.CreateInstance(setting, UriHelper.CombineAndEncode(setting.RemoteUrlWithProtocol, "1.2.0.0.msp"));
            // The Updates subfolder does not exist yet, so the download has to create it.
            download.LocalFile = Path.Combine(local, "Updates", "1.2.0.0.msp");
            var downloader = new DownloadProcessorManager().Add(download, setting.ProxyData, true);
            // This blocks until the transfer ends, so the state, file and progress checks that
            // follow see its final result.
            downloader.WaitForConclusion();

            Assert.Equal(ProcessorState.Success, downloader.State);
            Assert.Equal(content, File.ReadAllBytes(download.LocalFile));
            Assert.Equal(100, downloader.Progress);

            var upload = ResourceLocation.CreateInstance(setting, setting.CombineRemoteUrlWithProtocol("uploaded.msp"));
            upload.LocalFile = download.LocalFile;
            var uploader = new UploadProcessorManager().Add(upload, setting.ProxyData, true);
            uploader.WaitForConclusion();

            Assert.Equal(ProcessorState.Success, uploader.State);
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(remote, "uploaded.msp")));
        }

        // Testing the write to a folder source uploads a probe file and deletes it again, on the source and locally.
        [Fact]
        public void RemoteWriter_leaves_no_probe_file_behind_in_a_folder_source()
        {
            string remote = TempDir.Create();
            string appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            // The number of XML files in the local application data folder is taken first, so a
            // probe file left there would raise the count.
            int localFiles = Directory.GetFiles(appData, "*.xml").Length;

            new RemoteWriter(FolderSetting(remote)).TestCreateDirectory("");

            Assert.Empty(Directory.GetFiles(remote));
            Assert.Equal(localFiles, Directory.GetFiles(appData, "*.xml").Length);
        }

        // The first progress report measures the rate from DateTime.MinValue, so it is tiny; the rate timer reads Left then.
        [Fact]
        public void A_processor_gives_the_time_left_after_its_first_progress_report()
        {
            var setting = FolderSetting(TempDir.Create());
            var download = ResourceLocation.CreateInstance(setting, UriHelper.CombineAndEncode(setting.RemoteUrlWithProtocol, "1.2.0.0.msp"));
            var processor = new DownloadProcessorManager().Add(download, setting.ProxyData, false);
            // These set about 9,999,000 bytes as remaining without running a transfer, so Left
            // comes only from the values set here.
            processor.FileSize = 10000000;
            processor.Transfered = 1000;

            Assert.Equal(System.TimeSpan.MaxValue, processor.Left);
        }
    }
}
