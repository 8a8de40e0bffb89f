/*
 * Tests the CCDA generator and parser. A fully filled sample is generated to XML and then either
 * walked with LINQ to XML for header templates, section templates and code systems, or loaded into
 * an XmlDocument and parsed back field by field. Hand-written C32, CCR and foreign XML check
 * GetFileType's format detection, the C32 and CCR readers, and that each of those two readers
 * throws FormatException on the other's format. A theory pins how DefaultDate falls back across
 * HL7 times. No state is shared: each test builds its own sample, so a test may change it freely.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Xunit;

namespace BelneTor.CCDA.Tests
{
    public class CCDATests
    {
        /// <summary>
        /// Every element lookup must carry this namespace, because the generated document and the
        /// C32 input put all elements in the HL7 v3 default namespace; a bare XName such as
        /// "section" matches nothing there.
        /// </summary>
        private static readonly XNamespace V3 = "urn:hl7-org:v3";

        // Filled the way 005's CCDAGenerator fills it.
        private static CCDA SampleDocument()
        {
            // The values are chosen so round-trip assertions can tell fields apart: postalCode
            // "62701-1234" is expected back split into "62701" and "1234", and the "tel:" phone is
            // expected back from GetHomePhone without its prefix.
            var patient = new PatientRole
            {
                mrn = "P12", patientFirstName = "Ann", patientMiddleName = "B", patientFamilyName = "Smith", administrativeGenderCode = "F",
                administrativeGenderDisplayName = "Female", birthTime = "19500301", raceCode = "2106-3", race = "White", granularRacecode = "2108-9",
                granularRace = "European", ethnicGroupCode = "2186-5", ethnicGroupCodeDisplayName = "Not Hispanic or Latino", languageCommunication = "en-US",
            };
            patient.patientAddress.streetAddressLine = "1 Main St";
            // SetCity is used rather than a field assignment, and the round-trip test reads the
            // value back through the city field as "Springfield".
            patient.patientAddress.SetCity("Springfield");
            patient.patientAddress.state = "IL";
            patient.patientAddress.postalCode = "62701-1234";
            patient.patientAddress.country = "US";
            patient.patientAddress.phone = "tel:+1(217)555-0100";
            // The email already has its "mailto:" prefix here; the bare-email test overwrites it
            // to check that the generator adds the prefix itself.
            patient.patientAddress.email = "mailto:ann@example.org";
            // EHRID is a new Guid on every call, so no test asserts it. Chiefcomplaint keeps a
            // leading space, and the round-trip test expects that exact string back, so neither
            // side may trim it.
            return new CCDA
            {
                EHRName = "BelneTor EHR", EHRID = Guid.NewGuid().ToString(), DocumentID = "documentid_1",
                CCDACode = "34133-9", CCDADisplayName = "Summarization of episode note", CCDAEffectiveTimeValue = "20240131153000",
                author = new Author { familyName = "Doe", givenName = "John", providerid = "P12_7", visitDate = "20240130", visitDateWithTimeZone = "202401300900-0500" },
                dataEnterer = new DataEnterer { familyName = "Doe", givenName = "John", providerid = "P12_7" },
                patientRoleObj = patient,
                FacilityAddressObj = new Address { id = "facility_3", name = "Main Clinic", streetAddressLine = "2 Oak Ave", city = "Springfield", state = "IL", postalCode = "62701", phone = "tel:+1(217)555-0199" },
                PrimaryProviderObj = new AssignedPerson { providerid = "P12_provider_7", givenName = "John", familyName = "Doe", city = "Springfield", country = "US" },
                problemListObj = new List<Problem>
                {
                    new Problem { id = "problem_5", status = "Problem", topLevelEffectiveTimeLow = "20200105", topLevelEffectiveTimeHigh = "20200110", problemNameCode = "38341003", problemNameDisplayName = "Hypertension" }
                },
                medicationListObj = new List<Medication>
                {
                    new Medication
                    {
                        // Both the material code and the translation code are "314076", so the
                        // header test finds the medication's coded element by that value whichever
                        // of the two is written first.
                        id = "medication_8", status = "active", effectiveTimeLow = "20230101", doseQuantityValue = "10", doseQuantityUnit = "mg", routeCodeDisplayName = "Oral",
                        effectiveTimePeriodValue = "30", effectiveTimePeriodUnit = "days", instructions = "once daily",
                        manufacturedMaterialObj = new ManufacturedMaterial { manufacturedMaterialCode = "314076", manufacturedMaterialTranslationCode = "314076", codeSystem = "2.16.840.1.113883.6.88", manufacturedMaterialDisplayName = "lisinopril 10 MG", manufacturedMaterialTranslationDisplayName = "lisinopril 10 MG" }
                    }
                },
                allergyListObj = new List<Allergy>
                {
                    new Allergy
                    {
                        // The allergy carries its own codeSystem, and the header test expects that
                        // same OID on the element coded "7980".
                        id = "allergyid_2", status = "Active", effectiveTimeLow = "20190601", participantCode = "7980", participantDisplayName = "Penicillin G", codeSystem = "2.16.840.1.113883.6.88",
                        reactionValueCode = "247472004", reactionValueDisplayName = "Hives", severityCode = "6736007", severityDisplayName = "Moderate",
                        allergyIntoleranceTypeCode = "419511003", allergyIntoleranceTypeDisplayName = "Propensity to adverse reactions to drug"
                    }
                },
                resultListObj = new List<Result>
                {
                    new Result
                    {
                        // The two observations differ on purpose: the first is numeric with a low
                        // and a high range, the second sets valuetype "ST" with an empty
                        // rightrange. The round-trip test reads them by index, so their order must
                        // survive generation and parsing.
                        id = "LabResult_20", status = "active", codeCode = "24357-6", codeDisplayName = "Urinalysis", effectiveTime = "20230310",
                        resultObs = new List<ResultObs>
                        {
                            new ResultObs { id = "LabResult_21", code = "5811-5", displayName = "Specific gravity", status = "completed", effectiveTime = "20230310", valueValue = "1.015", valueUnit = "1", leftrange = "1.005", rightrange = "1.030" },
                            new ResultObs { id = "LabResult_22", code = "5778-6", displayName = "Color", status = "completed", effectiveTime = "20230310", valuetype = "ST", valueValue = "Yellow", leftrange = "Yellow", rightrange = "" },
                        }
                    }
                },
                vitalSignListObj = new List<VitalSign>
                {
                    new VitalSign
                    {
                        // Only one observation is given, and the round-trip test reads the group
                        // and the observation with Single(), so an extra group or observation
                        // fails it.
                        effectiveTimeLow = "20230310", effectiveTimeHigh = "20230310",
                        Observation = new List<VitalSignObs> { new VitalSignObs { id = "vital_Height_4", codeCode = "8302-2", codeDisplayName = "Height", status = "completed", effectiveTime = "20230310", valueValue = "170", valueUnit = "cm" } }
                    }
                },
                encounterListObj = new List<Encounter>
                {
                    new Encounter { id = "encounter_9", visitID = "9", isFromProblem = "0", cptCodes = "99213", cptText = "Office visit", codeSystem = "2.16.840.1.113883.6.12", codeSystemName = "CPT-4", effectiveTimeLow = "20230310", effectiveTimeHigh = "20230310", encounterlocation = "Main Clinic" }
                },
                immunizationListObj = new List<Immunization>
                {
                    new Immunization { id = "immunization_6", status = "completed", effectiveTimeLow = "20221015", manufacturedMaterialObj = new ManufacturedMaterial { manufacturedMaterialTranslationCode = "141", manufacturedMaterialTranslationDisplayName = "Influenza, seasonal" } }
                },
                familyHistoryListObj = new List<FamilyMemberHistory>
                {
                    new FamilyMemberHistory
                    {
                        // The round-trip test reads back the member's name and relationship, and
                        // the condition's diagnosis, code, atAge and statusCode. It does not check
                        // effectiveTime.
                        name = "Mary", relationship = "Mother", relationshipCode = "MTH", sexCode = "F", sexDisplayName = "Female",
                        conditions = new List<FamilyMemberHistoryCondition> { new FamilyMemberHistoryCondition { id = "FamilyMemberHistoryCondition_1", diagnosis = "Diabetes", diagnosisCode = "44054006", effectiveTime = "19900101", atAge = "40", statusCode = "419099009" } }
                    }
                },
                ClinicalNotesObj = new List<ClinicalNote>
                {
                    new ClinicalNote { id = "patientNote_4", noteDate = "20230310", noteName = "Visit note", clinicalnotetypeobj = ClinicalNoteType.Consultations, noteContent = "Patient doing well.", author = new Author { givenName = "John", familyName = "Doe", providerid = "P12_7", visitDate = "20230310" } }
                },
                goalListObj = new List<Goal> { new Goal { id = "goal_1", text = "Lower blood pressure", value = "N/A", date = "20230310" } },
                Chiefcomplaint = " Description:Headache Date:3/10/2023",
            };
        }

        /// <summary>
        /// LoadXml throws XmlException on malformed text, so a generator that writes broken XML
        /// fails here, before any assertion runs.
        /// </summary>
        private static XmlDocument Load(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc;
        }

        [Fact]
        public void GenerateCCDA_WritesHeaderAndFilledSectionsWithTheirTemplatesAndCodeSystems()
        {
            // XDocument.Parse also throws on malformed output; the tests that use Load need an
            // XmlDocument because GetFileType and ParseCCDA take one.
            var doc = XDocument.Parse(SampleDocument().GenerateCCDA());
            var root = doc.Root;

            Assert.Equal(V3 + "ClinicalDocument", root.Name);
            // Both US Realm header template ids must be present among the root's templateId
            // elements; their order is not checked.
            var templates = root.Elements(V3 + "templateId").Select(p => p.Attribute("root").Value).ToList();
            Assert.Contains("2.16.840.1.113883.10.20.22.1.1", templates);
            Assert.Contains("2.16.840.1.113883.10.20.22.1.2", templates);
            Assert.Equal("34133-9", root.Element(V3 + "code").Attribute("code").Value);
            Assert.Equal("P12", root.Descendants(V3 + "patientRole").Single().Element(V3 + "id").Attribute("extension").Value);

            // Keying by each section's code makes the test fail when two sections share a code
            // (ToDictionary throws ArgumentException) or when a section has no code element
            // (NullReferenceException).
            var sections = root.Descendants(V3 + "section").ToDictionary(p => p.Element(V3 + "code").Attribute("code").Value);
            Assert.Equal("2.16.840.1.113883.10.20.22.2.5.1", sections["11450-4"].Element(V3 + "templateId").Attribute("root").Value);
            Assert.Equal("2.16.840.1.113883.10.20.22.2.1.1", sections["10160-0"].Element(V3 + "templateId").Attribute("root").Value);
            Assert.Equal("2.16.840.1.113883.10.20.22.2.6.1", sections["48765-2"].Element(V3 + "templateId").Attribute("root").Value);
            Assert.Equal("2.16.840.1.113883.10.20.22.2.65", sections["11488-4"].Element(V3 + "templateId").Attribute("root").Value);
            // Sections left unset are not written.
            Assert.False(sections.ContainsKey("47519-4"));
            Assert.False(sections.ContainsKey("46264-8"));

            // The first descendant whose code attribute matches is returned; the string cast
            // yields null for elements without that attribute, so they are skipped instead of
            // throwing. A missing section throws KeyNotFoundException, and a missing code makes
            // First throw InvalidOperationException.
            Func<string, string, XElement> coded = (section, code) => sections[section].Descendants().First(p => (string)p.Attribute("code") == code);
            // The sample gives the problem no codeSystem, so this OID must come from the generator
            // itself. The same holds for "5811-5" and for immunization "141", whose material has
            // no codeSystem. The medication, allergy and encounter OIDs are the ones set in the
            // sample.
            Assert.Equal("2.16.840.1.113883.6.96", coded("11450-4", "38341003").Attribute("codeSystem").Value);
            Assert.Equal("2.16.840.1.113883.6.88", coded("10160-0", "314076").Attribute("codeSystem").Value);
            Assert.Equal("2.16.840.1.113883.6.88", coded("48765-2", "7980").Attribute("codeSystem").Value);
            Assert.Equal("2.16.840.1.113883.6.1", coded("30954-2", "5811-5").Attribute("codeSystem").Value);
            Assert.Equal("2.16.840.1.113883.6.12", coded("46240-8", "99213").Attribute("codeSystem").Value);
            Assert.Equal("2.16.840.1.113883.12.292", coded("11369-6", "141").Attribute("codeSystem").Value);
        }

        [Fact]
        public void GenerateCCDA_WritesABareEmailAsMailtoAndParsesItBack()
        {
            var document = SampleDocument();
            document.patientRoleObj.patientAddress.email = "ann@example.org";
            var patient = CCDAParser.ParseCCDA(Load(document.GenerateCCDA())).patientRoleObj;
            Assert.Equal("mailto:ann@example.org", patient.patientAddress.email);
            Assert.Equal("tel:+1(217)555-0100", patient.patientAddress.phone);
        }

        [Fact]
        public void ParseCCDA_ReadsAGeneratedDocumentBackIntoTheSameValues()
        {
            var xml = Load(SampleDocument().GenerateCCDA());
            // The generated document must be detected as "ccda" by its header templates, the same
            // rule the first GetFileType theory row checks.
            Assert.Equal("ccda", CCDAParser.GetFileType(xml));

            var ccda = CCDAParser.ParseCCDA(xml);

            Assert.Equal("BelneTor EHR", ccda.EHRName);
            Assert.Equal("Summarization of episode note", ccda.CCDADisplayName);
            Assert.Equal("P12_7", ccda.author.providerid);
            Assert.Equal("Doe", ccda.dataEnterer.familyName);
            Assert.Equal("Main Clinic", ccda.FacilityAddressObj.name);
            Assert.Equal("P12_provider_7", ccda.PrimaryProviderObj.providerid);
            Assert.Equal(" Description:Headache Date:3/10/2023", ccda.Chiefcomplaint);

            var patient = ccda.patientRoleObj;
            // Assert.Equal on two arrays compares them element by element, so a failure reports
            // the first differing index. Position 5, for example, is birthTime "19500301".
            Assert.Equal(new[] { "P12", "Ann", "B", "Smith", "F", "19500301", "2106-3", "2108-9", "2186-5", "en-US" },
                new[] { patient.mrn, patient.patientFirstName, patient.patientMiddleName, patient.patientFamilyName, patient.administrativeGenderCode, patient.birthTime, patient.raceCode, patient.granularRacecode, patient.ethnicGroupCode, patient.languageCommunication });
            Assert.Equal("Springfield", patient.patientAddress.city);
            // Both the zip and its extension come from the single postalCode "62701-1234", split
            // at the hyphen into "62701" and "1234".
            Assert.Equal("62701", patient.patientAddress.GetZipCode());
            Assert.Equal("1234", patient.patientAddress.GetZipCodeExt());
            // GetHomePhone is expected without the "tel:" scheme, while the phone field itself
            // keeps it, as the bare-email test shows.
            Assert.Equal("+1(217)555-0100", patient.patientAddress.GetHomePhone());
            Assert.Equal("mailto:ann@example.org", patient.patientAddress.email);

            var problem = ccda.problemListObj.Single();
            // The last element, codeSystem, was never set on the sample problem, so it must be
            // read back from the OID the generator wrote.
            Assert.Equal(new[] { "problem_5", "Problem", "20200105", "20200110", "38341003", "Hypertension", "2.16.840.1.113883.6.96" },
                new[] { problem.id, problem.status, problem.topLevelEffectiveTimeLow, problem.topLevelEffectiveTimeHigh, problem.problemNameCode, problem.problemNameDisplayName, problem.codeSystem });
            // DefaultDate comes from topLevelEffectiveTimeLow "20200105", giving midnight on
            // 2020-01-05, because the low time is the first one that parses.
            Assert.Equal(new DateTime(2020, 1, 5), problem.DefaultDate);

            var medication = ccda.medicationListObj.Single();
            Assert.Equal(new[] { "active", "20230101", "10", "mg", "Oral", "30", "days", "once daily", "314076", "lisinopril 10 MG" },
                new[] { medication.status, medication.effectiveTimeLow, medication.doseQuantityValue, medication.doseQuantityUnit, medication.routeCodeDisplayName, medication.effectiveTimePeriodValue, medication.effectiveTimePeriodUnit, medication.instructions, medication.manufacturedMaterialObj.manufacturedMaterialCode, medication.manufacturedMaterialObj.manufacturedMaterialDisplayName });

            var allergy = ccda.allergyListObj.Single();
            // The allergy is compared on status, substance, reaction and severity. The reaction
            // code and the intolerance type display name are not checked.
            Assert.Equal(new[] { "Active", "Penicillin G", "7980", "Hives", "Moderate", "6736007", "419511003" },
                new[] { allergy.status, allergy.participantDisplayName, allergy.participantCode, allergy.reactionValueDisplayName, allergy.severityDisplayName, allergy.severityCode, allergy.allergyIntoleranceTypeCode });

            var result = ccda.resultListObj.Single();
            Assert.Equal("24357-6", result.codeCode);
            // The numeric observation keeps its value, unit and both range ends as plain strings,
            // so "1.030" must not be reformatted as 1.03.
            Assert.Equal(new[] { "1.015", "1", "1.005", "1.030" }, new[] { result.resultObs[0].valueValue, result.resultObs[0].valueUnit, result.resultObs[0].leftrange, result.resultObs[0].rightrange });
            // The string observation must keep valuetype "ST", and its value and low range are
            // both "Yellow".
            Assert.Equal(new[] { "ST", "Yellow", "Yellow" }, new[] { result.resultObs[1].valuetype, result.resultObs[1].valueValue, result.resultObs[1].leftrange });

            // Single() on both levels requires exactly one vital sign group holding exactly one
            // observation after parsing.
            var height = ccda.vitalSignListObj.Single().Observation.Single();
            Assert.Equal(new[] { "8302-2", "Height", "170", "cm" }, new[] { height.codeCode, height.codeDisplayName, height.valueValue, height.valueUnit });

            var encounter = ccda.encounterListObj.Single();
            // visitID, isFromProblem and codeSystemName are not compared, so the parser may leave
            // them unset.
            Assert.Equal(new[] { "encounter_9", "99213", "Office visit", "2.16.840.1.113883.6.12", "20230310", "Main Clinic" },
                new[] { encounter.id, encounter.cptCodes, encounter.cptText, encounter.codeSystem, encounter.effectiveTimeLow, encounter.encounterlocation });

            var immunization = ccda.immunizationListObj.Single();
            // Only the translation code and name are set on the immunization's material, so those
            // are the values expected back, along with the low time.
            Assert.Equal(new[] { "141", "Influenza, seasonal", "20221015" },
                new[] { immunization.manufacturedMaterialObj.manufacturedMaterialTranslationCode, immunization.manufacturedMaterialObj.manufacturedMaterialTranslationDisplayName, immunization.effectiveTimeLow });

            var member = ccda.familyHistoryListObj.Single();
            var condition = member.conditions.Single();
            Assert.Equal(new[] { "Mary", "Mother", "MTH", "Diabetes", "44054006", "40", "419099009" },
                new[] { member.name, member.relationship, member.relationshipCode, condition.diagnosis, condition.diagnosisCode, condition.atAge, condition.statusCode });

            var note = ccda.ClinicalNotesObj.Single();
            // The note type must survive the round trip as the same enum value, not only as
            // matching text.
            Assert.Equal(ClinicalNoteType.Consultations, note.clinicalnotetypeobj);
            Assert.Equal(new[] { "Visit note", "Patient doing well.", "20230310", "Doe" }, new[] { note.noteName, note.noteContent, note.noteDate, note.author.familyName });

            Assert.Equal("Lower blood pressure", ccda.goalListObj.Single().text);
            // Sections the document does not carry stay null, as 005's import expects.
            Assert.Null(ccda.procedureListObj);
            Assert.Null(ccda.implantListObj);
        }

        /// <summary>
        /// Rows: both US Realm templates give "ccda"; the two C32 template ids give "c32"; a CCR
        /// root in the ASTM namespace gives "ccr". An unknown template, the right template without
        /// the v3 namespace, and plain HTML all give "unknown", so detection needs both the
        /// namespace and the template ids.
        /// </summary>
        [Theory]
        [InlineData("<ClinicalDocument xmlns='urn:hl7-org:v3'><templateId root='2.16.840.1.113883.10.20.22.1.1'/><templateId root='2.16.840.1.113883.10.20.22.1.2'/></ClinicalDocument>", "ccda")]
        [InlineData("<ClinicalDocument xmlns='urn:hl7-org:v3'><templateId root='2.16.840.1.113883.10.20.1'/><templateId root='2.16.840.1.113883.3.88.11.32.1'/></ClinicalDocument>", "c32")]
        [InlineData("<ContinuityOfCareRecord xmlns='urn:astm-org:CCR'><Body/></ContinuityOfCareRecord>", "ccr")]
        [InlineData("<ClinicalDocument xmlns='urn:hl7-org:v3'><templateId root='1.2.3'/></ClinicalDocument>", "unknown")]
        [InlineData("<ClinicalDocument><templateId root='2.16.840.1.113883.10.20.22.1.1'/></ClinicalDocument>", "unknown")]
        [InlineData("<html><body/></html>", "unknown")]
        public void GetFileType_TellsTheFormatsApart(string xml, string expected)
        {
            Assert.Equal(expected, CCDAParser.GetFileType(Load(xml)));
        }

        [Fact]
        public void ParseC32AndParseCCR_ReadPatientAndEntries()
        {
            // The minimal C32 document has one problem section, 11450-4. The expected problem code
            // and name come from the observation's value inside entryRelationship, and
            // topLevelEffectiveTimeLow comes from the act's low time "20100101".
            var c32 = CCDAParser.ParseC32(
                "<ClinicalDocument xmlns='urn:hl7-org:v3'><templateId root='2.16.840.1.113883.3.88.11.32.1'/>" +
                "<recordTarget><patientRole><id extension='M1'/><patient><name><given>Bob</given><family>Lee</family></name><administrativeGenderCode code='M'/><birthTime value='19600203'/></patient></patientRole></recordTarget>" +
                "<component><structuredBody><component><section><code code='11450-4'/><entry><act><effectiveTime><low value='20100101'/></effectiveTime>" +
                "<entryRelationship><observation><value code='44054006' codeSystem='2.16.840.1.113883.6.96' displayName='Diabetes'/></observation></entryRelationship></act></entry></section></component></structuredBody></component></ClinicalDocument>");
            Assert.Equal(new[] { "M1", "Bob", "Lee", "M", "19600203" }, new[] { c32.patientRoleObj.mrn, c32.patientRoleObj.patientFirstName, c32.patientRoleObj.patientFamilyName, c32.patientRoleObj.administrativeGenderCode, c32.patientRoleObj.birthTime });
            Assert.Equal(new[] { "44054006", "Diabetes", "20100101" }, new[] { c32.problemListObj[0].problemNameCode, c32.problemListObj[0].problemNameDisplayName, c32.problemListObj[0].topLevelEffectiveTimeLow });

            // The patient is found through the ActorID "A1" that matches the actor's
            // ActorObjectID. The expected values show the conversions: Gender "Female" to "F",
            // DateOfBirth "1970-07-08" to "19700708", ExactDateTime "2011-04-05T00:00:00Z" to
            // "20110405", and CodingSystem "SNOMED CT" to the OID 2.16.840.1.113883.6.96.
            var ccr = CCDAParser.ParseCCR(
                "<ContinuityOfCareRecord xmlns='urn:astm-org:CCR'><Patient><ActorID>A1</ActorID></Patient><Body>" +
                "<Problems><Problem><DateTime><ExactDateTime>2011-04-05T00:00:00Z</ExactDateTime></DateTime><Description><Text>Asthma</Text><Code><Value>195967001</Value><CodingSystem>SNOMED CT</CodingSystem></Code></Description><Status><Text>Active</Text></Status></Problem></Problems>" +
                "<Medications><Medication><Product><ProductName><Text>Albuterol</Text><Code><Value>435</Value><CodingSystem>RxNorm</CodingSystem></Code></ProductName></Product></Medication></Medications>" +
                "</Body><Actors><Actor><ActorObjectID>A1</ActorObjectID><Person><Name><CurrentName><Given>Eve</Given><Family>Ray</Family></CurrentName></Name><DateOfBirth><ExactDateTime>1970-07-08</ExactDateTime></DateOfBirth><Gender><Text>Female</Text></Gender></Person></Actor></Actors></ContinuityOfCareRecord>");
            Assert.Equal(new[] { "Eve", "Ray", "F", "19700708" }, new[] { ccr.patientRoleObj.patientFirstName, ccr.patientRoleObj.patientFamilyName, ccr.patientRoleObj.administrativeGenderCode, ccr.patientRoleObj.birthTime });
            Assert.Equal(new[] { "Asthma", "195967001", "2.16.840.1.113883.6.96", "20110405", "Active" },
                new[] { ccr.problemListObj[0].problemNameDisplayName, ccr.problemListObj[0].problemNameCode, ccr.problemListObj[0].codeSystem, ccr.problemListObj[0].topLevelEffectiveTimeLow, ccr.problemListObj[0].status });
            // For a CCR medication, the product name text is expected in the material's display
            // name.
            Assert.Equal("Albuterol", ccr.medicationListObj[0].manufacturedMaterialObj.manufacturedMaterialDisplayName);
            // The CCR input has no allergy section, so the list stays null, as the missing-section
            // rule in the round-trip test also requires.
            Assert.Null(ccr.allergyListObj);
        }

        // FilterRuleInfo filters entries by DefaultDate: the first parsable HL7 time, else DateTime.MinValue.
        [Theory]
        [InlineData("20200105", "20200110", "2020-01-05 00:00")]
        [InlineData(null, "202401300915-0500", "2024-01-30 09:15")]
        [InlineData("not a date", "2015", "2015-01-01 00:00")]
        [InlineData("", null, "0001-01-01 00:00")]
        public void DefaultDate_TakesTheFirstParsableTime(string low, string high, string expected)
        {
            // Formatting to minutes keeps the comparison to date, hour and minute, so seconds and
            // DateTimeKind do not count.
            Assert.Equal(expected, new Problem { topLevelEffectiveTimeLow = low, topLevelEffectiveTimeHigh = high }.DefaultDate.ToString("yyyy-MM-dd HH:mm"));
        }

        [Fact]
        public void Parsers_RejectADocumentOfAnotherFormat()
        {
            // A CCR document given to ParseC32, or a v3 ClinicalDocument given to ParseCCR, must
            // throw FormatException rather than return an empty result.
            Assert.Throws<FormatException>(() => CCDAParser.ParseC32("<ContinuityOfCareRecord xmlns='urn:astm-org:CCR'/>"));
            Assert.Throws<FormatException>(() => CCDAParser.ParseCCR("<ClinicalDocument xmlns='urn:hl7-org:v3'/>"));
        }
    }
}
