using System;
using System.Linq;
using System.Xml.Linq;
using CommonServiceLocator;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataExchange.QRDADataExchanger;
using Ninject;
using WinApp.DataAccess.Connection;
using WinApp.UICommon;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace MelriRel.DataExchange.Tests
{
    // On a fresh practice database (019's Schema scripts) on the SQL Server stand-in (stubs/SqlServer).
    [Collection("ServiceLocator")]
    public class QRDATests
    {
        /// <summary>
        /// Element names of the generated document live in V3; the valueSet attribute that links a
        /// code to its value set lives in Sdtc.
        /// </summary>
        static readonly XNamespace V3 = "urn:hl7-org:v3";
        static readonly XNamespace Sdtc = "urn:hl7-org:sdtc";
        /// <summary>
        /// The same title goes on every inserted Valueset row and into QRDAGenSample, which is what
        /// ties the rows to the generated document.
        /// </summary>
        const string Measure = "CMS165 - Controlling High Blood Pressure";
        /// <summary>
        /// Lazy so the database is created once per process, on the first Context call, and then
        /// shared by every test of the class.
        /// </summary>
        static readonly Lazy<string> Practice = new Lazy<string>(() => Create("QRDAJobTest", "Membership.sql", "Practice.sql"));

        /// <summary>
        /// Points ConfigHelper at the shared database, installs a fresh Ninject kernel as the
        /// locator provider and returns a new context on it; each test calls it first.
        /// </summary>
        static DataContextWrapper Context()
        {
            ConfigHelper.ConnString = Practice.Value;
            var kernel = new StandardKernel();
            kernel.Bind<IDataContextWrapperFactory>().To<DataContextWrapperFactory>();
            ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));
            return new DataContextWrapper(new MelriRelDataContext(Practice.Value, false));
        }

        static PersOrg Person(string first, string last) => new PersOrg { FirstName = first, LastName = last, IsPerson = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };

        /// <summary>
        /// One value-set row: a code with its code-system name, plus the value-set OID and
        /// code-system OID that the asserts expect to find copied onto matching entries.
        /// </summary>
        static Valueset ValueSet(string element, string code, string codeSystem, string oid, string codeSystemOID) =>
            new Valueset { MeasureTitle = Measure, QualityDataElement = element, Code = code, CodeSystem = codeSystem, ValueSetOID = oid, CodeSystemOID = codeSystemOID };

        /// <summary>
        /// Each entry holds exactly one clinical element; Single throws if an entry holds none or
        /// several, so the array has one element per entry.
        /// </summary>
        static XElement[] Entries(string xml) => XDocument.Parse(xml).Descendants(V3 + "entry").Select(e => e.Elements().Single()).ToArray();

        /// <summary>
        /// Picks the one entry whose templateId root equals the given ID; Single fails the test
        /// when none or several match.
        /// </summary>
        static XElement Entry(XElement[] entries, string templateID) => entries.Single(e => e.Elements(V3 + "templateId").Any(t => (string)t.Attribute("root") == templateID));

        [Fact]
        public void GenerateQRDA1_WritesThePatientThePracticeAndTheEntriesMatchedToTheMeasure()
        {
            var dc = Context();
            var race = new Race { Name = "White" };
            var practice = new Practice { Name = "Lakeside Clinic", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now,
                PersOrg = new PersOrg { Name = "Lakeside Clinic", OfficePhone = "5551234567", AddressLine = "1 Lake St", CityName = "Fresno", StateID = 5, ZipCode = "93650", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
            dc.InsertOnSubmit(race);
            dc.InsertOnSubmit(practice);
            dc.InsertOnSubmit(ValueSet("Diagnosis, Active: Essential Hypertension", "59621000", "SNOMEDCT", "2.16.840.1.113883.3.464.1003.104.12.1011", "2.16.840.1.113883.6.96"));
            dc.InsertOnSubmit(ValueSet("Encounter, Performed: Office Visit", "99213", "CPT", "2.16.840.1.113883.3.464.1003.101.12.1001", "2.16.840.1.113883.6.12"));
            // Race, practice and value sets are submitted first so race.ID is generated before it
            // is written into the patient's RaceIDs.
            dc.SubmitChanges();
            // RaceIDs is a comma-terminated list of race IDs; BirthdayHour 8 becomes the hour in
            // birthTime, and Sex 2 is expected as F.
            var patient = new Patient { Birthday = new DateTime(1960, 2, 14), BirthdayHour = 8, Sex = 2, IsHispanic = HispanicType.NonHispanic.ID, RaceIDs = race.ID + ",", PersOrg = Person("Ann", "Smith") };
            patient.PatientProblems.Add(new PatientProblem { TypeID = (int)ProblemTypes.Current, DateIdentified = new DateTime(2025, 3, 5),
                PrimaryDiagnosisCode = new DiagnosisCode { Name = "Hypertension", ICD10Code = "I10", SnomedCode = "59621000", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } });
            patient.PatientVitals.Add(new PatientVital { VitalDate = new DateTime(2025, 3, 5, 9, 0, 0), Systolic = 128, Diastolic = 82 });
            patient.PatientClinicalEncounters.Add(new PatientClinicalEncounter { ClinicalEncounterDateFrom = new DateTime(2025, 3, 5, 9, 0, 0),
                ProcedureCode = new ProcedureCode { CPTCode = "99213", Name = "Office visit", IsEncounter = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } });
            dc.InsertOnSubmit(patient);
            dc.SubmitChanges();

            // The reporting period covers one full year; the entries created here all fall inside
            // it.
            var xml = new QRDAGenSample(patient, practice, Measure, dc, new DateTime(2025, 1, 1), new DateTime(2025, 12, 31)).GenerateQRDA1();

            var doc = XDocument.Parse(xml);
            var person = doc.Descendants(V3 + "patient").Single();
            Assert.Equal("F", (string)person.Element(V3 + "administrativeGenderCode").Attribute("code"));
            // birthTime is yyyyMMddHHmmss, with BirthdayHour as HH and zero minutes and seconds.
            Assert.Equal("19600214080000", (string)person.Element(V3 + "birthTime").Attribute("value"));
            Assert.Equal("2106-3", (string)person.Element(V3 + "raceCode").Attribute("code"));
            Assert.Equal("2186-5", (string)person.Element(V3 + "ethnicGroupCode").Attribute("code"));
            Assert.Equal("en-US", (string)person.Descendants(V3 + "languageCode").Single().Attribute("code"));
            var custodian = doc.Descendants(V3 + "representedCustodianOrganization").Single();
            // The ten-digit OfficePhone is written as a tel: value with the first three digits in
            // parentheses and a dash before the last four.
            Assert.Equal("tel:(555)123-4567", (string)custodian.Element(V3 + "telecom").Attribute("value"));
            // StateID on the practice decides the state text asserted here.
            Assert.Equal("CA", (string)custodian.Descendants(V3 + "state").Single());

            var entries = Entries(xml);
            // The value carries the problem's SnomedCode together with both OIDs from the
            // value-set row whose code equals it.
            var diagnosis = Entry(entries, "2.16.840.1.113883.10.20.24.3.11").Element(V3 + "value");
            Assert.Equal(new[] { "59621000", "2.16.840.1.113883.6.96", "2.16.840.1.113883.3.464.1003.104.12.1011" },
                new[] { (string)diagnosis.Attribute("code"), (string)diagnosis.Attribute("codeSystem"), (string)diagnosis.Attribute(Sdtc + "valueSet") });
            // One encounter entry exists; its code takes the value-set OID of the CPT row whose
            // code equals the procedure's CPTCode.
            var encounter = entries.Single(e => e.Name == V3 + "encounter").Element(V3 + "code");
            Assert.Equal("2.16.840.1.113883.3.464.1003.101.12.1001", (string)encounter.Attribute(Sdtc + "valueSet"));
            // Each pressure of a vital becomes its own entry with the shared template root, so the
            // one vital yields two, compared as code=value in document order: systolic 128 first,
            // diastolic 82 second.
            var pressures = entries.Where(e => e.Elements(V3 + "templateId").Any(t => (string)t.Attribute("root") == "2.16.840.1.113883.10.20.24.3.57"))
                .Select(e => (string)e.Element(V3 + "code").Attribute("code") + "=" + (string)e.Element(V3 + "value").Attribute("value"));
            Assert.Equal(new[] { "8480-6=128", "8462-4=82" }, pressures);
        }

        [Fact]
        public void RowsWithoutCodeAreDropped_UnmatchedRowsKeepTheirFallbacks_AndDispensedMedicationsAreNotActive()
        {
            var dc = Context();
            // The order category and the RxNorm-coded medication are submitted first so their IDs
            // exist before the patient's rows refer to them.
            var lab = new OrderCategory { Name = "Laboratory", TypeID = (int)OrderCategoryType.Laboratory };
            var lisinopril = new Medication { Name = "Lisinopril 10 MG Oral Tablet", RxnormID = 314076, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };
            dc.InsertOnSubmit(lab);
            dc.InsertOnSubmit(lisinopril);
            dc.SubmitChanges();
            var patient = new Patient { IsHispanic = HispanicType.Unknown.ID, PersOrg = Person("Bo", "Reed") };
            // A current problem with no diagnosis code; the first assert expects no entry with the
            // diagnosis template for it.
            patient.PatientProblems.Add(new PatientProblem { TypeID = (int)ProblemTypes.Current, DateIdentified = DateTime.Today });
            // No value-set row inserted here has the order's LOINC code, yet the entry still gets
            // a value-set OID: this is the fallback the test name refers to.
            patient.PatientOrders.Add(new PatientOrder { StatusID = 1, OrderCategory = lab, LOINC = "4548-4", OrderDate = new DateTime(2025, 4, 1) });
            patient.PatientMedications.Add(new PatientMedication { TypeID = 7, Name = "Lisinopril", MedicationID = lisinopril.ID, StartDate = new DateTime(2025, 2, 1) });
            // The same medication twice, the second with IsDispensed set; the label before the
            // colon in each entry's text tells them apart.
            patient.PatientMedications.Add(new PatientMedication { TypeID = 7, Name = "Lisinopril", MedicationID = lisinopril.ID, StartDate = new DateTime(2025, 3, 1), IsDispensed = true });
            dc.InsertOnSubmit(patient);
            dc.SubmitChanges();

            // A null practice is accepted; this test reads only the entries.
            var entries = Entries(new QRDAGenSample(patient, null, Measure, dc, new DateTime(2025, 1, 1), new DateTime(2025, 12, 31)).GenerateQRDA1());

            Assert.DoesNotContain(entries, e => e.Elements(V3 + "templateId").Any(t => (string)t.Attribute("root") == "2.16.840.1.113883.10.20.24.3.11"));
            var order = Entry(entries, "2.16.840.1.113883.10.20.24.3.37");
            // moodCode RQO marks the order as requested rather than performed.
            Assert.Equal("RQO", (string)order.Attribute("moodCode"));
            Assert.Equal(new[] { "4548-4", "2.16.840.1.113883.6.1", "2.16.840.1.113883.3.464.1003.108.12.1017" },
                new[] { (string)order.Element(V3 + "code").Attribute("code"), (string)order.Element(V3 + "code").Attribute("codeSystem"), (string)order.Element(V3 + "code").Attribute(Sdtc + "valueSet") });
            var medications = entries.Where(e => e.Descendants(V3 + "manufacturedMaterial").Any()).ToArray();
            Assert.Equal(2, medications.Length);
            // Both medication entries take their code from the Medication's RxnormID, not from the
            // PatientMedication name.
            Assert.All(medications, m => Assert.Equal("314076", (string)m.Descendants(V3 + "manufacturedMaterial").Single().Element(V3 + "code").Attribute("code")));
            // Both sides are sorted, so entry order does not matter; the label is the entry's text
            // up to its first colon, trimmed.
            Assert.Equal(new[] { "Medication, Dispensed", "Medication, Active" }.OrderBy(x => x),
                medications.Select(m => ((string)m.Element(V3 + "text")).Split(':')[0].Trim()).OrderBy(x => x));
        }

        [Fact]
        public void ActiveAndDispensedMedications_AreCodedInRxNormAndMatchTheMeasuresRxNormValueSet()
        {
            var dc = Context();
            var amlodipine = new Medication { Name = "Amlodipine 5 MG Oral Tablet", RxnormID = 197361, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };
            dc.InsertOnSubmit(amlodipine);
            // The Active and Dispensed value sets share one RxNorm code and the same OIDs, so both
            // entries are checked against one expected triple.
            dc.InsertOnSubmit(ValueSet("Medication, Active: Antihypertensives", "197361", "RXNORM", "2.16.840.1.113883.3.600.1476", "2.16.840.1.113883.6.88"));
            dc.InsertOnSubmit(ValueSet("Medication, Dispensed: Antihypertensives", "197361", "RXNORM", "2.16.840.1.113883.3.600.1476", "2.16.840.1.113883.6.88"));
            dc.SubmitChanges();
            var patient = new Patient { IsHispanic = HispanicType.Unknown.ID, PersOrg = Person("Di", "Moss") };
            patient.PatientMedications.Add(new PatientMedication { TypeID = 7, Name = "Amlodipine", MedicationID = amlodipine.ID, StartDate = new DateTime(2025, 2, 1) });
            patient.PatientMedications.Add(new PatientMedication { TypeID = 7, Name = "Amlodipine", MedicationID = amlodipine.ID, StartDate = new DateTime(2025, 3, 1), IsDispensed = true });
            dc.InsertOnSubmit(patient);
            dc.SubmitChanges();

            var entries = Entries(new QRDAGenSample(patient, null, Measure, dc, new DateTime(2025, 1, 1), new DateTime(2025, 12, 31)).GenerateQRDA1());

            // One manufacturedMaterial code per PatientMedication, so exactly two.
            var codes = entries.SelectMany(e => e.Descendants(V3 + "manufacturedMaterial")).Select(m => m.Element(V3 + "code")).ToArray();
            Assert.Equal(2, codes.Length);
            Assert.All(codes, c => Assert.Equal(new[] { "197361", "2.16.840.1.113883.6.88", "2.16.840.1.113883.3.600.1476" },
                new[] { (string)c.Attribute("code"), (string)c.Attribute("codeSystem"), (string)c.Attribute(Sdtc + "valueSet") }));
        }

        [Fact]
        public void GenerateQRDA1_SendsAPatientWithoutEthnicityAsUnknown()
        {
            var dc = Context();
            // IsHispanic is left unset, unlike in the other tests.
            var patient = new Patient { Birthday = new DateTime(1980, 7, 1), Sex = 1, PersOrg = Person("Cy", "Hale") };
            dc.InsertOnSubmit(patient);
            dc.SubmitChanges();

            // The patient is read back through the context, so the generator gets the row as
            // stored rather than the object that was inserted.
            var xml = new QRDAGenSample(dc.GetEntities<Patient>().Single(p => p.ID == patient.ID), null, Measure, dc, new DateTime(2025, 1, 1), new DateTime(2025, 12, 31)).GenerateQRDA1();

            // With no ethnicity the ethnicGroupCode carries no code, only nullFlavor UNK.
            Assert.Equal("UNK", (string)XDocument.Parse(xml).Descendants(V3 + "ethnicGroupCode").Single().Attribute("nullFlavor"));
        }
    }
}
