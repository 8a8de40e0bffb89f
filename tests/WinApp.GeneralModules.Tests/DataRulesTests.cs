/*
 * Checks rules of the general modules that need no database: which update scripts are picked and
 * in what order, how reply and reply-all fill in their addresses and subject, how deleting moves a
 * message between boxes, how a workflow becomes a not-started instance, and which modules a saved
 * dashboard layout names. Each test builds its input in memory or in a fresh temp folder and
 * asserts on the result of one or two calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Modules.DashboardManagement;
using WinApp.GeneralModules.Modules.MessageManagement;
using WinApp.Objects;
using Xunit;

namespace WinApp.GeneralModules.Tests
{
    public class DataRulesTests
    {
        /// <summary>
        /// Subclasses the updater only so the test can call GetGreaterSQLScriptFiles; ExecuteFile
        /// is overridden with an empty body, so this finder never runs a script.
        /// </summary>
        private class ScriptFinder : BatchScriptUpdator
        {
            protected override void ExecuteFile(System.Data.SqlClient.SqlConnection conn, string filePath) { }
            public static List<string> Find(string version, string dir) => GetGreaterSQLScriptFiles(version, dir);
        }

        /// <summary>
        /// A GUID-named folder under the system temp path, so runs never share files; the tests
        /// delete it, with its contents, once their asserts pass.
        /// </summary>
        private static string TempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "gm-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void DatabaseUpdateRunsOnlyNewerScriptsInVersionOrder()
        {
            var dir = TempDir();
            foreach (var name in new[] { "1.2.10.0.sql.txt", "1.2.2.0.sql.txt", "1.2.0.0.sql.txt", "1.1.9.0.sql.txt", "1.3.0.0.sql", "notes.txt" })
                File.WriteAllText(Path.Combine(dir, name), "SELECT 1");

            var found = ScriptFinder.Find("1.2.0.0", dir).Select(Path.GetFileName).ToList();

            Assert.Equal(new[] { "1.2.2.0.sql.txt", "1.2.10.0.sql.txt" }, found);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ReplyToAllAddsTheSenderAndLeavesOutTheCurrentUser()
        {
            var users = new List<InactiveGuidName>
            {
                new InactiveGuidName(Guid.Empty, "me", false),
                new InactiveGuidName(Guid.NewGuid(), "Ann", false),
                new InactiveGuidName(Guid.NewGuid(), "Bob", false)
            };
            // Expected To for reply-all: the sender Carl comes first; "ann" comes back spelled as
            // in the user list ("Ann"); "me" is dropped as the current user; and "unknown", which
            // is in no list, is dropped too.
            var source = new Message { CreatedBy = "Carl", To = "me; ann;unknown; Bob", Cc = "Dora", Subject = "Lab" };
            // CreateInstance chooses a producer by operation type; each TryGet method returns true
            // and hands its value out.
            var producer = MessageForwardReplyProducer.CreateInstance(MessageOperationType.ReplyToAll, source);

            Assert.True(producer.TryGetTo(users, out var to));
            Assert.True(producer.TryGetCc(out var cc));
            Assert.True(producer.TryGetSubject(out var subject));
            Assert.Equal("Carl; Ann; Bob", to);
            Assert.Equal("Dora", cc);
            // The subject prefix is "Re:" with no space after it.
            Assert.Equal("Re:Lab", subject);
        }

        [Fact]
        public void ReplyToAFaxGoesToTheSenderAddressBeforeItsDisplayName()
        {
            // The two messages differ only in the fax message ID the first one sets: a fax reply
            // goes to the address before the parenthesised display name, and a mail reply goes to
            // CreatedBy.
            var fax = new Message { CreatedBy = "Carl", UpdoxMessageID = 7, FromEmail = "clinic@example.org (North Clinic)" };
            var mail = new Message { CreatedBy = "Carl", FromEmail = "clinic@example.org (North Clinic)" };

            // A plain reply is given no user list.
            MessageForwardReplyProducer.CreateInstance(MessageOperationType.Reply, fax).TryGetTo(null, out var faxTo);
            MessageForwardReplyProducer.CreateInstance(MessageOperationType.Reply, mail).TryGetTo(null, out var mailTo);

            Assert.Equal("clinic@example.org", faxTo);
            Assert.Equal("Carl", mailTo);
            // CreateInstance returns null for View, which has no producer.
            Assert.Null(MessageForwardReplyProducer.CreateInstance(MessageOperationType.View, mail));
        }

        [Fact]
        public void DeletingAMessageMovesItToTheDeletedBoxThenOutOfTheLists()
        {
            var message = new DataAccess.BizEntities.SimpleMessage { MessageID = 5, UserMessageID = 9, BoxTypeID = (int)DataAccess.Enums.MessageBoxType.Inbox };
            var boxes = new DataAccess.BizEntities.SimpleMessageDictionary
            {
                [DataAccess.Enums.MessageBoxType.Inbox] = new List<DataAccess.BizEntities.SimpleMessage> { message },
                [DataAccess.Enums.MessageBoxType.Deleted] = new List<DataAccess.BizEntities.SimpleMessage>()
            };

            // The first call takes the message out of the Inbox list and puts the same object into
            // the Deleted list.
            boxes.MoveToDeletedBox(message);
            Assert.Empty(boxes[DataAccess.Enums.MessageBoxType.Inbox]);
            Assert.Same(message, Assert.Single(boxes[DataAccess.Enums.MessageBoxType.Deleted]));

            // Once its BoxTypeID says Deleted, a second delete removes it from the Deleted list,
            // leaving it in no list.
            message.BoxTypeID = (int)DataAccess.Enums.MessageBoxType.Deleted;
            boxes.MoveToDeletedBox(message);
            Assert.Empty(boxes[DataAccess.Enums.MessageBoxType.Deleted]);
        }

        [Fact]
        public void AWorkflowInstanceStartsWithTheWorkflowStepsInOrderAndNotStarted()
        {
            var workflow = new Workflow { ID = 3, Name = "Referral" };
            // Tasks are added out of sequence (2 before 1), so the instance's order has to come
            // from Sequence.
            workflow.WorkflowTasks.Add(new WorkflowTask { TaskID = 2, Sequence = 2, AssignedToUserGroupID = 4 });
            workflow.WorkflowTasks.Add(new WorkflowTask { TaskID = 1, Sequence = 1 });

            var instance = workflow.CreateNotStartedWorkflowInstance(77);

            Assert.Equal("Referral", instance.WorkFlowName);
            Assert.Equal(77, instance.RelatedEntityID);
            Assert.Equal(DataAccess.Enums.WorkflowStatus.NotStarted, instance.Status);
            Assert.Equal(new[] { 1, 2 }, instance.WorkflowInstanceTasks.Select(t => t.TaskID));
            // Task 1 has no user group, so it counts as unassigned; task 2 has group 4, so it does
            // not.
            Assert.True(instance.WorkflowInstanceTasks[0].NotAssignedToUserOrUserGroup);
            Assert.False(instance.WorkflowInstanceTasks[1].NotAssignedToUserOrUserGroup);
            Assert.True(instance.WorkflowInstanceTasks.All(t => t.EditableAssignedUser));
        }

        [Fact]
        public void DashboardLayoutNamesItsModulesAndSkipsOtherItems()
        {
            var dir = TempDir();
            var file = Path.Combine(dir, "DefaultDashboard.xml");
            // Three items: two named "ID-Name" and a "Root" item with no ID prefix, which the
            // helper is expected to skip.
            File.WriteAllText(file, @"<XtraSerializer version=""1.0"">
  <property name=""Items"" iskey=""true"" value=""3"">
    <property name=""Item1"" isnull=""true"" iskey=""true""><property name=""Name"">100-Messages</property></property>
    <property name=""Item2"" isnull=""true"" iskey=""true""><property name=""Name"">Root</property></property>
    <property name=""Item3"" isnull=""true"" iskey=""true""><property name=""Name"">102-My Tasks</property></property>
  </property>
</XtraSerializer>");

            var modules = XtraLayoutXmlHelper.GetModuleIDs(file);

            // Each module name is split at its hyphen into an ID and a name, so "102-My Tasks"
            // gives 102 and "My Tasks".
            Assert.Equal(new[] { "100:Messages", "102:My Tasks" }, modules.Select(m => m.ID + ":" + m.Name));
            // A file that does not exist yields an empty list rather than an exception.
            Assert.Empty(XtraLayoutXmlHelper.GetModuleIDs(Path.Combine(dir, "missing.xml")));
            Directory.Delete(dir, true);
        }
    }
}
