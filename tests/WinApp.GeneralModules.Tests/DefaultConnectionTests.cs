// Record locks and shared media on the SQL Server stand-in (stubs/SqlServer), through the default connection that these DAOs open themselves.
using System.ComponentModel;
using System.Linq;
using WinApp.DataAccess.Connection;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace WinApp.GeneralModules.Tests
{
    [Collection("Default connection")]
    public class DefaultConnectionTests
    {
        private enum LockedRecord { [Description("Patient")] Patient = 3 }

        private class Record : LockableEntity { }

        // A user opens a record, which locks it for others, and closes it: the lock is gone, so another user can open it.
        [Fact]
        public void ClosingARecordReleasesTheUsersOwnLock()
        {
            ConfigHelper.ConnString = Create("GMLocksPractice", "Practice.sql");
            var config = new LockableConfig(new Record(), LockedRecord.Patient, 42);
            Assert.Equal(LockMode.LockedBySelf, EntityAccessLockDAO.Lock(config.LockableEntity, config.EntityType, config.EntityID));
            Assert.Single(EntityAccessLockDAO.GetList().ToList());

            LockableConfig.Unlock(config);

            Assert.Empty(EntityAccessLockDAO.GetList().ToList());
        }

        // Media replaced in a custom field is deleted with its content; a library (common) item it came from stays whole.
        [Fact]
        public void ReplacedMediaGoesWithItsContentButALibraryItemKeepsItsContent()
        {
            string practice = Create("GMMediaPractice", "Practice.sql");
            ConfigHelper.ConnString = practice;
            Run("GMMediaPractice", "INSERT INTO dbo.Com_Multimedia (TypeID, IsNeedSignoff, CreatedDate) VALUES (" + MultimediaType.Common.ID + ", 0, GETDATE()), (" + MultimediaType.CustomField.ID + ", 0, GETDATE()) " +
                "INSERT INTO dbo.Com_MultimediaContent (MultimediaID, Content, IsCompressed) VALUES (1, 0x01, 0), (2, 0x02, 0)");

            MultimediaDAO.DeleteNonCommonMultimedia(1);
            MultimediaDAO.DeleteNonCommonMultimedia(2);

            var read = new GMDataContext(practice);
            Assert.Equal(new[] { 1 }, read.Multimedias.Select(m => m.ID).ToList());
            Assert.Equal(new[] { 1 }, read.MultimediaContents.Select(c => c.MultimediaID).ToList());
        }
    }
}
