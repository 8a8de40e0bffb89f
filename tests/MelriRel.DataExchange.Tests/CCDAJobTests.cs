/*
 * Runs the CCDA generator, parser, scheduled exporter and calendar scheduler against one practice
 * database that all the tests share and that is created on first use. Context() points
 * ConfigHelper.ConnString at it, binds the factory, logger and scheduler-provider interfaces in a
 * Ninject kernel and installs that kernel as the global CommonServiceLocator provider. The
 * Collection attribute keeps test classes that share that global from running at the same time.
 * Tests either write a CCDA file to the temp folder and parse it back, or let an export write into
 * a fresh folder and inspect the files. Rows from earlier tests stay in the database, so
 * assertions filter by the IDs or codes each test created.
 */
using System;
using System.IO;
using System.Linq;
using CommonServiceLocator;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.BizEntities.Jobs;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.SchedulerJob;
using MelriRel.DataExchange.CCDADataExchanger;
using MelriRel.DataExchange.CCDADataExchanger.Jobs;
using Ninject;
using WinApp.DataAccess.Connection;
using WinApp.Objects;
using WinApp.UICommon;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace MelriRel.DataExchange.Tests
{
    // On a fresh practice database (019's Schema scripts) on the SQL Server stand-in (stubs/SqlServer).
    [Collection("ServiceLocator")]
    public class CCDAJobTests
    {
        /// <summary>
        /// Lazy, so the database is created once per process and only when a test here first needs
        /// it; every Context() call reuses the same connection string.
        /// </summary>
        static readonly Lazy<string> Practice = new Lazy<string>(() => Create("CCDAJobTest", "Membership.sql", "Practice.sql"));

        /// <summary>
        /// Each call resets ConnString, the kernel and the locator, so every test starts with these
        /// globals pointing at this database.
        /// </summary>
        static DataContextWrapper Context()
        {
            ConfigHelper.ConnString = Practice.Value;
            var kernel = new StandardKernel();
            kernel.Bind<IDataContextWrapperFactory>().To<DataContextWrapperFactory>();
            kernel.Bind<ICCDAScheduledLogger>().To<CCDAScheduledLogger>();
            kernel.Bind<ICCDACalendarJobSchedulerProvider>().To<CCDACalendarJobManagerProvider>();
            ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));
            return new DataContextWrapper(new MelriRelDataContext(Practice.Value, false));
        }

        [Fact]
        public void GenerateCCDA_WritesThePatient_AndParsePatientReadsItBackOntoANewPatient()
        {
            var dc = Context();
            var race = new Race { Name = "Chinese", RaceCode = "2034-7", GeneralCode = "2028-9", GeneralName = "Asian" };
            var language = new PreferredLanguage { Name = "Spanish", ISOCode = "spa" };
            // The state is picked by code from US_State's built-in list, so the practice address
            // has a valid StateID.
            var practice = new Practice { Name = "Lakeside Clinic", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now,
                PersOrg = new PersOrg { Name = "Lakeside Clinic", AddressLine = "1 Lake St", CityName = "Springfield", StateID = US_State.US_States.First(s => s.Code == "IL").ID, ZipCode = "62701", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
            dc.InsertOnSubmit(race);
            dc.InsertOnSubmit(language);
            dc.InsertOnSubmit(practice);
            dc.SubmitChanges();
            // RaceIDs is a comma-terminated ID list; after the round trip it comes back without
            // the trailing comma.
            var patient = new Patient { Birthday = new DateTime(1960, 2, 14), Sex = 2, IsHispanic = HispanicType.Hispanic.ID, RaceIDs = race.ID + ",", PreferredLanguageID = language.ID,
                PersOrg = new PersOrg { FirstName = "Ann", LastName = "Smith", IsPerson = true, CityName = "Peoria", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
            patient.PatientVitals.Add(new PatientVital { VitalDate = new DateTime(2025, 3, 5), IsMetric = true, Weight = 70m, Systolic = 128, Diastolic = 82 });
            dc.InsertOnSubmit(patient);
            dc.SubmitChanges();

            var path = Path.Combine(Path.GetTempPath(), "ccda-" + Guid.NewGuid().ToString("N") + ".xml");
            // Only the vital-sign section is requested, yet the patient header (name, birthday,
            // sex, ethnicity, race, language, city) is still written, and ParsePatient reads it
            // back.
            File.WriteAllText(path, CCDAGenerator.GenerateCCDA(dc, patient, new[] { CCDASectionType.VitalSign.ID }, practice));
            var parsing = CCDAParsing.CreateFromXmlFile(dc, path);
            // ParsePatient fills the empty Patient passed in, not the stored one, so every
            // asserted field must come from the file.
            var imported = parsing.ParsePatient(new Patient());

            Assert.Equal(new[] { "Ann", "Smith", "Peoria" }, new[] { imported.FirstName, imported.LastName, imported.PersOrg.CityName });
            Assert.Equal(new DateTime(1960, 2, 14), imported.Birthday);
            Assert.Equal((byte)2, imported.Sex);
            Assert.Equal(HispanicType.Hispanic.ID, imported.IsHispanic);
            Assert.Equal(race.ID.ToString(), imported.RaceIDs);
            Assert.Equal(language.ID, imported.PreferredLanguageID);
            Assert.Equal(82, parsing.ParsePatientVitals(null).Single().MainDiastolic);
        }

        [Fact]
        public void ScheduledExport_WritesEachPatientChangedSinceTheLastExport_AndStampsTheExport()
        {
            var dc = Context();
            // The database is shared, so a practice is added only if none exists yet.
            if (!dc.Practices.Any())
            {
                dc.InsertOnSubmit(new Practice { Name = "Lakeside Clinic", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now,
                    PersOrg = new PersOrg { Name = "Lakeside Clinic", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } });
            }
            var trigger = new CCDASchedulerTrigger { HasEnabled = true, ExportFolder = Path.Combine(Path.GetTempPath(), "ccda-export-" + Guid.NewGuid().ToString("N")), StartDate = DateTime.Today };
            dc.InsertOnSubmit(trigger);
            dc.SubmitChanges();
            // since is 50 ms before the patient insert, so this patient counts as changed after
            // the last export, while patients inserted by earlier tests are older and are left
            // out.
            var since = DateTime.Now.AddMilliseconds(-50);
            var patient = new Patient { Birthday = new DateTime(1971, 5, 6), Sex = 1, PersOrg = new PersOrg { Code = "P77", FirstName = "Bo", LastName = "Reed", IsPerson = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
            patient.PatientVitals.Add(new PatientVital { VitalDate = new DateTime(2025, 3, 5), IsMetric = true, Weight = 80m });
            dc.InsertOnSubmit(patient);
            dc.SubmitChanges();

            // The exporter receives a view object with the trigger's ID, folder and
            // LastExportedDate, plus the connection string; it writes into ExportFolder and stamps
            // the stored trigger.
            CCDAExporter.ExportPatients(new vCCDASchedulerTrigger { ID = trigger.ID, ExportFolder = trigger.ExportFolder, LastExportedDate = since }, Practice.Value);

            // Single confirms exactly one patient was exported, and the file name starts with that
            // patient's Code and an underscore.
            var file = Directory.GetFiles(trigger.ExportFolder).Single();
            Assert.StartsWith("P77_", Path.GetFileName(file));
            Assert.Contains("Reed", File.ReadAllText(file));
            // Read through a new context, so the check sees the stored LastExportedDate and not
            // the entity tracked by dc.
            Assert.NotNull(new DataContextWrapper(new MelriRelDataContext(Practice.Value, false)).GetEntities<CCDASchedulerTrigger>().Single(t => t.ID == trigger.ID).LastExportedDate);
        }

        [Fact]
        public void ImportedAllergiesAndMedications_ShowTheirNamesInThePatientsLists()
        {
            var dc = Context();
            var patient = new Patient { Birthday = new DateTime(1955, 9, 1), Sex = 1, PersOrg = new PersOrg { FirstName = "Al", LastName = "Voss", IsPerson = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
            patient.PatientAllergies.Add(new PatientAllergy { TypeID = (int)AllergyIntolType.Drug, Allergy = new Allergy { Name = "Penicillin G", RxnormID = 7980, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } });
            patient.PatientMedications.Add(new PatientMedication { TypeID = 7, StartDate = new DateTime(2025, 2, 1), Medication = new Medication { Name = "Lisinopril 10 MG Oral Tablet", RxnormID = 314076, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } });
            var practice = new Practice { Name = "Hill Clinic", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now, PersOrg = new PersOrg { Name = "Hill Clinic", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
            dc.InsertOnSubmit(patient);
            dc.InsertOnSubmit(practice);
            dc.SubmitChanges();
            var path = Path.Combine(Path.GetTempPath(), "ccda-" + Guid.NewGuid().ToString("N") + ".xml");
            // Both the allergy and the medication sections are written.
            File.WriteAllText(path, CCDAGenerator.GenerateCCDA(dc, patient, new[] { CCDASectionType.Allergy.ID, CCDASectionType.Medication.ID }, practice));

            var parsing = CCDAParsing.CreateFromXmlFile(dc, path);
            // The parsed rows are attached to a new patient and saved, so the list views below can
            // only find the names through the imported rows.
            var imported = new Patient { PersOrg = new PersOrg { FirstName = "Al", LastName = "Voss", IsPerson = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
            parsing.ParsePatientAllergies(null).ForEach(imported.PatientAllergies.Add);
            parsing.ParsePatientMedications(null).ForEach(imported.PatientMedications.Add);
            dc.InsertOnSubmit(imported);
            dc.SubmitChanges();

            // A fresh context, so the views are read from the database.
            var lists = new DataContextWrapper(new MelriRelDataContext(Practice.Value, false));
            Assert.Equal("Penicillin G", lists.GetEntities<vPatientAllergyList>().Single(x => x.PatientID == imported.ID).Name);
            Assert.Equal("Lisinopril 10 MG Oral Tablet", lists.GetEntities<vPatientMedicationList>().Single(x => x.PatientID == imported.ID).Name);
        }

        [Fact]
        public void ScheduledExport_ScheduledForThePracticeLikeLytec_WritesTheFilesAtTheTriggersTime()
        {
            var dc = Context();
            if (!dc.Practices.Any())
                dc.InsertOnSubmit(new Practice { Name = "Lakeside Clinic", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now, PersOrg = new PersOrg { Name = "Lakeside Clinic", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } });
            dc.InsertOnSubmit(new Patient { Birthday = new DateTime(1966, 4, 3), Sex = 2, PersOrg = new PersOrg { Code = "P88", FirstName = "Di", LastName = "Moss", IsPerson = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } });
            // The trigger is set six seconds ahead; StartTime keeps whole seconds only, so the
            // planned fire time is 'at' without its milliseconds.
            var at = DateTime.Now.AddSeconds(6);
            var trigger = new CCDASchedulerTrigger { HasEnabled = true, ExportFolder = Path.Combine(Path.GetTempPath(), "ccda-timed-" + Guid.NewGuid().ToString("N")), StartDate = DateTime.Today,
                StartTime = new TimeSpan(at.Hour, at.Minute, at.Second), RecurrencyType = (int)DevExpress.XtraScheduler.RecurrenceType.Daily, RecurrencyInterval = 1, SectionTypes = CCDASectionType.VitalSign.ID.ToString() };
            dc.InsertOnSubmit(trigger);
            dc.SubmitChanges();
            // The same practice object is passed to RemoveCalendarJobSchedulers in the finally
            // block.
            var practice = new ServicePracticeInfo(Guid.NewGuid(), "BelneTor_PracticeList", 1, Practice.Value);

            var data = new SchedulerData(practice, CCDASchedulerFactory.Instance.GetScheduler(), L.Get<ICCDAScheduledLogger>());
            // CreateTimerThenSchedule returns before the export runs, so the test has to poll for
            // the file.
            CalendarJobSchedulerCollection.Instance.CreateCalendarJobScheduler(data, ScheduleUseType.CCDA, L.Get<ICCDACalendarJobSchedulerProvider>()).CreateTimerThenSchedule();
            try
            {
                // Checked right after scheduling, so a file found later comes from the timed run
                // and not from an immediate one.
                Assert.False(Directory.Exists(trigger.ExportFolder));
                // Polls every 500 ms for at most 60 rounds, about 30 seconds, until a file for the
                // patient coded P88 appears.
                for (int i = 0; i < 60 && !(Directory.Exists(trigger.ExportFolder) && Directory.GetFiles(trigger.ExportFolder, "P88_*").Any()); i++)
                    System.Threading.Thread.Sleep(500);
                var file = Directory.GetFiles(trigger.ExportFolder, "P88_*").Single();
                // The write time may not be more than one second before 'at'; that second covers
                // the dropped milliseconds, and a file from an early run would fail this check.
                Assert.True(File.GetLastWriteTime(file) >= at.AddSeconds(-1));
                Assert.Contains("Moss", File.ReadAllText(file));
            }
            finally
            {
                // In finally, so the daily scheduler is removed even when an assertion fails and
                // does not keep firing into later tests.
                CalendarJobSchedulerCollection.Instance.RemoveCalendarJobSchedulers(practice, ScheduleUseType.CCDA);
            }
        }
    }
}
