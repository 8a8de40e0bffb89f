/*
 * Tests the CCDA section generators and the parser with in-memory patients and temp files, without
 * a database. Generators build BelneTor.CCDA objects from a Patient, CCDA.GenerateCCDA writes them
 * as XML, and CCDAParsing.CreateFromXmlFile reads the file back. The round-trip tests check that
 * values survive writing and parsing. The other tests check row filtering, code mapping, fallback
 * values and the error raised for a file that is not XML.
 */
using System;
using System.IO;
using System.Linq;
using BelneTor.CCDA;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataExchange.CCDADataExchanger;
using WinApp.Objects;
using Xunit;

namespace MelriRel.DataExchange.Tests
{
    public class CCDASectionTests
    {
        [Fact]
        public void VitalSigns_AnEnglishRowGoesOutInMetric_AndComesBackFromTheWrittenCCDA()
        {
            var patient = new Patient();
            var date = new DateTime(2025, 3, 10);
            // Not metric, so inches, pounds and Fahrenheit are converted on the way out: 70 × 2.54
            // = 177.80 cm, 150 × 0.45359237 ≈ 68.04 kg, (98.6 − 32) × 5/9 = 37.0 °C; Respiration 0
            // yields no respiration observation.
            patient.PatientVitals.Add(new PatientVital { ID = 5, VitalDate = date, Height = 70m, Weight = 150m, Temperature = 98.6m, Systolic = 128, Diastolic = 82, Pulse = 71, Respiration = 0 });
            // Three years back and so outside the range passed below; this row is left out.
            patient.PatientVitals.Add(new PatientVital { ID = 6, VitalDate = date.AddYears(-3), IsMetric = true, Height = 160m });
            // Deleted, so it is left out even though its date is in range.
            patient.PatientVitals.Add(new PatientVital { ID = 7, VitalDate = date, IsMetric = true, Weight = 60m, IsDeleted = true });

            // The range runs from the day before up to the vital date, and Single() confirms only
            // the first row remains.
            var signs = new CCDAVitalSignGenerator(null, patient).GetVitalSigns(new DateRange(date.AddDays(-1), date));
            var obs = signs.Single().Observation;
            // Values are written as text with fixed decimals: two for height and weight, one for
            // temperature.
            Assert.Equal("177.80", obs.Single(o => o.codeCode == "8302-2").valueValue);
            Assert.Equal("68.04", obs.Single(o => o.codeCode == "29463-7").valueValue);
            Assert.Equal("37.0", obs.Single(o => o.codeCode == "8310-5").valueValue);
            Assert.Equal("71", obs.Single(o => o.codeCode == "8867-4").valueValue);
            Assert.DoesNotContain(obs, o => o.codeCode == "9279-1");

            var path = Path.Combine(Path.GetTempPath(), "ccda-" + Guid.NewGuid().ToString("N") + ".xml");
            // An MRN in the patient role plus the vital-sign list is enough for the file to parse.
            File.WriteAllText(path, new CCDA { patientRoleObj = new PatientRole { mrn = "1" }, vitalSignListObj = signs }.GenerateCCDA());
            var vital = CCDAParsing.CreateFromXmlFile(null, path).ParsePatientVitals(null).Single();

            Assert.True(vital.IsMetric && vital.IsBPVital);
            Assert.Equal(177.8m, vital.HeightInCm);
            Assert.Equal(68.04m, vital.WeightInKg);
            Assert.Equal(37.0m, vital.TemperatureInC);
            Assert.Equal(128, vital.MainSystolic);
            Assert.Equal(82, vital.MainDiastolic);
            Assert.Equal(71, vital.Pulse);
        }

