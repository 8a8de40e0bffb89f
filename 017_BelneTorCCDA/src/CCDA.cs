/*
 * Serializes a populated CCDA object into a C-CDA ClinicalDocument XML string. GenerateCCDA builds
 * the header in one nested expression and takes the body from Sections. Sections hands each
 * clinical list to the generic Section or TextSection builder, together with a per-item entry
 * method. Every element is made through H, which puts unqualified names into the V3 namespace. A,
 * Part and many optional builders return null for blank input, and LINQ to XML skips null content,
 * so optional parts vanish instead of becoming empty attributes. Id roots identifiers at EHRID, or
 * at Cda.LocalRoot when EHRID is blank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BelneTor.CCDA
{
    // One C-CDA R2.1 document: header objects and section lists. A null list leaves its section out.
    public class CCDA
    {
        public string EHRName { get; set; }
        /// <summary>
        /// When not blank, EHRID is the root of every id built by Id and of the device author's id.
        /// </summary>
        public string EHRID { get; set; }
        public string DocumentID { get; set; }
        /// <summary>
        /// Written as the document code under Loinc. The exact value 57133-1 also swaps the second
        /// template id from Cda.CcdDocument to Cda.ReferralDocument.
        /// </summary>
        public string CCDACode { get; set; }
        public string CCDADisplayName { get; set; }
        /// <summary>
        /// Copied as given into both the document effectiveTime and the device author's time; a
        /// blank value gives nullFlavor UNK in both places.
        /// </summary>
        public string CCDAEffectiveTimeValue { get; set; }

        /// <summary>
        /// A null patientRoleObj drops recordTarget entirely.
        /// </summary>
        public PatientRole patientRoleObj { get; set; }
        /// <summary>
        /// A null author drops only the person author; the device author named by EHRName is always
        /// written.
        /// </summary>
        public Author author { get; set; }
        public DataEnterer dataEnterer { get; set; }
        public AssignedPerson informant { get; set; }
        public InformationRecepient informationRecepient { get; set; }
        /// <summary>
        /// The custodian is always written. With a null FacilityAddressObj it gets a root-only id,
        /// an empty name, no telecom and an addr with nullFlavor UNK.
        /// </summary>
        public Address FacilityAddressObj { get; set; }
        public AssignedPerson PrimaryProviderObj { get; set; }
        /// <summary>
        /// Each member adds one performer to documentationOf, after the primary provider.
        /// </summary>
        public List<AssignedPerson> careTeamObj { get; set; }

        /// <summary>
        /// A blank complaint omits the Chief Complaint section.
        /// </summary>
        public string Chiefcomplaint { get; set; }
        public string dischargeinstructions { get; set; }
        /// <summary>
        /// For each list property, null omits its section, while an empty list still writes the
        /// section with the text No information and no entries.
        /// </summary>
        public List<Problem> problemListObj { get; set; }
        public List<Procedure> procedureListObj { get; set; }
        public List<Encounter> encounterListObj { get; set; }
        /// <summary>
        /// Shares the Encounters section with encounterListObj; its entries follow the encounters.
        /// </summary>
        public List<EncounterDiagnosis> encounterDiagnosisListObj { get; set; }
        public List<Result> resultListObj { get; set; }
        public List<VitalSign> vitalSignListObj { get; set; }
        public List<SocialHistory> socialHistoryListObj { get; set; }
        public List<Medication> medicationListObj { get; set; }
        /// <summary>
        /// Rendered by the same MedicationEntry as medicationListObj, but under the
        /// administered-medications section code.
        /// </summary>
        public List<Medication> medicationAdministedListObj { get; set; }
        public List<Immunization> immunizationListObj { get; set; }
        public List<Allergy> allergyListObj { get; set; }
        public List<CarePlan> carePlanListObj { get; set; }
        public List<Instructions> instructionListObj { get; set; }
        public List<Referral> ReferralListObj { get; set; }
        public List<Goal> goalListObj { get; set; }
        public List<HealthConcern> healthConcernListObj { get; set; }
        /// <summary>
        /// Appended as the last entry of Health Concerns. That section exists if either this or
        /// healthConcernListObj is set.
        /// </summary>
        public HealthStatus healthStatusObj { get; set; }
        /// <summary>
        /// Only each item's text is used, as one paragraph per non-blank text, with no entries.
        /// </summary>
        public List<Assesment> assesmentListObj { get; set; }
        public List<FunctionalStatus> FunctionalStatusListObj { get; set; }
        public List<FamilyMemberHistory> familyHistoryListObj { get; set; }
        public List<Implant> implantListObj { get; set; }
        /// <summary>
        /// Each note becomes its own section, after all other sections.
        /// </summary>
        public List<ClinicalNote> ClinicalNotesObj { get; set; }

        /// <summary>
        /// The namespace H applies to every unqualified element name.
        /// </summary>
        private static readonly XNamespace V3 = Cda.V3;
        private const string Loinc = "2.16.840.1.113883.6.1";
        private const string Snomed = "2.16.840.1.113883.6.96";

        /// <summary>
        /// Element order in the output follows argument order below. The CDA schema fixes that
        /// sequence, so a new header element must be placed in its proper position.
        /// </summary>
        public string GenerateCCDA()
        {
            // The xmlns attributes declare the xsi and sdtc prefixes on the root, so descendant
            // xsi:type attributes and sdtc elements reuse them instead of generated prefixes. The
            // person author's time prefers visitDateWithTimeZone and falls back to visitDate when
            // that is blank. documentationOf always has an unknown low time. Its performers are
            // the primary provider, with function code PCP, and then one per careTeamObj member. A
            // null careTeamObj adds nothing, because the null-conditional Select yields null.
            var doc = H("ClinicalDocument",
                new XAttribute(XNamespace.Xmlns + "xsi", Cda.Xsi.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "sdtc", Cda.Sdtc.NamespaceName),
                H("realmCode", A("code", "US")),
                H("typeId", A("root", "2.16.840.1.113883.1.3"), A("extension", "POCD_HD000040")),
                Tid(Cda.UsRealmHeader, "2015-08-01"),
                Tid(CCDACode == "57133-1" ? Cda.ReferralDocument : Cda.CcdDocument, "2015-08-01"),
                Id(DocumentID),
                Code("code", CCDACode, Loinc, CCDADisplayName),
                H("title", CCDADisplayName),
                Ts("effectiveTime", CCDAEffectiveTimeValue),
                H("confidentialityCode", A("code", "N"), A("codeSystem", "2.16.840.1.113883.5.25")),
                H("languageCode", A("code", "en-US")),
                RecordTarget(),
                author == null ? null : H("author", Ts("time", Blank(author.visitDateWithTimeZone) ? author.visitDate : author.visitDateWithTimeZone),
                    H("assignedAuthor", Id(author.providerid), H("assignedPerson", Name(null, author.givenName, author.familyName, null)))),
                H("author", Ts("time", CCDAEffectiveTimeValue),
                    H("assignedAuthor", H("id", A("root", Root)), H("assignedAuthoringDevice", H("softwareName", EHRName)))),
                dataEnterer == null ? null : H("dataEnterer", H("assignedEntity", Id(dataEnterer.providerid),
                    H("assignedPerson", Name(null, dataEnterer.givenName, dataEnterer.familyName, null)))),
                informant == null ? null : H("informant", Assigned("assignedEntity", informant)),
                H("custodian", H("assignedCustodian", H("representedCustodianOrganization",
                    Id(FacilityAddressObj?.id), H("name", FacilityAddressObj?.name), Telecom(FacilityAddressObj?.phone, "WP"), Addr(FacilityAddressObj, "WP")))),
                informationRecepient == null ? null : H("informationRecipient", H("intendedRecipient",
                    H("informationRecipient", Name(null, informationRecepient.givenName, informationRecepient.familyName, null)))),
                H("documentationOf", H("serviceEvent", A("classCode", "PCPR"), H("effectiveTime", H("low", A("nullFlavor", "UNK"))),
                    PrimaryProviderObj == null ? null : H("performer", A("typeCode", "PRF"),
                        H("functionCode", A("code", "PCP"), A("codeSystem", "2.16.840.1.113883.5.88"), A("displayName", "Primary Care Provider")),
                        Assigned("assignedEntity", PrimaryProviderObj)),
                    careTeamObj?.Select(p => H("performer", A("typeCode", "PRF"), Assigned("assignedEntity", p))))),
                H("component", H("structuredBody", Sections())));
            // XElement.ToString omits the declaration, so the declaration's text is prepended on
            // its own line before the indented tree.
            return new XDeclaration("1.0", "UTF-8", null) + Environment.NewLine + doc;
        }

        /// <summary>
        /// As an iterator, this runs only when the structuredBody element enumerates it. Each null
        /// it yields for a section without data is skipped, and the yield order is the section
        /// order in the document.
        /// </summary>
        private IEnumerable<XElement> Sections()
        {
            yield return TextSection("1.3.6.1.4.1.19376.1.5.3.1.1.13.2.1", null, Cda.ChiefComplaint, "Chief Complaint", Chiefcomplaint);
            yield return Section("2.16.840.1.113883.10.20.22.2.6.1", "2015-08-01", Cda.Allergies, "Allergies and Intolerances", allergyListObj, p => p.participantDisplayName, AllergyEntry);
            yield return Section("2.16.840.1.113883.10.20.22.2.1.1", "2014-06-09", Cda.Medications, "Medications", medicationListObj, p => p.manufacturedMaterialObj?.manufacturedMaterialDisplayName, MedicationEntry);
            yield return Section("2.16.840.1.113883.10.20.22.2.38", "2014-06-09", Cda.AdministeredMedications, "Medications Administered", medicationAdministedListObj, p => p.manufacturedMaterialObj?.manufacturedMaterialDisplayName, MedicationEntry);
            yield return Section("2.16.840.1.113883.10.20.22.2.5.1", "2015-08-01", Cda.Problems, "Problems", problemListObj, p => p.problemNameDisplayName, ProblemEntry);
            yield return Section("2.16.840.1.113883.10.20.22.2.7.1", "2014-06-09", Cda.Procedures, "Procedures", procedureListObj, p => p.codeDisplayName, ProcedureEntry);
            // Both encounter lists feed one section, which is dropped only when both are null.
            // Each item becomes a pair of narrative text and entry, encounters first; an encounter
            // is narrated by cptText, or by diagnosisName when cptText is null. Example: two
            // encounters and one diagnosis give three list items and three entries.
            yield return Section("2.16.840.1.113883.10.20.22.2.22.1", "2015-08-01", Cda.Encounters, "Encounters",
                encounterListObj == null && encounterDiagnosisListObj == null ? null
                    : (encounterListObj ?? new List<Encounter>()).Select(p => Tuple.Create(p.cptText ?? p.diagnosisName, EncounterEntry(p)))
                        .Concat((encounterDiagnosisListObj ?? new List<EncounterDiagnosis>()).Select(p => Tuple.Create(p.valueDisplayName, EncounterDiagnosisEntry(p)))).ToList(),
                p => p.Item1, p => p.Item2);
            yield return Section("2.16.840.1.113883.10.20.22.2.3.1", "2015-08-01", Cda.Results, "Results", resultListObj, p => p.codeDisplayName, ResultEntry);
            // The narrative joins all observations of one vital sign. Example: Height 170 cm and
            // Weight 70 kg read "Height 170 cm, Weight 70 kg".
            yield return Section("2.16.840.1.113883.10.20.22.2.4.1", "2015-08-01", Cda.VitalSigns, "Vital Signs", vitalSignListObj,
                p => string.Join(", ", p.Observation.Select(o => o.codeDisplayName + " " + o.valueValue + " " + o.valueUnit)), VitalSignEntry);
            yield return Section("2.16.840.1.113883.10.20.22.2.17", "2015-08-01", Cda.SocialHistory, "Social History", socialHistoryListObj, p => p.valueDisplayName, SocialHistoryEntry);
            yield return Section("2.16.840.1.113883.10.20.22.2.2.1", "2015-08-01", Cda.Immunizations, "Immunizations", immunizationListObj, p => p.manufacturedMaterialObj?.manufacturedMaterialTranslationDisplayName, ImmunizationEntry);
            yield return Section("2.16.840.1.113883.10.20.22.2.10", "2014-06-09", Cda.PlanOfTreatment, "Plan of Treatment", carePlanListObj, p => p.text, CarePlanEntry);
            yield return Section("2.16.840.1.113883.10.20.22.2.60", null, Cda.Goals, "Goals", goalListObj, p => p.text, GoalEntry);
            // Built like Encounters: concerns come first, then the single health status, and the
            // section is dropped only when both sources are null. A lone healthStatusObj still
            // yields a one-entry section.
            yield return Section("2.16.840.1.113883.10.20.22.2.58", "2015-08-01", Cda.HealthConcerns, "Health Concerns",
                healthConcernListObj == null && healthStatusObj == null ? null
                    : (healthConcernListObj ?? new List<HealthConcern>()).Select(p => Tuple.Create(p.value, HealthConcernEntry(p)))
                        .Concat(healthStatusObj == null ? new Tuple<string, XElement>[0] : new[] { Tuple.Create(healthStatusObj.value, HealthStatusEntry(healthStatusObj)) }).ToList(),
                p => p.Item1, p => p.Item2);
            // A null list becomes a null array, which TextSection treats as no data.
            yield return TextSection("2.16.840.1.113883.10.20.22.2.8", null, Cda.Assessment, "Assessment", assesmentListObj?.Select(p => p.text).ToArray());
            yield return Section("2.16.840.1.113883.10.20.22.2.14", "2014-06-09", Cda.FunctionalStatus, "Functional Status", FunctionalStatusListObj, p => p.Text, FunctionalStatusEntry);
            yield return Section("2.16.840.1.113883.10.20.22.2.15", "2015-08-01", Cda.FamilyHistory, "Family History", familyHistoryListObj, p => p.relationship + " " + p.name, FamilyHistoryEntry);
            yield return Section("2.16.840.1.113883.10.20.22.2.23", "2014-06-09", Cda.MedicalEquipment, "Implants", implantListObj, p => p.deviceName, ImplantEntry);
            yield return Section("1.3.6.1.4.1.19376.1.5.3.1.3.1", "2014-06-09", Cda.ReasonForReferral, "Reason for Referral", ReferralListObj, p => p.Reason + " " + p.Details, ReferralEntry);
            yield return Section("2.16.840.1.113883.10.20.22.2.45", null, Cda.Instructions, "Instructions", instructionListObj, p => p.text, InstructionEntry);
            yield return TextSection("2.16.840.1.113883.10.20.22.2.41", null, Cda.DischargeInstructions, "Hospital Discharge Instructions", dischargeinstructions);
            foreach (var note in ClinicalNotesObj ?? new List<ClinicalNote>())
            {
                // NoteType returns an array. Element 1 is used as the section code, and element 2
                // is the title when noteName is null.
                var type = Cda.NoteType(note.clinicalnotetypeobj);
                // The note is wrapped in a one-item list so the generic Section can narrate and
                // encode it. All note sections share the Cda.NotesSection template.
                yield return Section(Cda.NotesSection, "2016-11-01", type[1], note.noteName ?? type[2], new List<ClinicalNote> { note }, p => p.noteContent, NoteEntry);
            }
        }

        /// <summary>
        /// narrative and entry are each called once per item in list order, so list items and
        /// entries stay aligned. Example: three items give three list items and three entries, zero
        /// items give the text No information and no entries, and null returns null, which drops
        /// the section.
        /// </summary>
        private XElement Section<T>(string templateId, string extension, string loinc, string title, List<T> items, Func<T, string> narrative, Func<T, XElement> entry)
        {
            if (items == null)
            {
                return null;
            }
            // The cast to object lets the string and the XElement share one conditional
            // expression.
            return H("component", H("section", Tid(templateId, extension), Code("code", loinc, Loinc, title), H("title", title),
                H("text", items.Count == 0 ? (object)"No information" : H("list", items.Select(p => H("item", narrative(p))))),
                items.Select(p => H("entry", entry(p)))));
        }

        /// <summary>
        /// Because of params, a single string arrives as a one-element array, so a null
        /// Chiefcomplaint becomes [null], which is all blank and returns null. Blank paragraphs are
        /// skipped, and the rest become paragraph elements in order.
        /// </summary>
        private XElement TextSection(string templateId, string extension, string loinc, string title, params string[] paragraphs)
        {
            if (paragraphs == null || paragraphs.All(Blank))
            {
                return null;
            }
            return H("component", H("section", Tid(templateId, extension), Code("code", loinc, Loinc, title), H("title", title),
                H("text", paragraphs.Where(p => !Blank(p)).Select(p => H("paragraph", p)))));
        }

        private XElement RecordTarget()
        {
            var p = patientRoleObj;
            if (p == null)
            {
                return null;
            }
            // The previous address passes skipEmpty, so it disappears when empty; an empty home
            // address instead becomes an UNK addr. Phone, mobile and email appear only when set,
            // and email has no use attribute. The legal name, gender, birth time, race and
            // ethnicity are always written, with UNK when blank. The previous name, marital
            // status, granular and additional race codes, granular ethnicity and language appear
            // only when present.
            return H("recordTarget", H("patientRole", Id(p.mrn), Addr(p.patientAddress, "HP"), Addr(p.patientPreviousAddress, "OLD", true),
                Telecom(p.patientAddress?.phone, "HP"), Telecom(p.patientAddress?.mobile, "MC"), Telecom(p.patientAddress?.email, null),
                H("patient",
                    H("name", A("use", "L"), Part("given", p.patientFirstName), Part("given", p.patientMiddleName), Part("family", p.patientFamilyName), Part("suffix", p.patientSuffix)),
                    Blank(p.patientPreviousName) ? null : H("name", A("use", "P"), H("family", p.patientPreviousName)),
                    Code("administrativeGenderCode", p.administrativeGenderCode, Cda.Gender, p.administrativeGenderDisplayName),
                    Ts("birthTime", p.birthTime),
                    Blank(p.maritalStatusCode) && Blank(p.maritalStatusDisplayName) ? null : Code("maritalStatusCode", p.maritalStatusCode, Cda.Marital, p.maritalStatusDisplayName),
                    Code("raceCode", p.raceCode, Cda.Race, p.race),
                    Blank(p.granularRacecode) ? null : Code(Cda.Sdtc + "raceCode", p.granularRacecode, Cda.Race, p.granularRace),
                    Blank(p.additionalraceCode) ? null : Code(Cda.Sdtc + "raceCode", p.additionalraceCode, Cda.Race, p.additionalrace),
                    Blank(p.additionalgranularRacecode) ? null : Code(Cda.Sdtc + "raceCode", p.additionalgranularRacecode, Cda.Race, p.additionalgranularRace),
                    Code("ethnicGroupCode", p.ethnicGroupCode, Cda.Race, p.ethnicGroupCodeDisplayName),
                    Blank(p.granularethnicGroupCode) ? null : Code(Cda.Sdtc + "ethnicGroupCode", p.granularethnicGroupCode, Cda.Race, p.granularethnicGroupCodeDisplayName),
                    Blank(p.languageCommunication) ? null : H("languageCommunication", H("languageCode", A("code", p.languageCommunication))))));
        }

        /// <summary>
        /// The concern act and its problem observation share p.id and the same time range.
        /// statusCode is active while topLevelEffectiveTimeHigh is blank and completed once it has
        /// a value. The problem code uses p.codeSystem, or Snomed when that is null.
        /// </summary>
        private XElement ProblemEntry(Problem p)
        {
            return H("act", A("classCode", "ACT"), A("moodCode", "EVN"), Tid("2.16.840.1.113883.10.20.22.4.3", "2015-08-01"), Id(p.id),
                Code("code", "CONC", "2.16.840.1.113883.5.6", "Concern"), H("text", p.status),
                H("statusCode", A("code", Blank(p.topLevelEffectiveTimeHigh) ? "active" : "completed")),
                Ivl(p.topLevelEffectiveTimeLow, p.topLevelEffectiveTimeHigh),
                H("entryRelationship", A("typeCode", "SUBJ"), H("observation", A("classCode", "OBS"), A("moodCode", "EVN"),
                    Tid("2.16.840.1.113883.10.20.22.4.4", "2015-08-01"), Id(p.id), Code("code", "55607006", Snomed, "Problem"),
                    H("statusCode", A("code", "completed")), Ivl(p.topLevelEffectiveTimeLow, p.topLevelEffectiveTimeHigh),
                    Code("value", p.problemNameCode, p.codeSystem ?? Snomed, p.problemNameDisplayName, null, "CD"))));
        }

        private XElement ProcedureEntry(Procedure p)
        {
            // An explicit codeSystem wins. Otherwise a codeSystemName of exactly CPT selects the
            // CPT OID, and any other name, including null, gives Snomed. The output codeSystemName
            // is p.codeSystemName or, when null, the name looked up for the chosen system. A
            // performer is written when a name or address exists, and a device when it has an id
            // or code.
            var system = p.codeSystem ?? (p.codeSystemName == "CPT" ? CodeSystemType.CPT.OID : Snomed);
            return H("procedure", A("classCode", "PROC"), A("moodCode", "EVN"), Tid("2.16.840.1.113883.10.20.22.4.14", "2014-06-09"), Id(p.id),
                Code("code", p.codeCode, system, p.codeDisplayName, p.codeSystemName ?? CodeSystemType.GetName(system)),
                H("statusCode", A("code", p.status ?? "completed")), Ivl(p.effectiveTimeLow, p.effectiveTimeHigh),
                Blank(p.targetSiteCodeCode) ? null : Code("targetSiteCode", p.targetSiteCodeCode, Snomed, p.targetSiteCodeDisplayName),
                Blank(p.performer) && p.performerAddress == null ? null : H("performer", H("assignedEntity", Id(p.performerAddress?.id),
                    Addr(p.performerAddress, "WP"), Telecom(p.performerAddress?.phone, "WP"),
                    H("assignedPerson", H("name", p.performer)), H("representedOrganization", H("name", p.performerAddress?.name)))),
                Blank(p.deviceId) && Blank(p.deviceCode) ? null : Device("DEV", p.deviceId, p.deviceCode, p.deviceName));
        }

        private XElement Device(string typeCode, string uid, string code, string name)
        {
            // The template id has no extension. A blank uid gives an id with nullFlavor UNK;
            // otherwise uid becomes the extension under the Cda.Udi root.
            return H("participant", A("typeCode", typeCode), H("participantRole", A("classCode", "MANU"), Tid("2.16.840.1.113883.10.20.22.4.37", null),
                Blank(uid) ? H("id", A("nullFlavor", "UNK")) : H("id", A("root", Cda.Udi), A("extension", uid)),
                H("playingDevice", Code("code", code, Snomed, name))));
        }

        private XElement EncounterEntry(Encounter p)
        {
            // When isFromProblem is "1", the encounter code is forced to CPT and p.codeSystem goes
            // to the diagnosis instead. Otherwise the encounter uses p.codeSystem, or CPT when
            // null, and the diagnosis uses Snomed. Example: isFromProblem "1" with codeSystem S
            // gives a CPT encounter code and a diagnosis under S. The location appears when an
            // address or location name exists.
            var system = p.isFromProblem == "1" ? CodeSystemType.CPT.OID : p.codeSystem ?? CodeSystemType.CPT.OID;
            return H("encounter", A("classCode", "ENC"), A("moodCode", "EVN"), Tid("2.16.840.1.113883.10.20.22.4.49", "2015-08-01"), Id(p.id),
                Code("code", p.cptCodes, system, p.cptText, CodeSystemType.GetName(system)), Ivl(p.effectiveTimeLow, p.effectiveTimeHigh),
                p.careTeamObj?.Select(c => H("performer", Assigned("assignedEntity", c))),
                p.encounteraddress == null && Blank(p.encounterlocation) ? null : H("participant", A("typeCode", "LOC"),
                    H("participantRole", A("classCode", "SDLOC"), Tid("2.16.840.1.113883.10.20.22.4.32", null), Id(p.encounteraddress?.id),
                        Addr(p.encounteraddress, "WP"), Telecom(p.encounteraddress?.phone, "WP"),
                        H("playingEntity", A("classCode", "PLC"), H("name", p.encounterlocation)))),
                Blank(p.diagnosisCode) ? null : Diagnosis(p.effectiveTimeLow, p.diagnosisCode, p.isFromProblem == "1" ? p.codeSystem : Snomed, p.diagnosisName));
        }

        private XElement EncounterDiagnosisEntry(EncounterDiagnosis p)
        {
            // The encounter code is always nullFlavor UNK with no originalText, because Code
            // receives no code and no display. The performer carries only an id with nullFlavor NI
            // and a role code.
            return H("encounter", A("classCode", "ENC"), A("moodCode", "EVN"), Tid("2.16.840.1.113883.10.20.22.4.49", "2015-08-01"), Id(p.id),
                Code("code", null, null, null), Ts("effectiveTime", p.effectiveTime),
                p.performerAssignedEntityObj == null ? null : H("performer", H("assignedEntity", H("id", A("nullFlavor", "NI")),
                    Code("code", p.performerAssignedEntityObj.codeCode, Snomed, p.performerAssignedEntityObj.codeDisplayName))),
                Diagnosis(p.effectiveTime, p.valueCode, p.codeSystem ?? Snomed, p.valueDisplayName, p.ICD10Code));
        }

        private XElement Diagnosis(string time, string code, string system, string name, string icd10 = null)
        {
            // Nests a diagnosis act around a problem observation whose time range has only a low
            // value. The translation is added only when icd10 is not blank and differs from code.
            // Example: code 123 with icd10 123 adds none, while icd10 456 adds one.
            return H("entryRelationship", A("typeCode", "SUBJ"), H("act", A("classCode", "ACT"), A("moodCode", "EVN"),
                Tid("2.16.840.1.113883.10.20.22.4.80", "2015-08-01"), Code("code", "29308-4", Loinc, "Diagnosis"),
                H("entryRelationship", A("typeCode", "SUBJ"), H("observation", A("classCode", "OBS"), A("moodCode", "EVN"),
                    Tid("2.16.840.1.113883.10.20.22.4.4", "2015-08-01"), Code("code", "282291009", Snomed, "Diagnosis"),
                    H("statusCode", A("code", "completed")), Ivl(time, null),
                    Code("value", code, system, name, null, "CD",
                        Blank(icd10) || icd10 == code ? null : Code("translation", icd10, CodeSystemType.ICD10CM.OID, null))))));
        }

        private XElement ResultEntry(Result p)
        {
            // A value is typed ST, as text, when valuetype is ST or the value does not parse as a
            // number. Otherwise it is PQ, with unit 1 when the unit is blank. Example: 5.4 without
            // a unit gives value 5.4 and unit 1, while "positive" gives ST. The reference range is
            // omitted when both bounds are blank, is leftrange as text when rightrange is blank,
            // and otherwise is an IVL_PQ with valueUnit on both bounds.
            return H("organizer", A("classCode", "BATTERY"), A("moodCode", "EVN"), Tid("2.16.840.1.113883.10.20.22.4.1", "2015-08-01"), Id(p.id),
                Code("code", p.codeCode, Loinc, p.codeDisplayName), H("statusCode", A("code", p.status ?? "completed")), Ivl(p.effectiveTime, null),
                p.resultObs?.Select(o => H("component", H("observation", A("classCode", "OBS"), A("moodCode", "EVN"),
                    Tid("2.16.840.1.113883.10.20.22.4.2", "2015-08-01"), Id(o.id), Code("code", o.code, Loinc, o.displayName),
                    H("statusCode", A("code", o.status ?? "completed")), Ts("effectiveTime", o.effectiveTime),
                    o.valuetype == "ST" || !IsNumber(o.valueValue) ? H("value", TypeAttr("ST"), o.valueValue)
                        : H("value", TypeAttr("PQ"), A("value", o.valueValue), A("unit", Blank(o.valueUnit) ? "1" : o.valueUnit)),
                    Blank(o.interpretationCode) ? null : Code("interpretationCode", o.interpretationCode, "2.16.840.1.113883.5.83", null),
                    Blank(o.leftrange) && Blank(o.rightrange) ? null : H("referenceRange", H("observationRange",
                        Blank(o.rightrange) ? H("text", o.leftrange)
                            : H("value", TypeAttr("IVL_PQ"), H("low", A("value", o.leftrange), A("unit", o.valueUnit)), H("high", A("value", o.rightrange), A("unit", o.valueUnit)))))))));
        }

        private XElement VitalSignEntry(VitalSign p)
        {
            // The organizer has a root-only id and a fixed code with a Loinc translation. Each
            // observation value is PQ, with no ST fallback as in ResultEntry.
            return H("organizer", A("classCode", "CLUSTER"), A("moodCode", "EVN"), Tid("2.16.840.1.113883.10.20.22.4.26", "2015-08-01"), Id(null),
                Code("code", "46680005", Snomed, "Vital Signs", null, null, Code("translation", "74728-7", Loinc, "Vital signs")),
                H("statusCode", A("code", p.status ?? "completed")), Ivl(p.effectiveTimeLow, p.effectiveTimeHigh),
                p.Observation?.Select(o => H("component", H("observation", A("classCode", "OBS"), A("moodCode", "EVN"),
                    Tid("2.16.840.1.113883.10.20.22.4.27", "2014-06-09"), Id(o.id), Code("code", o.codeCode, Loinc, o.codeDisplayName),
                    H("statusCode", A("code", o.status ?? "completed")), Ts("effectiveTime", o.effectiveTime),
                    H("value", TypeAttr("PQ"), A("value", o.valueValue), A("unit", o.valueUnit))))));
        }

        private XElement SocialHistoryEntry(SocialHistory p)
        {
            // p.status is written as free text, while statusCode is always completed.
            return H("observation", A("classCode", "OBS"), A("moodCode", "EVN"), Tid("2.16.840.1.113883.10.20.22.4.38", "2015-08-01"), Id(p.id),
                Code("code", "ASSERTION", Cda.ActCode, null), H("text", p.status), H("statusCode", A("code", "completed")),
                Ivl(p.effectiveTimeLow, p.effectiveTimeHigh), Code("value", p.valueCode, Snomed, p.valueDisplayName, null, "CD"));
        }

        private XElement MedicationEntry(Medication p)
        {
            // negationInd appears only when set. A PIVL_TS period element is added after the
            // IVL_TS range when effectiveTimePeriodValue is set. routeCode carries only a code
            // system and a display name. Product defaults the drug code system to RxNorm, and
            // instructions become a nested act with inversionInd true.
            return H("substanceAdministration", A("classCode", "SBADM"), A("moodCode", "EVN"), A("negationInd", Blank(p.negationInd) ? null : p.negationInd),
                Tid("2.16.840.1.113883.10.20.22.4.16", "2014-06-09"), Id(p.id), H("statusCode", A("code", p.status ?? "completed")),
                Ivl(p.effectiveTimeLow, p.effectiveTimeHigh, "IVL_TS"),
                Blank(p.effectiveTimePeriodValue) ? null : H("effectiveTime", TypeAttr("PIVL_TS"), A("institutionSpecified", "true"), A("operator", "A"),
                    H("period", A("value", p.effectiveTimePeriodValue), A("unit", p.effectiveTimePeriodUnit))),
                Blank(p.routeCodeDisplayName) ? null : H("routeCode", A("codeSystem", Cda.NciRoute), A("displayName", p.routeCodeDisplayName)),
                Blank(p.doseQuantityValue) ? null : H("doseQuantity", A("value", p.doseQuantityValue), A("unit", p.doseQuantityUnit)),
                Product("2.16.840.1.113883.10.20.22.4.23", p.manufacturedMaterialObj, CodeSystemType.RxNorm.OID),
                Blank(p.instructions) ? null : H("entryRelationship", A("typeCode", "SUBJ"), A("inversionInd", "true"),
                    H("act", A("classCode", "ACT"), A("moodCode", "INT"), Tid("2.16.840.1.113883.10.20.22.4.20", "2014-06-09"),
                        Code("code", "409073007", Snomed, "Instruction"), H("text", p.instructions), H("statusCode", A("code", "completed")))));
        }

        private XElement ImmunizationEntry(Immunization p)
        {
            // Unlike MedicationEntry, negationInd is always false and the time is a single
            // effectiveTime from effectiveTimeLow. Product defaults to the CVX system.
            return H("substanceAdministration", A("classCode", "SBADM"), A("moodCode", "EVN"), A("negationInd", "false"),
                Tid("2.16.840.1.113883.10.20.22.4.52", "2015-08-01"), Id(p.id), H("statusCode", A("code", p.status ?? "completed")),
                Ts("effectiveTime", p.effectiveTimeLow),
                Blank(p.routeCodeDisplayName) ? null : H("routeCode", A("codeSystem", Cda.NciRoute), A("displayName", p.routeCodeDisplayName)),
                Blank(p.doseQuantityValue) ? null : H("doseQuantity", A("value", p.doseQuantityValue), A("unit", p.doseQuantityUnit)),
                Product("2.16.840.1.113883.10.20.22.4.54", p.manufacturedMaterialObj, CodeSystemType.CVX.OID));
        }

        private XElement Product(string templateId, ManufacturedMaterial m, string defaultSystem)
        {
            // A null material is replaced by an empty one, so the product still has a code element
            // with nullFlavor UNK.
            m = m ?? new ManufacturedMaterial();
            var system = m.codeSystem ?? defaultSystem;
            // A blank main code falls back to the translation code, and a null display falls back
            // to the translation display. Example: blank code, null display, translation code X
            // and display Y give main code X shown as Y, plus a translation X under the same
            // system.
            var code = Blank(m.manufacturedMaterialCode) ? m.manufacturedMaterialTranslationCode : m.manufacturedMaterialCode;
            return H("consumable", H("manufacturedProduct", A("classCode", "MANU"), Tid(templateId, "2014-06-09"),
                H("manufacturedMaterial", Code("code", code, system, m.manufacturedMaterialDisplayName ?? m.manufacturedMaterialTranslationDisplayName, null, null,
                    Blank(m.manufacturedMaterialTranslationCode) && Blank(m.manufacturedMaterialTranslationDisplayName) ? null
                        : Code("translation", m.manufacturedMaterialTranslationCode, system, m.manufacturedMaterialTranslationDisplayName)))));
        }

        private XElement AllergyEntry(Allergy p)
        {
            // statusCode is active only for a status of Active in any letter case, and completed
            // otherwise. The act and its observation share p.id. The substance uses p.codeSystem,
            // or RxNorm when that is null. Reaction and severity are each added only when their
            // code or display is set.
            return H("act", A("classCode", "ACT"), A("moodCode", "EVN"), Tid("2.16.840.1.113883.10.20.22.4.30", "2015-08-01"), Id(p.id),
                Code("code", "CONC", "2.16.840.1.113883.5.6", "Concern"), H("text", p.status),
                H("statusCode", A("code", string.Equals(p.status, "Active", StringComparison.OrdinalIgnoreCase) ? "active" : "completed")),
                Ivl(p.effectiveTimeLow, p.effectiveTimeHigh),
                H("entryRelationship", A("typeCode", "SUBJ"), H("observation", A("classCode", "OBS"), A("moodCode", "EVN"),
                    A("negationInd", Blank(p.negationInd) ? null : p.negationInd), Tid("2.16.840.1.113883.10.20.22.4.7", "2014-06-09"), Id(p.id),
                    Code("code", "ASSERTION", Cda.ActCode, null), H("statusCode", A("code", "completed")), Ivl(p.effectiveTimeLow, null),
                    Code("value", p.allergyIntoleranceTypeCode, Snomed, p.allergyIntoleranceTypeDisplayName, null, "CD"),
                    H("participant", A("typeCode", "CSM"), H("participantRole", A("classCode", "MANU"), H("playingEntity", A("classCode", "MMAT"),
                        Code("code", p.participantCode, p.codeSystem ?? CodeSystemType.RxNorm.OID, p.participantDisplayName), H("name", p.participantDisplayName)))),
                    Blank(p.reactionValueCode) && Blank(p.reactionValueDisplayName) ? null : H("entryRelationship", A("typeCode", "MFST"), A("inversionInd", "true"),
                        H("observation", A("classCode", "OBS"), A("moodCode", "EVN"), Tid("2.16.840.1.113883.10.20.22.4.9", "2014-06-09"), Id(null),
                            Code("code", "ASSERTION", Cda.ActCode, null), H("statusCode", A("code", "completed")),
                            Code("value", p.reactionValueCode, Snomed, p.reactionValueDisplayName, null, "CD"))),
                    Blank(p.severityCode) && Blank(p.severityDisplayName) ? null : H("entryRelationship", A("typeCode", "SUBJ"), A("inversionInd", "true"),
                        H("observation", A("classCode", "OBS"), A("moodCode", "EVN"), Tid("2.16.840.1.113883.10.20.22.4.8", "2014-06-09"),
                            Code("code", "SEV", Cda.ActCode, "Severity Observation"), H("statusCode", A("code", "completed")),
                            Code("value", p.severityCode, Snomed, p.severityDisplayName, null, "CD"))))));
        }

        private XElement CarePlanEntry(CarePlan p)
        {
            // The act code has no code value, so plantype becomes its originalText beside
            // nullFlavor UNK. statusCode defaults to active.
            return H("act", A("classCode", "ACT"), A("moodCode", "INT"), Tid("2.16.840.1.113883.10.20.22.4.39", "2014-06-09"), Id(p.id),
                Code("code", null, null, p.plantype), H("text", p.text), H("statusCode", A("code", p.status ?? "active")), Ts("effectiveTime", p.date));
        }

        private XElement GoalEntry(Goal p)
        {
            // text is used both as the code's originalText and as the text element. The value is
            // added as ST only when present.
            return H("observation", A("classCode", "OBS"), A("moodCode", "GOL"), Tid("2.16.840.1.113883.10.20.22.4.121", null), Id(p.id),
                Code("code", null, null, p.text), H("text", p.text), H("statusCode", A("code", "active")), Ts("effectiveTime", p.date),
                Blank(p.value) ? null : H("value", TypeAttr("ST"), p.value));
        }

        private XElement HealthConcernEntry(HealthConcern p)
        {
            // statusCode defaults to active, and the time range has only a low value.
            return H("act", A("classCode", "ACT"), A("moodCode", "EVN"), Tid("2.16.840.1.113883.10.20.22.4.132", "2015-08-01"), Id(p.id),
                Code("code", "75310-3", Loinc, "Health Concern"), H("text", p.value), H("statusCode", A("code", p.status ?? "active")), Ivl(p.date, null));
        }

        private XElement HealthStatusEntry(HealthStatus p)
        {
            return H("observation", A("classCode", "OBS"), A("moodCode", "EVN"), Tid("2.16.840.1.113883.10.20.22.4.5", "2014-06-09"), Id(p.id),
                Code("code", "11323-3", Loinc, "Health status"), H("statusCode", A("code", "completed")), Ts("effectiveTime", p.date),
                Code("value", p.code, Snomed, p.value, null, "CD"));
        }

        private XElement FunctionalStatusEntry(FunctionalStatus p)
        {
            // A Type of Cognitive, in any letter case, picks the cognitive template and code. Any
            // other value, including null, picks the functional status ones.
            var cognitive = string.Equals(p.Type, "Cognitive", StringComparison.OrdinalIgnoreCase);
            return H("observation", A("classCode", "OBS"), A("moodCode", "EVN"),
                cognitive ? Tid("2.16.840.1.113883.10.20.22.4.74", "2015-08-01") : Tid("2.16.840.1.113883.10.20.22.4.67", "2014-06-09"), Id(p.id),
                cognitive ? Code("code", "75275-8", Loinc, "Cognitive function") : Code("code", "54522-8", Loinc, "Functional status"),
                H("statusCode", A("code", p.Status ?? "completed")), Ts("effectiveTime", p.effectiveTime),
                Code("value", p.code, Snomed, p.Text, null, "CD"));
        }

        private XElement FamilyHistoryEntry(FamilyMemberHistory p)
        {
            // Gender and birth time appear only when present. For each condition, a cause
            // observation is added when statusCode is set, with display Dead only for 419099009.
            // An age at onset in unit a is added when atAge is set.
            return H("organizer", A("classCode", "CLUSTER"), A("moodCode", "EVN"), Tid("2.16.840.1.113883.10.20.22.4.45", "2015-08-01"), Id(null),
                H("statusCode", A("code", "completed")),
                H("subject", H("relatedSubject", A("classCode", "PRS"), Code("code", p.relationshipCode, Cda.RoleCode, p.relationship),
                    H("subject", H("name", p.name), Blank(p.sexCode) && Blank(p.sexDisplayName) ? null : Code("administrativeGenderCode", p.sexCode, Cda.Gender, p.sexDisplayName),
                        Blank(p.birthday) ? null : Ts("birthTime", p.birthday)))),
                p.conditions?.Select(c => H("component", H("observation", A("classCode", "OBS"), A("moodCode", "EVN"),
                    Tid("2.16.840.1.113883.10.20.22.4.46", "2015-08-01"), Id(c.id), Code("code", "64572001", Snomed, "Condition"),
                    H("statusCode", A("code", "completed")), Ts("effectiveTime", c.effectiveTime),
                    Code("value", c.diagnosisCode, Snomed, c.diagnosis, null, "CD"),
                    Blank(c.statusCode) ? null : H("entryRelationship", A("typeCode", "CAUS"), H("observation", A("classCode", "OBS"), A("moodCode", "EVN"),
                        Tid("2.16.840.1.113883.10.20.22.4.47", null), Code("code", "ASSERTION", Cda.ActCode, null), H("statusCode", A("code", "completed")),
                        Code("value", c.statusCode, Snomed, c.statusCode == "419099009" ? "Dead" : null, null, "CD"))),
                    Blank(c.atAge) ? null : H("entryRelationship", A("typeCode", "SUBJ"), A("inversionInd", "true"), H("observation", A("classCode", "OBS"), A("moodCode", "EVN"),
                        Tid("2.16.840.1.113883.10.20.22.4.31", null), Code("code", "445518008", Snomed, "Age At Onset"), H("statusCode", A("code", "completed")),
                        H("value", TypeAttr("PQ"), A("value", c.atAge), A("unit", "a"))))))));
        }

        private XElement ImplantEntry(Implant p)
        {
            // Device is called with PRD instead of DEV. The target procedure is added when a name
            // or code is set, with targetName as the originalText of its UNK code.
            return H("supply", A("classCode", "SPLY"), A("moodCode", "EVN"), Tid("2.16.840.1.113883.10.20.22.4.50", "2014-06-09"), Id(null),
                H("statusCode", A("code", "completed")), Ivl(p.effectiveTimeLow, p.effectiveTimeHigh, "IVL_TS"),
                Device("PRD", p.UID, p.deviceSnomedCode, p.deviceName),
                Blank(p.targetName) && Blank(p.targetSnomedCode) ? null : H("entryRelationship", A("typeCode", "REFR"),
                    H("procedure", A("classCode", "PROC"), A("moodCode", "EVN"), Tid("2.16.840.1.113883.10.20.22.4.14", "2014-06-09"), Id(null),
                        Code("code", null, null, p.targetName), H("statusCode", A("code", "completed")),
                        Blank(p.targetSnomedCode) ? null : Code("targetSiteCode", p.targetSnomedCode, Snomed, null))));
        }

        private XElement ReferralEntry(Referral p)
        {
            // The reason becomes the code's originalText and the details become the text.
            // statusCode defaults to active.
            return H("act", A("classCode", "PCPR"), A("moodCode", "INT"), Tid("2.16.840.1.113883.10.20.22.4.140", null), Id(p.id),
                Code("code", null, null, p.Reason), H("text", p.Details), H("statusCode", A("code", p.Status ?? "active")), Ts("effectiveTime", p.effectiveTime));
        }

        private XElement InstructionEntry(Instructions p)
        {
            return H("act", A("classCode", "ACT"), A("moodCode", "INT"), Tid("2.16.840.1.113883.10.20.22.4.20", "2014-06-09"), Id(p.id),
                Code("code", p.codeCode, Snomed, p.codeDisplayName), H("text", p.text), H("statusCode", A("code", p.status ?? "completed")), Ts("effectiveTime", p.date));
        }

        private XElement NoteEntry(ClinicalNote p)
        {
            // NoteType is called again here, so the section code and this entry's translation come
            // from the same lookup. The author's time falls back to noteDate when visitDate is
            // blank.
            var type = Cda.NoteType(p.clinicalnotetypeobj);
            return H("act", A("classCode", "ACT"), A("moodCode", "EVN"), Tid("2.16.840.1.113883.10.20.22.4.202", "2016-11-01"), Id(p.id),
                Code("code", "34109-9", Loinc, "Note", null, null, Code("translation", type[1], Loinc, type[2])),
                H("text", A("mediaType", "text/plain"), p.noteContent), H("statusCode", A("code", "completed")), Ts("effectiveTime", p.noteDate),
                p.author == null ? null : H("author", Ts("time", Blank(p.author.visitDate) ? p.noteDate : p.author.visitDate),
                    H("assignedAuthor", Id(p.author.providerid), H("assignedPerson", Name(null, p.author.givenName, p.author.familyName, null)))));
        }

        private XElement Assigned(string name, AssignedPerson p)
        {
            // The person's flat address fields are packed into an Address so Addr applies its
            // rules; if all fields are blank, the addr is nullFlavor UNK.
            return H(name, Id(p.providerid),
                Addr(new Address { streetAddressLine = p.streetAddressLine, city = p.city, state = p.state, postalCode = p.postalCode, country = p.country }, "WP"),
                Telecom(p.phone, "WP"), H("assignedPerson", Name(p.prefix, p.givenName, p.familyName, p.suffix)));
        }

        private string Root => Blank(EHRID) ? Cda.LocalRoot : EHRID;

        private XElement Id(string extension)
        {
            // A blank extension gives a root-only id.
            return Blank(extension) ? H("id", A("root", Root)) : H("id", A("root", Root), A("extension", extension));
        }

        private static XElement H(XName name, params object[] content)
        {
            // Names that are already qualified, such as those built from Cda.Sdtc, keep their
            // namespace. XElement skips null content and flattens nested sequences, which lets
            // callers pass nulls and Select results directly.
            return new XElement(name.Namespace == XNamespace.None ? V3 + name.LocalName : name, content);
        }

        private static XAttribute A(string name, string value)
        {
            // Returns null for blank values because XAttribute throws on a null value; the element
            // then simply lacks the attribute.
            return Blank(value) ? null : new XAttribute(name, value);
        }

        private static XAttribute TypeAttr(string type)
        {
            return new XAttribute(Cda.Xsi + "type", type);
        }

        private static bool Blank(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        private static bool IsNumber(string value)
        {
            decimal d;
            // The invariant culture makes the dot the decimal point on any machine. Example: 5.4
            // is a number, and "positive" is not.
            return decimal.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out d);
        }

        private static XElement Tid(string root, string extension)
        {
            return H("templateId", A("root", root), A("extension", extension));
        }

        // A coded element; without a code it carries nullFlavor and keeps the display text as originalText.
        private static XElement Code(XName name, string code, string system, string displayName, string systemName = null, string xsiType = null, params object[] content)
        {
            // xsiType, when given, adds an xsi:type such as CD. content, such as a translation, is
            // appended in both branches.
            var type = xsiType == null ? null : TypeAttr(xsiType);
            if (Blank(code))
            {
                return H(name, type, A("nullFlavor", "UNK"), Blank(displayName) ? null : H("originalText", displayName), content);
            }
            // codeSystemName comes from systemName or, when that is null, from
            // CodeSystemType.GetName(system).
            return H(name, type, A("code", code), A("codeSystem", system), A("codeSystemName", systemName ?? CodeSystemType.GetName(system)), A("displayName", displayName), content);
        }

        private static XElement Ts(string name, string value)
        {
            // The value is copied as given, with no date formatting.
            return Blank(value) ? H(name, A("nullFlavor", "UNK")) : H(name, A("value", value));
        }

        private static XElement Ivl(string low, string high, string xsiType = null)
        {
            // low is always present, as UNK when blank, while high appears only when set.
            return H("effectiveTime", xsiType == null ? null : TypeAttr(xsiType), Ts("low", low), Blank(high) ? null : Ts("high", high));
        }

        private static XElement Name(string prefix, string given, string family, string suffix)
        {
            // Blank parts are left out, so an all-blank name is an empty element.
            return H("name", Part("prefix", prefix), Part("given", given), Part("family", family), Part("suffix", suffix));
        }

        private static XElement Part(string name, string value)
        {
            return Blank(value) ? null : H(name, value);
        }

        private static XElement Addr(Address a, string use, bool skipEmpty = false)
        {
            var parts = a == null ? new XElement[0] : new[]
            {
                Part("streetAddressLine", a.streetAddressLine), Part("city", a.city), Part("state", a.state), Part("postalCode", a.postalCode), Part("country", a.country)
            }.Where(p => p != null).ToArray();
            if (parts.Length == 0)
            {
                // With no non-blank parts, the addr is nullFlavor UNK, or it is omitted when
                // skipEmpty is set. Example: a null patientPreviousAddress disappears, while a
                // null patientAddress gives an UNK addr.
                return skipEmpty ? null : H("addr", A("nullFlavor", "UNK"));
            }
            return H("addr", A("use", use), parts);
        }

        private static XElement Telecom(string value, string use)
        {
            if (Blank(value))
            {
                return null;
            }
            // A value that already starts with tel: or mailto:, in any letter case, is kept.
            // Otherwise a value containing @ gets mailto:, and any other value gets tel:. Example:
            // 555-0100 becomes tel:555-0100.
            var hasScheme = value.StartsWith("tel:", StringComparison.OrdinalIgnoreCase) || value.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase);
            return H("telecom", A("use", use), A("value", hasScheme ? value : (value.Contains("@") ? "mailto:" : "tel:") + value));
        }
    }
}
