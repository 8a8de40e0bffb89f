using System.IO;
using System.Linq;
using WinApp.UpdateUtil.Enums;
using Xunit;

namespace WinApp.UpdateUtil.Tests
{
    public class VersionTests
    {
        [Theory]
        [InlineData("1.0.0.1", "1.0.0.2", true)]
        [InlineData("1.0.0.9", "1.0.0.10", true)]
        [InlineData("1.2.0.0", "1.2.0.0", false)]
        [InlineData("2.0.0.0", "1.9.9.9", false)]
        [InlineData("", "1.0.0.0", false)]
        public void IsRightVersionGreater_compares_numerically(string left, string right, bool expected)
        {
            Assert.Equal(expected, VersionComparer.IsRightVersionGreater(left, right));
        }

        [Theory]
        [InlineData("1.2.3.4", true)]
        [InlineData("1.2.3", false)]
        [InlineData("1.2.x.4", false)]
        public void IsValidVersion_needs_four_numbers(string version, bool expected)
        {
            Assert.Equal(expected, VersionComparer.IsValidVersion(version));
        }

        [Fact]
        public void GetGreaterSQLScriptFiles_selects_newer_scripts_in_version_order()
        {
            string dir = TempDir.Create();
            foreach (var name in new[] { "1.0.0.1.sql.txt", "1.0.0.10.sql.txt", "1.0.0.2.sql.txt", "0.9.0.0.sql.txt", "1.0.0.3.txt" })
                File.WriteAllText(Path.Combine(dir, name), "select 1");

            var files = VersionComparer.GetGreaterSQLScriptFiles("1.0.0.1", dir).Select(Path.GetFileName).ToList();

            Assert.Equal(new[] { "1.0.0.2.sql.txt", "1.0.0.10.sql.txt" }, files);
            Assert.Empty(VersionComparer.GetGreaterSQLScriptFiles("1.0.0.1", Path.Combine(dir, "missing")));
        }

        /// <summary>
        /// Rows: both versions rising with WithoutDBVersion gives Both. A DB-only rise counts with
        /// DBScriptEmbeddedInMsp but gives None with DBScriptInFolder, where only an app rise is
        /// reported.
        /// </summary>
        [Theory]
        [InlineData("1.0.0.0", "1.0.0.0", "1.1.0.0", "1.0.0.1", DBVersionType.WithoutDBVersion, NewVersionType.Both)]
        [InlineData("1.0.0.0", "1.0.0.0", "1.0.0.0", "1.0.0.1", DBVersionType.DBScriptEmbeddedInMsp, NewVersionType.NewDBVersion)]
        [InlineData("1.0.0.0", "1.0.0.0", "1.1.0.0", "1.0.0.0", DBVersionType.WithoutDBVersion, NewVersionType.NewApplication)]
        [InlineData("1.0.0.0", "1.0.0.0", "1.0.0.0", "1.0.0.1", DBVersionType.DBScriptInFolder, NewVersionType.None)]
        [InlineData("1.0.0.0", "1.0.0.0", "1.1.0.0", "1.0.0.1", DBVersionType.DBScriptInFolder, NewVersionType.NewApplication)]
        public void GetNewVersionType_follows_the_db_version_type(string localApp, string localDb, string remoteApp, string remoteDb, DBVersionType type, NewVersionType expected)
        {
            var local = new SysVersion(localApp, localDb);

            Assert.Equal(expected, local.GetNewVersionType(new SysVersion(remoteApp, remoteDb), type));
            // A null remote version must give None for every DBVersionType in the table.
            Assert.Equal(NewVersionType.None, local.GetNewVersionType(null, type));
        }
    }
}
