/*
 * Exercises the patient-upload request, the medication and allergy download responses and the
 * prescription-event handler of the prescribing exchange. Three small subclasses expose protected
 * members of the updaters so each can be driven directly. The upload and medication tests work on
 * XML text alone: one serializes a request built with RCExtRequestFactory, the other deserializes
 * a canned response. The allergy and prescription tests run against a fresh practice database and
 * first install a Ninject kernel binding IDataContextWrapperFactory as the CommonServiceLocator
 * provider. That provider is process-wide, which is why the class belongs to the ServiceLocator
 * collection: xUnit runs the tests of one collection one after another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CommonServiceLocator;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities.DrFirstEntities;
using MelriRel.DataAccess.BizEntities.DrFirstXmls;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataExchange.DrFirstDataExchanger;
using Ninject;
using WinApp.DataAccess.Connection;
using WinApp.UICommon;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace MelriRel.DataExchange.Tests
{
    [Collection("ServiceLocator")]
    public class DrFirstTests
    {
        [Fact]
        public void PatientUpload_WritesTheSendPatientRequest_AndRefusesAPatientWithoutBirthDate()
        {
            var patient = new Patient { ID = 12, Sex = (byte)SexEntity.Female, Birthday = new DateTime(1960, 2, 14), PersOrg = new PersOrg { FirstName = "Ann", LastName = "Smith", ZipCode = "10001" } };
            // The second argument ends up in RcopiaID and patient.ID in ExternalID, as the asserts
            // on the serialized patient show.
            var drFirstPatient = DrFirstPatient.CreateInstance(patient, 5501);
            // The factory is called with null for its first argument; the request it returns must
            // wrap a SendPatientRequest, or the cast on the next line throws.
            var request = RCExtRequestFactory.Create(null, DrFirstRequestCommand.SendPatient);
            var send = (SendPatientRequest)request.Request;
            // The _X booleans are written as lowercase n and y, which the Synchronous and
            // CheckEligibility asserts read back.
            send.Synchronous_X = false;
            send.CheckEligibility_X = true;
            send.PatientList = new[] { drFirstPatient }.ToList();
            request.Caller = new Caller { VendorName = "vendor", VendorPassword = "pw" };

            // Parsing the ToXml text lets the asserts read elements by name, so whitespace and
            // attribute order do not matter.
            var xml = XElement.Parse(request.ToXml());

            Assert.Equal("RCExtRequest", xml.Name.LocalName);
            Assert.Equal("vendor", xml.Element("Caller").Element("VendorName").Value);
            var r = xml.Element("Request");
            // The command enum is written under its wire name, send_patient, not its C# name.
            Assert.Equal("send_patient", r.Element("Command").Value);
            Assert.Equal("n", r.Element("Synchronous").Value);
            Assert.Equal("y", r.Element("CheckEligibility").Value);
            var p = r.Element("PatientList").Element("Patient");
            Assert.Equal("5501", p.Element("RcopiaID").Value);
            Assert.Equal("12", p.Element("ExternalID").Value);
            // DOB goes out as month/day/year with two-digit month and day, and the female Sex byte
            // as lowercase f.
            Assert.Equal("02/14/1960", p.Element("DOB").Value);
            Assert.Equal("f", p.Element("Sex").Value);
            // The same patient passes Validate, so the only change before the next check is the
            // cleared birthday.
            Assert.True(drFirstPatient.Validate());

            // The Patient object is reused with Birthday set to null and no Rcopia ID; Validate
            // must then fail with a message that names the date of birth.
            patient.Birthday = null;
            var noBirthDate = DrFirstPatient.CreateInstance(patient, null);
            Assert.False(noBirthDate.Validate());
            Assert.Contains("date of birth", noBirthDate.ValidationMessage);
        }

        /// <summary>
        /// Adds no behaviour of its own; it only gives the test access to the protected static
        /// DeserializeResponseXml of MedicationUpdator.
        /// </summary>
        private class MedicationResponseReader : MedicationUpdator
        {
            public MedicationResponseReader() : base(false) { }
            public static UpdateMedicationRCExtResponse Read(string xml) => DeserializeResponseXml(xml);
        }

        [Fact]
        public void MedicationDownload_ParsesTheUpdatesWithTheirDateDeletionsAndErrors()
        {
            // Two medications: the first carries patient, drug and sig details, the second only an
            // ID, Deleted y, Status error and an error text. LastUpdateDate is month/day/year with
            // a 24-hour time.
            const string xml = @"<RCExtResponse version=""2.19""><ServerName>engine</ServerName><Response>
  <LastUpdateDate>03/05/2026 14:30:00</LastUpdateDate>
  <MedicationList>
    <Medication><RcopiaID>901</RcopiaID><ExternalID>33</ExternalID><Deleted>n</Deleted>
      <Patient><RcopiaID>5501</RcopiaID><ExternalID>12</ExternalID></Patient>
      <Sig><Drug><RcopiaID>77</RcopiaID><BrandName>Lipitor</BrandName><GenericName>atorvastatin</GenericName></Drug>
        <Dose>1</Dose><DoseUnit>tablet</DoseUnit><Route>oral</Route><DoseTiming>once a day</DoseTiming></Sig>
      <StartDate>03/01/2026</StartDate></Medication>
    <Medication><RcopiaID>902</RcopiaID><Deleted>y</Deleted><Status>error</Status><Error><Text>unknown drug</Text></Error></Medication>
  </MedicationList></Response></RCExtResponse>";

            var response = MedicationResponseReader.Read(xml);

            // LastUpdateDate_X is the LastUpdateDate element read as month/day/year, so 03/05
            // means the third month, fifth day.
            Assert.Equal(new DateTime(2026, 3, 5, 14, 30, 0), response.LastUpdateDate_X);
            var meds = response.Response.GetDrFirstEntities();
            Assert.Equal(2, meds.Count);
            Assert.Equal(12, meds[0].Patient.ExternalID_X);
            Assert.Equal(77, meds[0].Sig.Drug.RcopiaID_X);
            Assert.Equal("Lipitor", meds[0].Sig.Drug.GetName());
            // ToSigText joins Dose, DoseUnit, Route and DoseTiming with single spaces, in that
            // order.
            Assert.Equal("1 tablet oral once a day", meds[0].Sig.ToSigText());
            Assert.False(meds[0].Deleted_X);
            Assert.True(meds[1].Deleted_X);
            // GetRcopiaEntityIDs pairs each entry's RcopiaID with an IsValid flag; the second
            // entry, the one with Status error, comes back as not valid.
            var ids = meds.GetRcopiaEntityIDs();
            Assert.Equal(new long[] { 901, 902 }, ids.Select(x => x.RcopiaID));
            Assert.Equal(new[] { true, false }, ids.Select(x => x.IsValid));
        }

        // An allergy download whose saving fails, as when the practice database stops answering.
        private class AllergySaveFailing : AllergyUpdator
        {
            public AllergySaveFailing() : base(false) { }
            /// <summary>
            /// Every allergy entry fails here with a TimeoutException, so no entry of the response
            /// is saved.
            /// </summary>
            protected override bool HandleDrFirstEntity(string connectionString, IList<long> handledRcopiaIDs, DateTime? xmlLastUpdatedDate, DrFirstRequestAllergy allergy, out int patientID) =>
                throw new TimeoutException("The practice database did not answer.");
            /// <summary>
            /// Exposes the protected HandleResponseXml; its arguments run XML first, connection
            /// string second, the reverse of this method's.
            /// </summary>
            public void Handle(string connectionString, string xml) => HandleResponseXml(xml, connectionString);
        }

        [Fact]
        public void AllergyDownload_WhoseEntryFailsToSave_KeepsTheLastUpdateDate_SoTheEntryIsAskedForAgain()
        {
            // The returned string is the new database's connection string, used both for the
            // handler and for the context below.
            string practice = Create("DrFirstFailedSaveTest", "Membership.sql", "Practice.sql");
            var kernel = new StandardKernel();
            kernel.Bind<IDataContextWrapperFactory>().To<DataContextWrapperFactory>();
            ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));
            const string xml = @"<RCExtResponse version=""2.19""><ServerName>engine</ServerName><Response>
  <LastUpdateDate>03/05/2026 14:30:00</LastUpdateDate>
  <AllergyList><Allergy><RcopiaID>801</RcopiaID><Deleted>n</Deleted><Patient><RcopiaID>5501</RcopiaID><ExternalID>1</ExternalID></Patient>
    <Allergen><Name>Penicillin</Name></Allergen><Reaction>Hives</Reaction></Allergy></AllergyList></Response></RCExtResponse>";

            // The exception must come out of HandleResponseXml rather than be caught inside it.
            Assert.Throws<TimeoutException>(() => new AllergySaveFailing().Handle(practice, xml));

            var dc = new DataContextWrapper(new MelriRelDataContext(practice, false));
            // DateTime.MinValue means no allergy update date was stored: the response's
            // LastUpdateDate is not recorded when an entry fails, so the next download starts from
            // the same point.
            Assert.Equal(DateTime.MinValue, MelriRel.DataAccess.Accessor.DrFirstTool.RcopiaEntityUpdateHistoryDAO.GetLastUpdatedDate(dc, DrFirstEntityType.Allergy));
        }

        private class PrescriptionEventHandler : PrescriptionEventUpdator
        {
            public PrescriptionEventHandler() : base(false) { }
            /// <summary>
            /// Calls the protected HandleDrFirstEntity with an empty handled-ID list and no
            /// last-update date, returning its result and the patient ID it reports.
            /// </summary>
            public bool Handle(string connectionString, DrFirstPrescription prescription, out int patientID) =>
                HandleDrFirstEntity(connectionString, new List<long>(), null, prescription, out patientID);
        }

        // On a fresh practice database (019's Schema scripts) on the SQL Server stand-in (stubs/SqlServer).
        [Fact]
        public void PrescriptionEvent_StoresItsPrintOptionOnTheMedication()
        {
            string practice = Create("DrFirstEventTest", "Membership.sql", "Practice.sql");
            // Points the process-wide ConfigHelper connection string at this database before
            // anything else runs.
            ConfigHelper.ConnString = practice;
            var kernel = new StandardKernel();
            kernel.Bind<IDataContextWrapperFactory>().To<DataContextWrapperFactory>();
            ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));
            // Patient and medication are inserted together; after SubmitChanges both carry
            // generated IDs, which the event and the asserts rely on.
            var patient = new Patient { PersOrg = new PersOrg { FirstName = "Ann", LastName = "Smith", IsPerson = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
            var pm = new PatientMedication { TypeID = 1, Name = "Lipitor", StartDate = new DateTime(2026, 3, 1) };
            patient.PatientMedications.Add(pm);
            var dc = new DataContextWrapper(new MelriRelDataContext(practice, false));
            dc.InsertOnSubmit(patient);
            dc.SubmitChanges();

            // The event names the medication through ExternalID_X, set to the stored medication's
            // ID; the status Faxed is what must reach PrintOptionID.
            Assert.True(new PrescriptionEventHandler().Handle(practice, new DrFirstPrescription { ExternalID_X = pm.ID, Status = "Faxed" }, out var patientID));

            Assert.Equal(patient.ID, patientID);
            // A new data context reads the row from the database, so the check sees what the
            // handler saved rather than an entity cached in dc.
            var stored = new DataContextWrapper(new MelriRelDataContext(practice, false)).GetEntities<PatientMedication>().Single(x => x.ID == pm.ID);
            Assert.Equal((int)PrintOptions.Faxed, stored.PrintOptionID);
        }
    }
}
