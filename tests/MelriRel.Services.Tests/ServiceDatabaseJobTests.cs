// The services' database jobs, through their own code, on the SQL Server stand-in (stubs/SqlServer), which .ci/run starts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data.SqlClient;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using HL7Lib;
using MelriRel.BussinessManager.WindowService;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities.Jobs;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.HL7;
using MelriRel.DataAccess.SchedulerJob;
using MelriRel.HL7Connector.Forms;
using WinApp;
using WinApp.DataAccess;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace MelriRel.Services.Tests
{
    /// <summary>
    /// Drives the message, HL7 and source-database sync services through their non-public entry
    /// points by reflection, against fresh databases, then checks rows and files. The HL7 and sync
    /// tests write the services' database list file at one shared path and delete it at the end;
    /// they rely on xUnit running the tests of one class one after another. Each test resets
    /// AutoMapper's static configuration before it creates its service.
    /// </summary>
    public class ServiceDatabaseJobTests
    {
        /// <summary>
        /// Opens its own connection for one query and returns the first column of the first row
        /// boxed; asserts must therefore compare COUNT results with an int and bit columns with a
        /// bool.
        /// </summary>
        static object Scalar(string conn, string sql)
        {
            using (var c = new SqlConnection(conn)) { c.Open(); return DBHelper.ExecuteScalar(c, sql); }
        }

        /// <summary>
        /// Fixed GUIDs for the membership application and its one user; messages are addressed to
        /// this user by name, and the inbox assert looks it up by this UserId.
        /// </summary>
        const string AppId = "5b0d7e52-8c1a-4f0e-9a43-1e2f3a4b5c6d", Nurse = "7a9e3c41-2b6d-4e8f-a1c3-5d7e9f1a2b3c";

        [Fact]
        public void MessageService_SendsTodaysPendingMessagesOnly()
        {
            var conn = Create("ServiceMessageJob", "Membership.sql", "Practice.sql");
            // Registers one approved, unlocked membership user named Nurse, the name the messages
            // below put in To.
            DBHelper.ExecuteNonQuery(conn, "INSERT INTO dbo.aspnet_Applications (ApplicationId, ApplicationName, LoweredApplicationName) VALUES ('" + AppId + "', 'MelriRel', 'melrirel') " +
                "INSERT INTO dbo.aspnet_Users (ApplicationId, UserId, UserName, LoweredUserName, LastActivityDate) VALUES ('" + AppId + "', '" + Nurse + "', 'Nurse', 'nurse', GETDATE()) " +
                "INSERT INTO dbo.aspnet_Membership (ApplicationId, UserId, Password, PasswordSalt, IsApproved, IsLockedOut, CreateDate, LastLoginDate, LastPasswordChangedDate, LastLockoutDate, " +
                "FailedPasswordAttemptCount, FailedPasswordAttemptWindowStart, FailedPasswordAnswerAttemptCount, FailedPasswordAnswerAttemptWindowStart) " +
                "VALUES ('" + AppId + "', '" + Nurse + "', 'x', 'x', 1, 0, GETDATE(), GETDATE(), GETDATE(), GETDATE(), 0, GETDATE(), 0, GETDATE())");
            // {0} is both the subject and the key the second statement uses to find the message's
            // ID, so the two subjects must differ; each message starts unsent with one row in box
            // 4 for its sender.
            const string insert = "INSERT INTO dbo.Tol_Message (SenderID, [To], Subject, PriorityID, SentOn, IsSent, FaxBusyAttempt, IsForwarded, IsPrinted, IsCopiedToPatient) " +
                "VALUES ('00000000-0000-0000-0000-000000000000', 'Nurse', '{0}', 1, @SentOn, 0, 0, 0, 0, 0) " +
                "INSERT INTO dbo.Tol_UserMessage (MessageID, UserID, BoxTypeID, IsRead) SELECT ID, SenderID, 4, 0 FROM dbo.Tol_Message WHERE Subject = '{0}'";
            // SentOn as the client writes it, a datetime parameter.
            using (var c = new SqlConnection(conn))
            {
                c.Open();
                // The two messages differ only in SentOn, one now and one a day earlier; only
                // today's may be sent.
                foreach (var day in new[] { "today", "yesterday" })
                {
                    var cmd = new SqlCommand(string.Format(insert, day), c);
                    cmd.Parameters.AddWithValue("@SentOn", day == "today" ? DateTime.Now : DateTime.Now.AddDays(-1));
                    cmd.ExecuteNonQuery();
                }
            }

            // Clears AutoMapper's static configuration, which an earlier test in the same process
            // may have set, before the service sets up its own.
            AutoMapper.Mapper.Reset();
            var service = new MelriRel.MessageWindowsService.MelriRelMessageService();
            // The connection string of this entry is the database the asserts later read.
            var practice = new ServicePracticeInfo(Guid.NewGuid(), "PracticeList", 1, conn);
            var flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // Invokes the private handler of the practice-list timer with this one practice
            // instead of waiting for the timer; it must create exactly one message timer.
            service.GetType().GetMethod("tmrPractice_GotPractice", flags).Invoke(service, new object[] { service.tmrPractice, new ServiceGotPracticeInfoArgs(new List<ServicePracticeInfo> { practice }) });
            var timer = Assert.Single((ServiceConnectionStringTimerCollection)service.GetType().GetField("_messageTimers", flags).GetValue(service));
            // Stopping the timer keeps its own ticks from running the job alongside the direct
            // call below.
            timer.Stop();
            // Runs the message job once, synchronously; null takes the place of the elapsed-event
            // arguments.
            service.GetType().GetMethod("tmrMessage_Elapsed", flags).Invoke(service, new object[] { timer, null });

            // Scalar returns the bit column as a bool, so the expected value is true rather than
            // 1.
            Assert.Equal(true, Scalar(conn, "SELECT IsSent FROM dbo.Tol_Message WHERE Subject = 'today'"));
            // The pending row gives way to an Inbox row (3) for each recipient.
            Assert.Equal(1, Scalar(conn, "SELECT COUNT(*) FROM dbo.Tol_UserMessage u JOIN dbo.Tol_Message m ON m.ID = u.MessageID WHERE m.Subject = 'today'"));
            // The one row left is the inbox row for the user named in To.
            Assert.Equal(1, Scalar(conn, "SELECT COUNT(*) FROM dbo.Tol_UserMessage u JOIN dbo.Tol_Message m ON m.ID = u.MessageID WHERE m.Subject = 'today' AND u.BoxTypeID = 3 AND u.UserID = '" + Nurse + "'"));
            // A day-old pending message stays unsent.
            Assert.Equal(false, Scalar(conn, "SELECT IsSent FROM dbo.Tol_Message WHERE Subject = 'yesterday'"));
        }

        // From the service's own pass over WindowsServiceDBConnection.xml: the practice is added and its import job runs. A
        // connection set up through the program's connection import takes a new patient from an ADT^A04 and that patient's
        // appointment from an SIU^S12 into the practice database and archives both files; a file that holds no HL7 message
        // goes to the error folder.
        [Fact]
        public void HL7Service_ImportsADTAndSIUFilesAndMovesAMalformedOneToTheErrorFolder()
        {
            // The list database's single PracticeDBInfo row carries the practice's connection
            // string as UDL; that row is how the service reaches the practice.
            var practice = Create("ServiceHL7Job", "Membership.sql", "Practice.sql");
            var list = Create("ServiceHL7List", "PracticeList.sql");
            DBHelper.ExecuteNonQuery(list, "INSERT INTO dbo.PracticeDBInfo (PracticeName, UDL, CreatedDate) VALUES ('HL7 Clinic', '" + practice + "', GETDATE())");
            // A new temp folder per run, so files left by earlier runs cannot satisfy the waits
            // below.
            var dir = Path.Combine(Path.GetTempPath(), "hl7job-" + Guid.NewGuid().ToString("N"));
            foreach (var d in new[] { "in", "archive", "error" }) Directory.CreateDirectory(Path.Combine(dir, d));

            // One incoming connection: the patient is found by PID-3 (code), the appointment by SCH-1 (placer ID).
            var connection = new HL7Connection { Name = "Front desk", MessageType = "ADT", Version = "2.5", Destination = (int)HL7Destination.Importing,
                IncomingDirectory = dir + "/in", ArchiveDirectory = dir + "/archive", ErrorDirectory = dir + "/error" };
            connection.EntityMatchings.Add(new HL7ConnectionEntityMatching { Type = (int)HL7EntityMatchingType.Patient, Sequence = "PID-3-1", InternalFieldID = ExcelPatientFieldID.Code.ID });
            connection.EntityMatchings.Add(new HL7ConnectionEntityMatching { Type = (int)HL7EntityMatchingType.Schedule, Sequence = "SCH-1-1", InternalFieldID = ScheduleFieldID.HL7UniqueID.ID });
            // Sequences are field-component: in SCH, 11-4 reads the fourth component of field 11,
            // which in the S12 below holds the start stamp, and 11-5 the end; 7-2 reads the visit
            // text.
            var layout = new (string Code, (string, FieldID)[] Fields)[] {
                ("SCH", new (string, FieldID)[] { ("1-1", ScheduleFieldID.HL7UniqueID), ("7-2", ScheduleFieldID.Subject), ("11-4", ScheduleFieldID.StartTime), ("11-5", ScheduleFieldID.EndTime) }),
                ("PID", new (string, FieldID)[] { ("3-1", ExcelPatientFieldID.Code), ("5-1", PatientFieldID.LastName), ("5-2", PatientFieldID.FirstName), ("7", PatientFieldID.Birthday), ("8", PatientFieldID.Sex),
                    ("11-1", PatientFieldID.AddressLine1), ("11-3", PatientFieldID.City), ("11-5", PatientFieldID.ZipCode), ("13-1", PatientFieldID.HomePhone), ("13-4", PatientFieldID.HomeEmail) }) };
            // SortOrder follows the layout index, so SCH is segment 0 and PID segment 1.
            for (var i = 0; i < layout.Length; i++)
            {
                var segment = new HL7ConnectionSegment { Code = layout[i].Code, SegmentType = (int)HL7SegmentType.Segment, SortOrder = i };
                // InternalFieldID is stored as the field's ID in string form.
                foreach (var (sequence, field) in layout[i].Fields) segment.SequenceMappings.Add(new HL7SegmentSequenceMapping { Sequence = sequence, InternalFieldID = field.ID.ToString() });
                connection.Segments.Add(segment);
            }
            // Writes the connection with its segments, mappings and matchings to the practice
            // database, where the service reads it.
            HL7ConnectionXml.SaveOrUpdate(new DataContextWrapper(false, practice), new List<HL7Connection> { connection }, null, false);
            // One HL7Interval row per connection, with a receive interval of one second, so each
            // wait of up to 30 s below (60 × 500 ms) covers many polls.
            DBHelper.ExecuteNonQuery(practice, "INSERT INTO dbo.HL7Interval (ConnectionIDs, CreatedDate, ModifiedDate, SendIntervalSecond, ReceiveIntervalSecond) SELECT CONVERT(nvarchar(10), ID), GETDATE(), GETDATE(), 0, 1 FROM dbo.HL7Connection");

            // The malformed file is in place before the service starts.
            File.WriteAllText(Path.Combine(dir, "in", "broken.hl7"), "this is not an HL7 message");
            // The files arrive one after the other, so the appointment finds the patient registered before it.
            void Arrive(string name, params string[] segments)
            {
                // Segments are joined with carriage returns, the HL7 segment separator; the file
                // is written outside in and then moved, so the service never picks up a
                // half-written file.
                File.WriteAllText(Path.Combine(dir, name), string.Join("\r", segments));
                File.Move(Path.Combine(dir, name), Path.Combine(dir, "in", name));
                // It leaves the folder for a temp copy before it is parsed: wait until it is archived (or refused).
                for (var i = 0; i < 60 && !File.Exists(Path.Combine(dir, "archive", name)) && !File.Exists(Path.Combine(dir, "error", name)); i++) Thread.Sleep(500);
            }
            // The services read their database list from the file at this path; the test writes it
            // and deletes it once the service is stopped.
            var listFile = App.GetFileOrDirFullPath(ServicePracticeListXmlFileMgr.WindowServiceFileName);
            File.WriteAllText(listFile, new XElement("ServicesDatabases", new XElement("ServicesDatabase", new XAttribute("ID", Guid.NewGuid()),
                new XAttribute("Database", "ServiceHL7List"), new XAttribute("Server", Server), new XAttribute("UDL", list))).ToString());

            AutoMapper.Mapper.Reset();
            var service = new BelneTor.HL7WindowService.BelneTorHL7Service();
            var flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // Looked up on BaseWindowService itself, so a non-public base method is found even
            // where the service type does not declare it.
            typeof(BaseWindowService).GetMethod("OnStart", flags).Invoke(service, new object[] { null });
            typeof(BaseWindowService).GetMethod("Handle", flags).Invoke(service, null);
            // PID-3-1 carries the code, PID-5 last and first name, PID-7 the birth date and PID-8
            // sex F, which the asserts expect stored as 2.
            Arrive("a04.hl7", @"MSH|^~\&|FRONTDESK|CLINIC|MELRIREL|CLINIC|20260105093000||ADT^A04^ADT_A01|MSG0001|P|2.5", "EVN|A04|20260105093000",
                "PID|1||MRN1001^^^CLINIC^MR||Rivera^Ana^M||19800214|F|||12 Oak St^^Springfield^IL^62701||555-0100^^^ana@example.org", "PV1|1|O");
            Arrive("s12.hl7", @"MSH|^~\&|SCHEDULER|CLINIC|MELRIREL|CLINIC|20260105094000||SIU^S12^SIU_S12|MSG0002|P|2.5",
                "SCH|APT7001^SCHEDULER|||||ROUTINE|^Follow-up visit|NORMAL|30|min|^^30^202601200900^202601200930", "PID|1||MRN1001^^^CLINIC^MR||Rivera^Ana^M||19800214|F", "RGS|1");
            // An update that ends before it starts is refused and leaves the stored appointment as it was.
            Arrive("s14.hl7", @"MSH|^~\&|SCHEDULER|CLINIC|MELRIREL|CLINIC|20260106094000||SIU^S14^SIU_S14|MSG0003|P|2.5",
                "SCH|APT7001^SCHEDULER|||||ROUTINE|^Moved visit|NORMAL|30|min|^^30^202601201000^202601200930", "PID|1||MRN1001^^^CLINIC^MR||Rivera^Ana^M||19800214|F", "RGS|1");
            // The malformed file may be handled at any point of the run, so this waits up to 30 s
            // for it before stopping the service.
            for (var i = 0; i < 60 && !File.Exists(Path.Combine(dir, "error", "broken.hl7")); i++) Thread.Sleep(500);
            service.GetType().GetMethod("OnStop", flags).Invoke(service, null);
            File.Delete(listFile);

            Assert.True(File.Exists(Path.Combine(dir, "error", "broken.hl7")));
            Assert.True(File.Exists(Path.Combine(dir, "error", "s14.hl7")));
            Assert.Empty(Directory.GetFiles(Path.Combine(dir, "in")));
            // The archive must hold exactly the two accepted files; sorting by name makes the
            // check independent of directory order.
            Assert.Equal(new[] { "a04.hl7", "s12.hl7" }, Array.ConvertAll(Directory.GetFiles(Path.Combine(dir, "archive")), x => Path.GetFileName(x)).OrderBy(x => x));
            // Birthday is formatted as yyyy-MM-dd (style 23) and Sex as its stored number.
            Assert.Equal("Rivera|Ana|1980-02-14|2", Scalar(practice, "SELECT p.LastName + '|' + p.FirstName + '|' + CONVERT(nvarchar(10), d.Birthday, 23) + '|' + CONVERT(nvarchar(3), d.Sex) " +
                "FROM dbo.Dic_Patient d JOIN dbo.Com_PersOrg p ON p.ID = d.PersOrgID WHERE p.Code = 'MRN1001'"));
            // vPatientList shows Name as last name, comma, first name, next to the address and
            // contact fields taken from PID-11 and PID-13.
            Assert.Equal("Rivera, Ana|12 Oak St|Springfield|62701|555-0100|ana@example.org", Scalar(practice, "SELECT Name + '|' + AddressLine1 + '|' + City + '|' + ZipCode + '|' + HomePhone + '|' + HomeEmail FROM dbo.vPatientList WHERE Code = 'MRN1001'"));
            // Times at minute precision (style 120 cut to 16 characters); the join on the patient
            // checks that the appointment was linked through PID-3 to the patient the A04 created.
            Assert.Equal("Follow-up visit|2026-01-20 09:00|2026-01-20 09:30|MRN1001", Scalar(practice, "SELECT s.Subject + '|' + CONVERT(nvarchar(16), s.StartTime, 120) + '|' + CONVERT(nvarchar(16), s.EndTime, 120) + '|' + p.Code " +
                "FROM dbo.Tol_Schedule s JOIN dbo.Dic_Patient d ON d.ID = s.CustomFieldEntityID JOIN dbo.Com_PersOrg p ON p.ID = d.PersOrgID WHERE s.HL7UniqueID = 'APT7001'"));
        }

        // From the Lytec service's own start: with the practice's Lytec database setting and a trigger that syncs patients and
        // appointments every minute, two patients, their provider and an appointment of a Lytec database (stubs/Lytec/Lytec.sql)
        // land in a new practice database (its default column map from Seed.sql) once the Lytec database, missing when the
        // service starts, is there at the service's next read of its triggers; a patient changed in Lytec is updated by the
        // next run of the service's repeating job.
        [Fact]
        public void LytecService_SyncsPatientsProviderAndAppointment_ThenUpdatesAChangedPatient()
        {
            var practice = Create("ServiceLytecJob", "Membership.sql", "Practice.sql", "NetSqlAzMan.sql", "Seed.sql");
            var list = Create("ServiceLytecList", "PracticeList.sql");
            // The source database is dropped first so it is missing when the service starts; its
            // connection string is taken before it exists.
            Run("master", "IF DB_ID('ServiceLytecSource') IS NOT NULL DROP DATABASE ServiceLytecSource");
            var lytec = Conn("ServiceLytecSource");
            DBHelper.ExecuteNonQuery(list, "INSERT INTO dbo.PracticeDBInfo (PracticeName, UDL, CreatedDate) VALUES ('Lytec Clinic', '" + practice + "', GETDATE())");
            // The practice's source-database setting holds that connection string; one enabled
            // trigger starts today with RepeatMinutes 1, and LytecEntityTypes lists the entity
            // types it syncs.
            DBHelper.ExecuteNonQuery(practice, "INSERT INTO dbo.Lytec_LytecDatabaseSetting (ConnectionString, CreatedDate, ModifiedDate) VALUES ('" + lytec + "', GETDATE(), GETDATE()) " +
                "INSERT INTO dbo.Com_SchedulerTrigger (UseType, EnableType, HasEnabled, LytecEntityTypes, StartDate, StartTime, RecurrencyType, RecurrencyInterval, MonthlyStyle, RepeatMinutes) " +
                "VALUES (2, 2, 1, '1,7', CONVERT(date, GETDATE()), 0, 0, 1, 0, 1)");
            var listFile = App.GetFileOrDirFullPath(ServicePracticeListXmlFileMgr.WindowServiceFileName);
            var listID = Guid.NewGuid();
            File.WriteAllText(listFile, new XElement("ServicesDatabases", new XElement("ServicesDatabase", new XAttribute("ID", listID),
                new XAttribute("Database", "ServiceLytecList"), new XAttribute("Server", Server), new XAttribute("UDL", list))).ToString());
            // One line per patient with code, city and the provider's last name, ordered by code.
            const string patients = "SELECT p.Code + ' ' + p.CityName + ' ' + pp.LastName FROM dbo.Dic_Patient d JOIN dbo.Com_PersOrg p ON p.ID = d.PersOrgID " +
                "JOIN dbo.Dic_PatientAssociation a ON a.ID = d.PatientAssociationID JOIN dbo.Dic_Provider v ON v.ID = a.ProviderID JOIN dbo.Com_PersOrg pp ON pp.ID = v.PersOrgID ORDER BY p.Code";
            // Queries again on every call, so the loops below can poll it.
            string Synced() => string.Join("|", new DBHelper().Query<System.Data.DataTable>(practice, patients).Rows.Cast<System.Data.DataRow>().Select(r => r[0]));

            AutoMapper.Mapper.Reset();
            var service = new MelriRel.LytecSyncWindowsService.LytecSyncService();
            var flags = BindingFlags.Instance | BindingFlags.NonPublic;
            service.GetType().GetMethod("OnStart", flags).Invoke(service, new object[] { null });
            CalendarJobScheduler scheduler = null;
            // Polls up to 30 s for the calendar scheduler the service registers for this practice,
            // identified here by the list ID and the practice connection string.
            for (var i = 0; i < 60 && (scheduler = CalendarJobSchedulerCollection.Instance.GetCalendarJobScheduler(new ServicePracticeInfo(listID, null, 1, practice), ScheduleUseType.Lytec)) == null; i++) Thread.Sleep(500);
            // One run while the source database is still missing; the later runs must pick the
            // database up once it is created.
            scheduler.Schedule(); // the Lytec database is not there yet
            Create("ServiceLytecSource", "Lytec.sql");
            // Two patients tied to the provider by code DR1, and one appointment on the first
            // chart; Appt Time holds only the time of day, and Length 30 turns the 09:00 start
            // into the expected 09:30 end.
            DBHelper.ExecuteNonQuery(lytec, "INSERT INTO [Provider] ([Code], [First Name], [Last Name], [Name], [Date Modified]) VALUES ('DR1', 'Grace', 'Hopper', 'Grace Hopper MD', GETDATE()) " +
                "INSERT INTO [Patient] ([Chart Number], [First Name], [Last Name], [City], [Sex], [Provider], [Date Modified]) VALUES ('SMIAN000', 'Ann', 'Smith', 'Peoria', 2, 'DR1', GETDATE()), ('REEBO000', 'Bo', 'Reed', 'Springfield', 1, 'DR1', GETDATE()) " +
                "INSERT INTO [Appointment] ([Chart], [Name], [Appointment], [Appt Date], [Appt Time], [Length], [Date Modified]) VALUES ('SMIAN000', 'Smith, Ann', 'Follow-up visit', '2026-01-20', '1899-12-30 09:00', 30, GETDATE())");
            // The service's next reads, without waiting the minute (SqlClient answers a connection string that failed with the same
            // failure for the next 5 s).
            for (var i = 0; i < 60 && Scalar(practice, "SELECT COUNT(*) FROM dbo.Tol_Schedule").Equals(0); i++) { scheduler.Schedule(); Thread.Sleep(500); }
            // Read once the appointment exists; the assert expects both patients already there
            // with the provider's last name.
            var first = Synced();
            // The city change comes with a new Date Modified on the changed row.
            DBHelper.ExecuteNonQuery(lytec, "UPDATE [Patient] SET [City] = 'Chicago', [Date Modified] = GETDATE() WHERE [Chart Number] = 'REEBO000'");
            // The next run of the repeating job, without waiting the minute for it.
            MelriRel.DataExchange.LytecSynchronizers.LytecSchedulerFactory.Instance.GetScheduler().TriggerJob(new Quartz.JobKey("LytecDailyRepeatingJob_1", listID + "_1")).Wait();
            for (var i = 0; i < 60 && !Synced().Contains("Chicago"); i++) Thread.Sleep(500);
            var second = Synced();
            service.GetType().GetMethod("OnStop", flags).Invoke(service, null);
            File.Delete(listFile);

            // Ordered by code, so REEBO000 comes before SMIAN000.
            Assert.Equal("REEBO000 Springfield Hopper|SMIAN000 Peoria Hopper", first);
            // Only the changed patient's city differs from the first read.
            Assert.Equal("REEBO000 Chicago Hopper|SMIAN000 Peoria Hopper", second);
            // The appointment text is checked in Description here, not in Subject as in the HL7
            // import test.
            Assert.Equal("Follow-up visit|2026-01-20 09:00|2026-01-20 09:30|SMIAN000", Scalar(practice, "SELECT s.Description + '|' + CONVERT(nvarchar(16), s.StartTime, 120) + '|' + CONVERT(nvarchar(16), s.EndTime, 120) + '|' + p.Code " +
                "FROM dbo.Tol_Schedule s JOIN dbo.Dic_Patient d ON d.ID = s.CustomFieldEntityID JOIN dbo.Com_PersOrg p ON p.ID = d.PersOrgID"));
        }

        /// <summary>
        /// Adds a repeating segment with one mapping per pair and returns it, so callers can turn
        /// IsRepeating off, set a parent or change a mapping; textLab marks segments used for
        /// text-lab reports.
        /// </summary>
        static HL7ConnectionSegment Segment(HL7Connection connection, string code, int order, bool textLab, params (string Sequence, FieldID Field)[] fields)
        {
            var segment = new HL7ConnectionSegment { Code = code, SegmentType = (int)HL7SegmentType.Segment, SortOrder = order, IsRepeating = true, IsTextImageLab = textLab };
            foreach (var (sequence, field) in fields) segment.SequenceMappings.Add(new HL7SegmentSequenceMapping { Sequence = sequence, InternalFieldID = field.ID.ToString() });
            connection.Segments.Add(segment);
            return segment;
        }

        // A practice (one patient, MRN3001) served by the HL7 service from its own start while the action runs.
        static void WithHL7Service(string name, Action<string> setUp, Action<string> whileRunning)
        {
            var practice = Create(name, "Membership.sql", "Practice.sql");
            var list = Create(name + "List", "PracticeList.sql");
            DBHelper.ExecuteNonQuery(list, "INSERT INTO dbo.PracticeDBInfo (PracticeName, UDL, CreatedDate) VALUES ('HL7 Clinic', '" + practice + "', GETDATE())");
            // Dic_Patient takes its PersOrgID from every Com_PersOrg row, so this gives one
            // patient only while the fresh database holds just the row inserted first.
            DBHelper.ExecuteNonQuery(practice, "INSERT INTO dbo.Com_PersOrg (TypeID, IsPerson, Inactive, CreatedDate, ModifiedDate, Code, FirstName, LastName, Name) VALUES (0, 1, 0, GETDATE(), GETDATE(), 'MRN3001', 'Ana', 'Rivera', 'Rivera, Ana'); " +
                "INSERT INTO dbo.Dic_Patient (IsArchived, PersOrgID, IsNoFamilyMember, ImmunizationReporting, Birthday, Sex, CreatedDate, ModifiedDate, IsDeleted, IsWrongChart) SELECT 0, ID, 0, 1, '1980-02-14', 2, GETDATE(), GETDATE(), 0, 0 FROM dbo.Com_PersOrg");
            // Runs before the interval row is written, so every connection it adds is listed in
            // it.
            setUp(practice);
            // STRING_AGG puts all connection IDs, comma-separated, into one interval row with
            // one-second send and receive intervals.
            DBHelper.ExecuteNonQuery(practice, "INSERT INTO dbo.HL7Interval (ConnectionIDs, CreatedDate, ModifiedDate, SendIntervalSecond, ReceiveIntervalSecond) SELECT STRING_AGG(CONVERT(nvarchar(10), ID), ','), GETDATE(), GETDATE(), 1, 1 FROM dbo.HL7Connection");
            var listFile = App.GetFileOrDirFullPath(ServicePracticeListXmlFileMgr.WindowServiceFileName);
            File.WriteAllText(listFile, new XElement("ServicesDatabases", new XElement("ServicesDatabase", new XAttribute("ID", Guid.NewGuid()),
                new XAttribute("Database", name + "List"), new XAttribute("Server", Server), new XAttribute("UDL", list))).ToString());
            AutoMapper.Mapper.Reset();
            var service = new BelneTor.HL7WindowService.BelneTorHL7Service();
            var flags = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(BaseWindowService).GetMethod("OnStart", flags).Invoke(service, new object[] { null });
            typeof(BaseWindowService).GetMethod("Handle", flags).Invoke(service, null);
            // OnStop and deleting the list file run in finally, so a failing assert in
            // whileRunning neither leaves the service running nor leaves the file for the next
            // test.
            try { whileRunning(practice); }
            finally { service.GetType().GetMethod("OnStop", flags).Invoke(service, null); File.Delete(listFile); }
        }

        // ORU^R01 with two OBX rows stores both results in one report group; a text-lab ORU (OBR-4-1 PATH) stores the report;
        // a DFT^P03 stores the patient's super bill. Each file is archived.
        [Fact]
        public void HL7Service_ImportsLabTextLabAndBillingFiles()
        {
            var dir = Path.Combine(Path.GetTempPath(), "hl7oru-" + Guid.NewGuid().ToString("N"));
            // Each import connection gets its own in, archive and error folders under dir, created
            // at once so files can be moved in; the patient is matched by PID-3-1.
            HL7Connection Inbound(string name, string type)
            {
                foreach (var d in new[] { "in", "archive", "error" }) Directory.CreateDirectory(Path.Combine(dir, name, d));
                var connection = new HL7Connection { Name = name, MessageType = type, Version = "2.5", Destination = (int)HL7Destination.Importing,
                    IncomingDirectory = Path.Combine(dir, name, "in"), ArchiveDirectory = Path.Combine(dir, name, "archive"), ErrorDirectory = Path.Combine(dir, name, "error") };
                connection.EntityMatchings.Add(new HL7ConnectionEntityMatching { Type = (int)HL7EntityMatchingType.Patient, Sequence = "PID-3-1", InternalFieldID = ExcelPatientFieldID.Code.ID });
                return connection;
            }
            WithHL7Service("ServiceHL7Lab", practice =>
            {
                DBHelper.ExecuteNonQuery(practice, "INSERT INTO dbo.Gui_LabName (Code, Name, IsNumeric, Inactive, CreatedDate, ModifiedDate) VALUES ('WBC', 'White blood cells', 1, 0, GETDATE(), GETDATE()), ('HGB', 'Hemoglobin', 1, 0, GETDATE(), GETDATE()); " +
                    "INSERT INTO dbo.Gui_TextLabCategory (Name, Inactive, CreatedDate, ModifiedDate) VALUES ('Pathology', 0, GETDATE(), GETDATE())");
                var lab = Inbound("lab", "ORU");
                // OBX-3-2 is the lab's name text, which in the ORU below names a lab inserted
                // above; fields 5, 6 and 14 give value, unit and observed date.
                Segment(lab, "OBX", 0, false, ("3-2", LabResultFieldID.LabName), ("5", LabResultFieldID.Value), ("6", LabResultFieldID.Unit), ("14", LabResultFieldID.ObservedDate));
                lab.TextLabConditions.Add(new HL7ConnectionTextLabCondition { Value = "PATH" });
                // OBR-4-2 gives the category name, matching the Pathology category inserted above,
                // and OBR-7 the date the assert reads as OnDate.
                Segment(lab, "OBR", 0, true, ("4-2", TextLabResultFieldID.TextLabCategoryName), ("7", TextLabResultFieldID.ReceivedDate));
                // OBX-5 of a text report becomes its content, which the assert finds by its text.
                Segment(lab, "OBX", 1, true, ("5", TextLabResultFieldID.DescriptionText));
                var billing = Inbound("billing", "DFT");
                // FT1-19-1 and FT1-25-1 fill the super bill's diagnosis and procedure codes.
                Segment(billing, "FT1", 0, false, ("19-1", SuperBillFieldID.DiagnosisCode), ("25-1", SuperBillFieldID.ProcedureCode));
                HL7ConnectionXml.SaveOrUpdate(new DataContextWrapper(false, practice), new List<HL7Connection> { lab, billing }, null, false);
            }, practice =>
            {
                void Arrive(string connection, string name, params string[] segments)
                {
                    File.WriteAllText(Path.Combine(dir, name), string.Join("\r", segments));
                    File.Move(Path.Combine(dir, name), Path.Combine(dir, connection, "in", name));
                    // Each file must reach its archive within 30 s before the next one arrives, so
                    // they are handled in this order.
                    for (var i = 0; i < 60 && !File.Exists(Path.Combine(dir, connection, "archive", name)); i++) Thread.Sleep(500);
                    Assert.True(File.Exists(Path.Combine(dir, connection, "archive", name)), name);
                }
                const string pid = "PID|1||MRN3001^^^CLINIC^MR||Rivera^Ana";
                // Both OBX rows match the lab mappings; the first assert expects two results
                // sharing one GroupID.
                Arrive("lab", "oru.hl7", @"MSH|^~\&|LAB|ACME|MELRIREL|CLINIC|20260106101500||ORU^R01^ORU_R01|LAB1|P|2.5", pid, "OBR|1||ORD55|CBC^Complete blood count|||20260106080000",
                    "OBX|1|NM|WBC^White blood cells||7.2|10*3/uL|4.0-11.0|N|||F|||20260106080000", "OBX|2|NM|HGB^Hemoglobin||13.5|g/dL|12.0-16.0|N|||F|||20260106080000");
                Arrive("lab", "text.hl7", @"MSH|^~\&|LAB|ACME|MELRIREL|CLINIC|20260107110000||ORU^R01^ORU_R01|LAB2|P|2.5", pid, "OBR|1||ORD56|PATH^Pathology|||20260107090000",
                    "OBX|1|TX|PATH^Report||Benign tissue.||||||F");
                Arrive("billing", "dft.hl7", @"MSH|^~\&|BILLING|CLINIC|MELRIREL|CLINIC|20260108120000||DFT^P03^DFT_P03|BIL1|P|2.5", "EVN|P03|20260108120000", pid,
                    "FT1|1|||20260108|20260108|CG|99213^Office visit||1|||||||||||J06.9^Acute URI^I10||||99213^Office visit^CPT");
                // Result count and distinct group count as one string: 2|1 means two results in
                // one group.
                Assert.Equal("2|1", Scalar(practice, "SELECT CONVERT(nvarchar(5), COUNT(*)) + '|' + CONVERT(nvarchar(5), COUNT(DISTINCT GroupID)) FROM dbo.Dic_PatientLabResult"));
                Assert.Equal("13.5 g/dL", Scalar(practice, "SELECT r.Value + ' ' + r.Unit FROM dbo.Dic_PatientLabResult r JOIN dbo.Gui_LabName n ON n.ID = r.LabNameID WHERE n.Name = 'Hemoglobin'"));
                Assert.Equal("Pathology|2026-01-07", Scalar(practice, "SELECT c.Name + '|' + CONVERT(nvarchar(10), t.OnDate, 23) FROM dbo.Dic_PatientTextLabResult t JOIN dbo.Gui_TextLabCategory c ON c.ID = t.TextLabCategoryID WHERE t.Content LIKE '%Benign tissue.%'"));
                // Checks only that a super bill with a date of service exists for a patient; its
                // codes are not read back.
                Assert.Equal(1, Scalar(practice, "SELECT COUNT(*) FROM dbo.SuperBillMain m JOIN dbo.Dic_Patient d ON d.ID = m.PatientID WHERE m.DateOfService IS NOT NULL"));
            });
        }

        // A text-lab report sent a second time is not stored again.
        [Fact]
        public void HL7Service_StoresAResentTextLabReportOnce()
        {
            var dir = Path.Combine(Path.GetTempPath(), "hl7txt-" + Guid.NewGuid().ToString("N"));
            foreach (var d in new[] { "in", "archive", "error" }) Directory.CreateDirectory(Path.Combine(dir, d));
            WithHL7Service("ServiceHL7TextLab", practice =>
            {
                DBHelper.ExecuteNonQuery(practice, "INSERT INTO dbo.Gui_TextLabCategory (Name, Inactive, CreatedDate, ModifiedDate) VALUES ('Pathology', 0, GETDATE(), GETDATE())");
                var lab = new HL7Connection { Name = "lab", MessageType = "ORU", Version = "2.5", Destination = (int)HL7Destination.Importing,
                    IncomingDirectory = Path.Combine(dir, "in"), ArchiveDirectory = Path.Combine(dir, "archive"), ErrorDirectory = Path.Combine(dir, "error") };
                lab.EntityMatchings.Add(new HL7ConnectionEntityMatching { Type = (int)HL7EntityMatchingType.Patient, Sequence = "PID-3-1", InternalFieldID = ExcelPatientFieldID.Code.ID });
                lab.TextLabConditions.Add(new HL7ConnectionTextLabCondition { Value = "PATH" });
                Segment(lab, "OBR", 0, true, ("4-2", TextLabResultFieldID.TextLabCategoryName), ("7", TextLabResultFieldID.ReceivedDate));
                Segment(lab, "OBX", 1, true, ("5", TextLabResultFieldID.DescriptionText));
                HL7ConnectionXml.SaveOrUpdate(new DataContextWrapper(false, practice), new List<HL7Connection> { lab }, null, false);
            }, practice =>
            {
                // Both files carry identical content, MSH-10 control ID included; the second must
                // still be archived.
                foreach (var name in new[] { "text.hl7", "resent.hl7" })
                {
                    File.WriteAllText(Path.Combine(dir, name), string.Join("\r", @"MSH|^~\&|LAB|ACME|MELRIREL|CLINIC|20260107110000||ORU^R01^ORU_R01|LAB2|P|2.5", "PID|1||MRN3001^^^CLINIC^MR||Rivera^Ana",
                        "OBR|1||ORD56|PATH^Pathology|||20260107090000", "OBX|1|TX|PATH^Report||Benign tissue.||||||F"));
                    File.Move(Path.Combine(dir, name), Path.Combine(dir, "in", name));
                    for (var i = 0; i < 60 && !File.Exists(Path.Combine(dir, "archive", name)); i++) Thread.Sleep(500);
                    Assert.True(File.Exists(Path.Combine(dir, "archive", name)), name);
                }
                // A single stored report after both files means the resent one was not stored
                // again.
                Assert.Equal(1, Scalar(practice, "SELECT COUNT(*) FROM dbo.Dic_PatientTextLabResult"));
            });
        }

        // The export job writes two appointments (SIU^S12), a patient's two immunizations (one VXU^V04) and a problem
        // (syndromic ADT^A01), each field in its HL7 form and MSH-9/MSH-12 from the connection's MSH mappings.
        [Fact]
        public void HL7Service_ExportsAppointmentsImmunizationsAndASyndromicProblem()
        {
            var dir = Path.Combine(Path.GetTempPath(), "hl7out-" + Guid.NewGuid().ToString("N"));
            WithHL7Service("ServiceHL7Out", practice =>
            {
                // Appointments and problem refer to patient 1, the one patient WithHL7Service
                // inserts, and both immunizations share one GroupID.
                DBHelper.ExecuteNonQuery(practice, "INSERT INTO dbo.Tol_Schedule (Subject, StartTime, EndTime, AllDay, Type, CustomFieldTypeID, CustomFieldEntityID, HL7UniqueID, IsFromLyte) VALUES " +
                    "('Annual physical', '2026-02-03 09:00', '2026-02-03 09:30', 0, 0, 0, 1, 'APT1', 0), ('Follow-up', '2026-02-17 14:15', '2026-02-17 14:45', 0, 0, 0, 1, 'APT2', 0); " +
                    "INSERT INTO dbo.Dic_PatientImmunization (IsCurrent, PatientID, GroupID, SendToRegistry, InjectionDate, LotNumber, CreatedDate, ModifiedDate, IsDeleted, IsWrongChart) VALUES " +
                    "(1, 1, '7d3c1e2a-0b4f-4c55-9a61-2f1e3d4c5b6a', 1, '2026-01-10', 'LOT-A1', GETDATE(), GETDATE(), 0, 0), (1, 1, '7d3c1e2a-0b4f-4c55-9a61-2f1e3d4c5b6a', 1, '2026-01-24', 'LOT-B2', GETDATE(), GETDATE(), 0, 0); " +
                    "INSERT INTO dbo.Dic_PatientProblem (DateIdentified, PatientID, TypeID, Description, OnsetDate, CreatedDate, ModifiedDate, IsDeleted, IsWrongChart) VALUES ('2026-01-12', 1, 1, 'Influenza-like illness', '2026-01-11', GETDATE(), GETDATE(), 0, 0)");
                var connections = new List<HL7Connection>();
                // One outgoing connection per message type, each writing into a folder named after
                // the type.
                foreach (var type in new[] { "SIU_S12", "VXU_V04", "ADT_A01" })
                {
                    var connection = new HL7Connection { Name = type, MessageType = type, Version = "2.5", Destination = (int)HL7Destination.Out, OutputDirectory = Path.Combine(dir, type) };
                    // MSH-9 and MSH-12 as CreateMSH reads them: the mapping writes an internal field, its expression sets the value.
                    foreach (var (sequence, value) in new[] { ("9-1", type.Substring(0, 3)), ("9-2", type.Substring(4)), ("12", "2.5") })
                        connection.MSHMappings.Add(new HL7ConnectionMSHMapping { Sequence = sequence, InternalFieldID = ExcelPatientFieldID.Code.ID.ToString(), ConditionalExpression = "ME = \"" + value + "\"" });
                    // PID comes after SCH (SortOrder 1) and is written once per message.
                    var pid = Segment(connection, "PID", 1, false, ("3-1", ExcelPatientFieldID.Code), ("5-1", PatientFieldID.LastName), ("5-2", PatientFieldID.FirstName), ("7", PatientFieldID.Birthday), ("8", PatientFieldID.Sex));
                    pid.IsRepeating = false;
                    connections.Add(connection);
                }
                var sch = Segment(connections[0], "SCH", 0, false, ("1-1", ScheduleFieldID.HL7UniqueID), ("11-4", ScheduleFieldID.StartTime));
                sch.IsRepeating = false;
                // Typed as a date with the rule yyyyMMddHHmm, a 14:15 start comes out as a
                // twelve-digit stamp ending in 1415 in SCH-11-4.
                sch.SequenceMappings.Single(x => x.Sequence == "11-4").DataTypeID = HL7DataType.Date.ID;
                sch.SequenceMappings.Single(x => x.Sequence == "11-4").Rule = "yyyyMMddHHmm";
                // ORDER repeats, so each immunization gets its own RXA followed by the OBX of the
                // nested OBSERVATION group.
                var order = new HL7ConnectionSegment { Code = "ORDER", SegmentType = (int)HL7SegmentType.SegmentGroup, SortOrder = 2, IsRepeating = true };
                connections[1].Segments.Add(order);
                var rxa = Segment(connections[1], "RXA", 0, false, ("3", PatientImmunizationFieldID.InjectionDate), ("15", PatientImmunizationFieldID.LotNumber));
                rxa.ParentSegment = order;
                rxa.IsRepeating = false;
                // A group nested in ORDER: its OBX follows each RXA for that immunization only.
                var observation = new HL7ConnectionSegment { Code = "OBSERVATION", SegmentType = (int)HL7SegmentType.SegmentGroup, SortOrder = 1, IsRepeating = true, ParentSegment = order };
                connections[1].Segments.Add(observation);
                // OBX-5 repeats the lot number, which ties each OBX to the RXA before it in the
                // assert.
                var obx = Segment(connections[1], "OBX", 0, false, ("5", PatientImmunizationFieldID.LotNumber));
                obx.ParentSegment = observation;
                obx.IsRepeating = false;
                // DG1-3-2 carries the problem's description.
                Segment(connections[2], "DG1", 2, false, ("3-2", ProblemFieldID.Description)).IsRepeating = false;
                HL7ConnectionXml.SaveOrUpdate(new DataContextWrapper(false, practice), connections, null, false);
            }, practice =>
            {
                // Carriage returns become newlines and the files are sorted by text, which the
                // asserts rely on to put APT1's file first; a folder not yet created counts as no
                // files.
                string[] Files(string type) => Directory.Exists(Path.Combine(dir, type)) ? Directory.GetFiles(Path.Combine(dir, type)).Select(f => File.ReadAllText(f).Replace("\r", "\n")).OrderBy(x => x).ToArray() : new string[0];
                // Waits up to 30 s for two SIU files and one file of each other type.
                for (var i = 0; i < 60 && (Files("SIU_S12").Length < 2 || Files("VXU_V04").Length < 1 || Files("ADT_A01").Length < 1); i++) Thread.Sleep(500);
                var siu = Files("SIU_S12");
                Assert.Equal(2, siu.Length);
                Assert.Contains("|SIU^S12|", siu[0]);
                // SCH-1 holds the unique ID and SCH-11-4 the start; the fields between stay empty
                // because nothing is mapped to them.
                Assert.Contains("SCH|APT1||||||||||^^^202602030900", siu[0]);
                // PID-8 holds F for the stored Sex 2, the reverse of the import's mapping.
                Assert.Contains("PID|||MRN3001||Rivera^Ana||19800214|F", siu[0]);
                Assert.Contains("SCH|APT2||||||||||^^^202602171415", siu[1]);
                var vxu = Files("VXU_V04").Single();
                Assert.Contains("|VXU^V04|", vxu);
                Assert.Contains("|2.5", vxu.Split('\n')[0]);
                // Both immunizations go into one VXU, each RXA directly followed by its own OBX.
                Assert.Contains("RXA|||20260110||||||||||||LOT-A1\nOBX|||||LOT-A1\nRXA|||20260124||||||||||||LOT-B2\nOBX|||||LOT-B2", vxu);
                Assert.Contains("DG1|||^Influenza-like illness", Files("ADT_A01").Single());
            });
        }
    }
}
