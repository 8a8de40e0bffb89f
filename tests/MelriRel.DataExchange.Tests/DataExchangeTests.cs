/*
 * Covers the scheduling helper, the portal request mapping and a family-history round trip without
 * a database. The scheduling test hands a new Quartz scheduler to CalendarJobHelper and inspects
 * the jobs and triggers it registers. The request test serialises a message request, masks its
 * password for logging and parses responses through a subclass that reaches the protected
 * Deserialize. The portal test maps a hand-built Patient to an account update request, and the
 * last test writes a generated family history to a CCDA file and parses it back.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using BelneTor.CCDA;
using DevExpress.XtraScheduler;
using MelriRel.DataAccess.BizEntities.Jobs;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.SchedulerJob;
using MelriRel.DataExchange.CCDADataExchanger;
using MelriRel.DataExchange.LytecSynchronizers.Jobs;
using MelriRel.DataExchange.UpdoxDataExchanger;
using MelriRel.DataExchange.UpdoxDataExchanger.Entity;
using Quartz;
using Quartz.Impl;
using Quartz.Impl.Matchers;
using Xunit;

// Mono's class loader crashed now and then (SIGSEGV in mono_class_from_typeref_checked) when test classes loaded types in parallel.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MelriRel.DataExchange.Tests
{
    public class DataExchangeTests
    {
        /// <summary>
        /// StdSchedulerFactory returns an already registered scheduler with the same instance name,
        /// so a new Guid in the name gives each test its own scheduler.
        /// </summary>
        private static IScheduler NewScheduler() =>
            new StdSchedulerFactory(new NameValueCollection { ["quartz.scheduler.instanceName"] = "test-" + Guid.NewGuid().ToString("N") }).GetScheduler().Result;

        [Fact]
        public void ScheduleLytec_PicksTheJobOfTheRecurrence_AndFiresAtTheStartTimeEveryIntervalDays()
        {
            var scheduler = NewScheduler();
            var practice = new ServicePracticeInfo(Guid.NewGuid(), "PracticeList", 3, "Data Source=127.0.0.1;Initial Catalog=Practice3");
            var data = new SchedulerData(practice, scheduler, null);
            var start = DateTime.Today.AddDays(1);
            // From tomorrow, every 2 days at 07:30: the first fire is tomorrow at 07:30 and the
            // next comes two days after that.
            var daily = new SchedulerTrigger { ID = 7, HasEnabled = true, StartDate = start, StartTime = new TimeSpan(7, 30, 0), RecurrencyType = (int)RecurrenceType.Daily, RecurrencyInterval = 2 };
            var weekly = new SchedulerTrigger { ID = 8, HasEnabled = true, StartDate = start, StartTime = new TimeSpan(6, 0, 0), RecurrencyType = (int)RecurrenceType.Weekly, RecurrencyInterval = 1, WeeklyWeekDays = (int)WeekDays.Monday };

            CalendarJobHelper.ScheduleLytec(daily, data);
            CalendarJobHelper.ScheduleLytec(weekly, data);
            CalendarJobHelper.ScheduleLytec(daily, data); // scheduling again replaces, never stacks

            // Two jobs after three calls: the repeated call for trigger 7 replaced its job, and
            // the two recurrence types got different job classes.
            var jobs = scheduler.GetJobKeys(GroupMatcher<JobKey>.AnyGroup()).Result.Select(k => scheduler.GetJobDetail(k).Result).ToList();
            Assert.Equal(2, jobs.Count);
            Assert.Contains(jobs, j => j.JobType == typeof(LytecCalendarJob));
            Assert.Contains(jobs, j => j.JobType == typeof(LytecWeeklyCalendarJob));
            var dailyTrigger = scheduler.GetTriggersOfJob(jobs.Single(j => j.JobType == typeof(LytecCalendarJob)).Key).Result.Single();
            // Quartz returns UTC offsets; converting to local time makes them comparable with the
            // DateTime.Today-based start plus 7.5 hours.
            var first = dailyTrigger.GetNextFireTimeUtc().Value.ToLocalTime().DateTime;
            Assert.Equal(start.AddHours(7.5), first);
            // The fire after the first is RecurrencyInterval days later, here two.
            Assert.Equal(start.AddDays(2).AddHours(7.5), dailyTrigger.GetFireTimeAfter(first.ToUniversalTime()).Value.ToLocalTime().DateTime);
            // Shut down so the scheduler's threads do not outlive the test.
            scheduler.Shutdown().Wait();
        }

        private class UpdoxProbe : UpdoxActionBase
        {
            /// <summary>
            /// Makes the protected Deserialize callable from the test; the three overrides only
            /// satisfy the abstract base.
            /// </summary>
            public static T Parse<T>(string json) => Deserialize<T>(json);
            protected override string GetUpdoxURL() => "https://updox.example";
            protected override string GetUpdoxApplicationID() => "app";
            protected override string GetUpdoxApplicationPassword() => "secret";
        }

        [Fact]
        public void UpdoxRequest_IsLoggedWithoutItsPassword_AndTheResponseGivesTheMessageAndFailure()
        {
            var request = new DirectMessageSendRequest { to = new[] { "doc@direct.example" }, subject = "Referral", textMessage = "Hello" };
            request.auth.applicationId = "app";
            request.auth.applicationPassword = "secret";
            // Serialised with JavaScriptSerializer, so the masked text has the same shape as a
            // real request body.
            var body = new JavaScriptSerializer().Serialize(request);

            // The masked body keeps the rest of the request, such as the recipient, and drops the
            // password value.
            var logged = UpdoxActionBase.MaskRequestJsonPassword(body);

            Assert.DoesNotContain("secret", logged);
            Assert.Contains("doc@direct.example", logged);
            var ok = UpdoxProbe.Parse<DirectMessageSendResponse>("{\"successful\":true,\"responseCode\":2000,\"messages\":[{\"messageId\":42,\"success\":true}]}");
            Assert.Equal(42, ok.messages[0].messageId);
            // A successful response yields an empty FailureResponseMessage, and a failed one
            // yields its responseMessage.
            Assert.Equal("", ok.FailureResponseMessage);
            var failed = UpdoxProbe.Parse<DirectMessageSendResponse>("{\"successful\":false,\"responseCode\":4000,\"responseMessage\":\"bad address\"}");
            Assert.Equal("bad address", failed.FailureResponseMessage);
        }

        [Fact]
        public void PortalAccount_CarriesThePatientsPharmacyContactAndCarePlans_InUpdoxForm()
        {
            var patient = new Patient
            {
                ID = 31, Sex = (byte)MelriRel.DataAccess.Enums.SexEntity.Unknown, Birthday = new DateTime(1970, 5, 6), MaritalStatusID = 5,
                PersOrg = new PersOrg { Code = "C31", FirstName = "Ann", LastName = "Lee", MobilePhone = "(555) 123-4567", CityName = "Springfield" },
                Location = new Location { PersOrg = new PersOrg { AddressLine1 = "1 Main St", CityName = "Springfield", ZipCode = "62701" } },
                PatientAssociation = new PatientAssociation { Pharmacy = new Pharmacy { ID = 4, Name = "Corner Drugs", PersOrg = new PersOrg { ZipCode = "62701", ZipCodeExt = "1234" } } },
                PrimaryEmergencyContact = new SimpleContact { Name = "Bob Lee", Phone = "555-987-6543" }
            };
            var treated = new PatientCarePlan { ID = 1, Name = "BP", Assessment = "High", Date = new DateTime(2025, 1, 2) };
            treated.PatientCarePlanTreatments.Add(new PatientCarePlanTreatment { Treatment = "Low salt" });
            patient.PatientCarePlans.Add(treated);
            patient.PatientCarePlans.Add(new PatientCarePlan { ID = 2, Name = "Weight", Assessment = "Obese", Date = new DateTime(2025, 1, 3) });

            // Unknown sex maps to 'u' and MaritalStatusID 5 maps to 'other'. Phones are reduced to
            // digits, the birthday is formatted yyyy-MM-dd, the location joins street, city and
            // zip with commas, and the pharmacy zip drops ZipCodeExt.
            var request = ConvertPatientToPortalAccount.GetPortalAccountInfoUpdateRequest(patient, forTest: true);

            Assert.Equal("u", request.patientGender);
            Assert.Equal("other", request.maritalStatus);
            Assert.Equal("5551234567", request.cellNbr);
            Assert.Equal("1970-05-06", request.patientDob);
            Assert.Equal("1 Main St, Springfield, 62701", request.location);
            Assert.Equal("Corner Drugs", request.pharmacy.pharmName);
            Assert.Equal("62701", request.pharmacy.pharmZip);
            Assert.Equal("Bob Lee", request.emergencyContact.name);
            Assert.Equal("5559876543", request.emergencyContact.homeNbr);
            // Each care plan gives one instruction: its first treatment if it has one, otherwise
            // its Assessment.
            Assert.Equal(new[] { "Low salt", "Obese" }, request.carePlans.Select(x => x.planInstruction));
            // The patient has no appointment data, so nextAppointment stays null.
            Assert.Null(request.nextAppointment);
        }

        [Fact]
        public void FamilyHistory_BuiltFromThePatient_ComesBackFromTheWrittenCCDA()
        {
            var patient = new Patient();
            // Only a name and a birthday are set; the round trip checks that both come back.
            patient.PatientFamilyMembers.Add(new PatientFamilyMember { Name = "Mary Smith", Birthday = new DateTime(1950, 3, 1) });
            var ccda = new CCDA
            {
                patientRoleObj = new PatientRole { mrn = "123", patientFirstName = "Ann", patientFamilyName = "Smith" },
                familyHistoryListObj = new CCDAFamilyHistoryGenerator(null, patient).GetFamilyMemberHistories()
            };
            var path = Path.Combine(Path.GetTempPath(), "ccda-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, ccda.GenerateCCDA());

            var members = CCDAParsing.CreateFromXmlFile(null, path).ParsePatientFamilyMember();

            Assert.Equal("Mary Smith", members.Single().Name);
            Assert.Equal(new DateTime(1950, 3, 1), members.Single().Birthday);
        }
    }
}