        [Fact]
        public void CreateFromXmlFile_WrapsAFileThatIsNoXml()
        {
            var path = Path.Combine(Path.GetTempPath(), "ccda-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, "not a document");

            // Plain text fails XML parsing, and the XmlException comes back wrapped as the inner
            // exception of InvalidCCDAFileException.
            var error = Assert.Throws<InvalidCCDAFileException>(() => CCDAParsing.CreateFromXmlFile(null, path));
            Assert.IsAssignableFrom<System.Xml.XmlException>(error.InnerException);
        }

        [Fact]
        public void DocumentWithoutEncounterAndProcedureSections_ImportsNoneOfThem()
        {
            var path = Path.Combine(Path.GetTempPath(), "ccda-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, new CCDA { patientRoleObj = new PatientRole { mrn = "1" } }.GenerateCCDA());
            var parsing = CCDAParsing.CreateFromXmlFile(null, path);

            // Each of these three parses returns null, not an empty list, when its section is
            // missing.
            Assert.Null(parsing.ParsePCE_Encounters());
            Assert.Null(parsing.ParsePatientProblem_EncounterDiagnosises());
            Assert.Null(parsing.ParsePatientProblems_Procedure());
        }

        [Fact]
        public void SocialHistory_SkipsDrugAndAlcoholRowsWithoutStatus_AndTakesSmokingCodesFromTheList()
        {
            var patient = new Patient();
            // The drug use with a status is kept and its status, period and unit form the display
            // text; the drug use and the drinking row with no status are skipped.
            patient.PatientDrugUses.Add(new PatientDrugUse { ID = 1, StatusID = 2, Period = 3, PeriodUnitID = 1 });
            patient.PatientDrugUses.Add(new PatientDrugUse { ID = 2 });
            patient.PatientDrinkings.Add(new PatientDrinking { ID = 3 });
            patient.PatientSmokings.Add(new PatientSmoking { ID = 4, StatusID = 4, StartDate = new DateTime(2001, 2, 3) });
            // Status 4 maps to a code from the list, while 99 has no entry, so that row is
            // skipped.
            patient.PatientSmokings.Add(new PatientSmoking { ID = 5, StatusID = 99 });

            var items = new CCDASocialHistoryGenerator(null, patient).GetSocialHistories();

            // Each id is the row kind, an underscore and the row ID.
            Assert.Equal(new[] { "druguse_1", "smoking_4" }, items.Select(x => x.id));
            Assert.Equal("Drug Status: Former, Period: 3 Years, Amount/Per Day", items[0].valueDisplayName);
            Assert.Equal("266919005", items[1].valueCode);
            Assert.Equal("20010203", items[1].effectiveTimeLow);
        }

        [Fact]
        public void CareTeam_OtherMemberTakesThePracticeAddress_AndUnknownPartsBecomeUNK()
        {
            var patient = new Patient { PersOrg = new PersOrg { Code = "P12" } };
            patient.PatientCarePlanProviders.Add(new PatientCarePlanProvider { ID = 9, MemberType = (int)CarePlanProviderType.Other, Name = "Home nurse" });
            // This CareProvider row has nothing else set and produces no member, so Single finds
            // only the Other member.
            patient.PatientCarePlanProviders.Add(new PatientCarePlanProvider { ID = 10, MemberType = (int)CarePlanProviderType.CareProvider });
            var state = US_State.US_States.First(s => s.Code == "IL");
            var practice = new Practice { PersOrg = new PersOrg { AddressLine = "1 Main St", StateID = state.ID, ZipCode = "62701", OfficePhone = "2175550100" } };

            var member = new CCDACareTeamGenerator(null, patient).GetCareTeams(practice).Single();

            // providerid is the patient Code, an underscore and the row ID, and the Other member's
            // Name goes to familyName.
            Assert.Equal("P12_9", member.providerid);
            Assert.Equal("Home nurse", member.familyName);
            // A missing given name and city become UNK, a missing prefix stays empty, the street
            // and zip come from the practice's PersOrg, and the StateID is written as the state's
            // name.
            Assert.Equal("UNK", member.givenName);
            Assert.Equal("1 Main St", member.streetAddressLine);
            Assert.Equal("UNK", member.city);
            Assert.Equal(state.Name, member.state);
            Assert.Equal("62701", member.postalCode);
            Assert.Equal("", member.prefix);
        }
    }
}
