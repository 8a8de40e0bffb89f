// New rows of the general modules on the SQL Server stand-in (stubs/SqlServer), in 019's practice schema.
using System;
using System.Linq;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace WinApp.GeneralModules.Tests
{
    public class PracticeRowsTests
    {
        // Schedule Rooms and Message Templates: a new row is saved with its created and modified stamps; the
        // room name's length check reads the mapped column.
        [Fact]
        public void NewRoomAndTemplateSaveWithTheirStampsAndTheNameLengthComesFromTheMapping()
        {
            string practice = Create("GMRowsPractice", "Practice.sql");
            var before = DateTime.Now.AddMinutes(-1);
            var dc = new GMDataContextWrapper(new GMDataContext(practice, true));
            dc.InsertOnSubmit(new ScheduleRoom { Name = "Exam Room 1" });
            ScheduleRoomDAO.Instance.SaveOrUpdate(dc);
            MessageTemplateDAO.SaveOrUpdate(dc, new MessageTemplate { Code = "FU", Subject = "Follow-up" }, false);

            var read = new GMDataContext(practice);
            var room = read.ScheduleRooms.Single();
            var template = read.MessageTemplates.Single();
            Assert.Equal(new[] { "Exam Room 1", App.UserName, App.UserName }, new[] { room.Name, room.CreatedBy, room.ModifiedBy });
            Assert.True(room.CreatedDate > before && room.ModifiedDate > before && template.CreatedDate > before);
            Assert.Equal(App.UserName, template.CreatedBy);
            Assert.Equal(int.MaxValue, DynamicPropertyHelper.GetColumnNameLength<ScheduleResource>(x => x.Name).Length);
        }
    }
}
