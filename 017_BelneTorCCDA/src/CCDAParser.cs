/*
 * Reads CDA-family XML into the CCDA object model. GetFileType classifies a document by checking
 * only its root element and the root's direct templateId children. ParseCCDA and ParseC32 both
 * turn their input into LINQ to XML and pass the root to ParseCda. ParseCda fills the header
 * fields, finds each section by its code attribute, and maps that section's entries through a
 * per-type parse method by way of Entries. The small helpers El, Els, At, Ext, Time and Display
 * turn missing elements and empty attributes into null, so most parse methods leave fields null on
 * absent structure rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace BelneTor.CCDA
{
    // Reads C-CDA, HITSP C32 and ASTM CCR files back into the CCDA model.
    public static partial class CCDAParser
    {
        /// <summary>
        /// Every helper qualifies element names with this namespace, so elements in any other
        /// namespace, such as the sdtc extensions, have to be read with an explicit namespace, as
        /// ParsePatientRole does.
        /// </summary>
        private static readonly XNamespace V3 = Cda.V3;
        /// <summary>
        /// ParsePatientRole treats these codes as race categories when it sorts the sdtc raceCode
        /// elements; every other code counts as a detailed code.
        /// </summary>
        private static readonly string[] RaceCategories = { "1002-5", "2028-9", "2054-5", "2076-8", "2106-3", "2131-1" };

        // "ccda", "c32" or "ccr"; "unknown" for any other XML.
        public static string GetFileType(XmlDocument xmlDoc)
        {
            // A null document, or one without a root element, yields null here and so "unknown"
            // instead of an exception.
            var root = xmlDoc?.DocumentElement;
            if (root == null)
            {
                return "unknown";
            }
            // CCR is recognised only by the root's local name and namespace, and this check runs
            // before the CDA checks.
            if (root.LocalName == "ContinuityOfCareRecord" && root.NamespaceURI == Cda.Ccr.NamespaceName)
            {
                return "ccr";
            }
            // Everything past this point must be a ClinicalDocument in the V3 namespace.
            if (root.LocalName != "ClinicalDocument" || root.NamespaceURI != V3.NamespaceName)
            {
                return "unknown";
            }
            // Only templateId elements that are direct children of the root are read. A templateId
            // with no root attribute gives an empty string from GetAttribute, which neither test
            // below matches.
            var templates = root.ChildNodes.OfType<XmlElement>().Where(p => p.LocalName == "templateId").Select(p => p.GetAttribute("root")).ToList();
            // The prefix test runs first, so a document that declares both a prefixed template and
            // one of the C32 templates is classified as "ccda".
            if (templates.Any(p => p.StartsWith("2.16.840.1.113883.10.20.22.")))
            {
                return "ccda";
            }
            if (templates.Any(p => p == Cda.C32Document || p == Cda.Ccd1Document))
            {
                return "c32";
            }
            return "unknown";
        }

        /// <summary>
        /// Streams the XmlDocument through an XmlNodeReader into an XDocument, and the reader is
        /// disposed once loading ends. ParseCda throws FormatException when the root is not a V3
        /// ClinicalDocument.
        /// </summary>
        public static CCDA ParseCCDA(XmlDocument xmlDoc)
        {
            using (var reader = new XmlNodeReader(xmlDoc))
            {
                return ParseCda(XDocument.Load(reader).Root);
            }
        }

        // C32 documents are CDA too, with the same section codes and entry shapes.
        public static CCDA ParseC32(string xml)
        {
            // Malformed XML fails inside XDocument.Parse with an XmlException, before ParseCda
            // gets to make its own root check.
            return ParseCda(XDocument.Parse(xml).Root);
        }

        /// <summary>
        /// Fills the header fields first, then the sections. Throws FormatException for a null root
        /// or any root other than a V3 ClinicalDocument.
        /// </summary>
        private static CCDA ParseCda(XElement doc)
        {
            if (doc == null || doc.Name != V3 + "ClinicalDocument")
            {
                throw new FormatException("Not a CDA ClinicalDocument.");
            }
            // The document's id element supplies two values: DocumentID comes from its extension
            // and EHRID from its root. The display name falls back to the title text when the code
            // has no displayName.
            var ccda = new CCDA
            {
                DocumentID = Ext(doc),
                EHRID = At(El(doc, "id"), "root"),
                CCDACode = At(El(doc, "code"), "code"),
                CCDADisplayName = At(El(doc, "code"), "displayName") ?? El(doc, "title")?.Value,
                CCDAEffectiveTimeValue = At(El(doc, "effectiveTime"), "value"),
                patientRoleObj = ParsePatientRole(El(doc, "recordTarget", "patientRole")),
            };
            // Authors are read in document order. Device authors and person authors are handled
            // differently below.
            foreach (var author in Els(doc, "author"))
            {
                var assigned = El(author, "assignedAuthor");
                var device = El(assigned, "assignedAuthoringDevice");
                if (device != null)
                {
                    // Each device author overwrites EHRName, so when there are several, the last
                    // one's software name is kept.
                    ccda.EHRName = El(device, "softwareName")?.Value;
                }
                else if (ccda.author == null)
                {
                    // Only the first non-device author reaches this branch, because the else-if is
                    // skipped once ccda.author has been set.
                    var name = El(assigned, "assignedPerson", "name");
                    var time = Time(El(author, "time"));
                    // The same raw time string goes into both visitDate and visitDateWithTimeZone;
                    // no conversion is done.
                    ccda.author = new Author { providerid = Ext(assigned), givenName = Given(name), familyName = Family(name), visitDate = time, visitDateWithTimeZone = time };
                }
            }
            // Only the first dataEnterer is read, and only when it has an assignedEntity.
            var enterer = El(doc, "dataEnterer", "assignedEntity");
            if (enterer != null)
            {
                var name = El(enterer, "assignedPerson", "name");
                ccda.dataEnterer = new DataEnterer { providerid = Ext(enterer), givenName = Given(name), familyName = Family(name) };
            }
            var informant = El(doc, "informant");
            if (informant != null)
            {
                // The informant can be an assignedEntity or a relatedEntity. If both are missing,
                // ParseAssigned gets null and returns an AssignedPerson whose fields are all null,
                // not a null reference.
                ccda.informant = ParseAssigned(El(informant, "assignedEntity") ?? El(informant, "relatedEntity"));
            }
            var recipient = El(doc, "informationRecipient", "intendedRecipient");
            if (recipient != null)
            {
                // The person's name sits in the informationRecipient element nested inside
                // intendedRecipient.
                var name = El(recipient, "informationRecipient", "name");
                ccda.informationRecepient = new InformationRecepient { givenName = Given(name), familyName = Family(name) };
            }
            var custodian = El(doc, "custodian", "assignedCustodian", "representedCustodianOrganization");
            if (custodian != null)
            {
                // ParseAddress reads the facility's name, telecoms and addr from the custodian
                // organization element itself.
                ccda.FacilityAddressObj = ParseAddress(custodian);
            }
            // Collects performers from every documentationOf/serviceEvent. Els returns an empty
            // sequence when serviceEvent is missing, so SelectMany never meets null.
            foreach (var performer in Els(doc, "documentationOf").SelectMany(p => Els(El(p, "serviceEvent"), "performer")))
            {
                var person = ParseAssigned(El(performer, "assignedEntity"));
                // The first performer with function code PCP becomes the primary provider. Later
                // PCPs and all other performers go to the care team, which stays null when there
                // are none.
                if (At(El(performer, "functionCode"), "code") == "PCP" && ccda.PrimaryProviderObj == null)
                {
                    ccda.PrimaryProviderObj = person;
                }
                else
                {
                    (ccda.careTeamObj = ccda.careTeamObj ?? new List<AssignedPerson>()).Add(person);
                }
            }

            // Takes every section at any depth, nested ones included, in document order.
            var sections = doc.Descendants(V3 + "section").ToList();
            // Finds a section by its code attribute. The first match in document order wins, so a
            // later section with the same code is ignored. No match gives null, which Entries and
            // SectionText pass on as a null field.
            Func<string, XElement> section = code => sections.FirstOrDefault(p => At(El(p, "code"), "code") == code);
            ccda.Chiefcomplaint = SectionText(section(Cda.ChiefComplaint));
            ccda.dischargeinstructions = SectionText(section(Cda.DischargeInstructions));
            ccda.allergyListObj = Entries(section(Cda.Allergies), ParseAllergy);
            ccda.medicationListObj = Entries(section(Cda.Medications), ParseMedication);
            ccda.medicationAdministedListObj = Entries(section(Cda.AdministeredMedications), ParseMedication);
            ccda.problemListObj = Entries(section(Cda.Problems), ParseProblem);
            ccda.procedureListObj = Entries(section(Cda.Procedures), ParseProcedure);
            ccda.encounterListObj = Entries(section(Cda.Encounters), ParseEncounter);
            // The Encounters section is parsed twice: once into encounter objects, and once into
            // diagnosis lists that are flattened into one list across all encounters. The
            // null-conditional keeps the field null when the section is missing.
            ccda.encounterDiagnosisListObj = Entries(section(Cda.Encounters), ParseEncounterDiagnoses)?.SelectMany(p => p).ToList();
            ccda.resultListObj = Entries(section(Cda.Results), ParseResult);
            ccda.vitalSignListObj = Entries(section(Cda.VitalSigns), ParseVitalSign);
            ccda.socialHistoryListObj = Entries(section(Cda.SocialHistory), ParseSocialHistory);
            ccda.immunizationListObj = Entries(section(Cda.Immunizations), ParseImmunization);
            ccda.carePlanListObj = Entries(section(Cda.PlanOfTreatment), e => new CarePlan
            {
                id = Ext(e), plantype = Display(El(e, "code")), text = El(e, "text")?.Value, status = At(El(e, "statusCode"), "code"), date = Time(El(e, "effectiveTime"))
            });
            ccda.goalListObj = Entries(section(Cda.Goals), e => new Goal
            {
                id = Ext(e), text = El(e, "text")?.Value ?? Display(El(e, "code")), value = At(El(e, "value"), "value") ?? El(e, "value")?.Value, date = Time(El(e, "effectiveTime"))
            });
            // The health concerns section feeds two fields. Entries coded 11323-3 become the
            // health status, and all the others become health concerns.
            var concerns = section(Cda.HealthConcerns);
            // The lambda returns null for entries coded 11323-3, and the Where then drops those
            // nulls from the concern list.
            ccda.healthConcernListObj = Entries(concerns, e => At(El(e, "code"), "code") == "11323-3" ? null : new HealthConcern
            {
                id = Ext(e), idInt = TrailingNumber(Ext(e)), value = El(e, "text")?.Value, status = At(El(e, "statusCode"), "code"), date = Time(El(e, "effectiveTime"))
            })?.Where(p => p != null).ToList();
            // Only the first entry coded 11323-3 becomes healthStatusObj; any further ones are
            // ignored.
            ccda.healthStatusObj = Entries(concerns, e => At(El(e, "code"), "code") != "11323-3" ? null : new HealthStatus
            {
                id = Ext(e), code = At(El(e, "value"), "code"), value = Display(El(e, "value")), date = Time(El(e, "effectiveTime"))
            })?.FirstOrDefault(p => p != null);
            var assessment = section(Cda.Assessment);
            if (assessment != null)
            {
                // The assessment is read only from narrative text, one Assesment per paragraph. A
                // section with no text element gives an empty list here, not null.
                ccda.assesmentListObj = Paragraphs(assessment).Select(p => new Assesment { text = p }).ToList();
            }
            // Type is Cognitive when the entry carries the named template or has code 75275-8, and
            // Functional otherwise. Text prefers the value's display over the entry's text.
            ccda.FunctionalStatusListObj = Entries(section(Cda.FunctionalStatus), e => new FunctionalStatus
            {
                id = Ext(e),
                Type = HasTemplate(e, "2.16.840.1.113883.10.20.22.4.74") || At(El(e, "code"), "code") == "75275-8" ? "Cognitive" : "Functional",
                Status = At(El(e, "statusCode"), "code"), code = At(El(e, "value"), "code"), Text = Display(El(e, "value")) ?? El(e, "text")?.Value,
                effectiveTime = Time(El(e, "effectiveTime"))
            });
            // Family history and medical equipment entries are handed whole to their parse
            // methods, which look inside for their subject, components and participants.
            ccda.familyHistoryListObj = Entries(section(Cda.FamilyHistory), ParseFamilyMember);
            ccda.implantListObj = Entries(section(Cda.MedicalEquipment), ParseImplant);
            ccda.ReferralListObj = Entries(section(Cda.ReasonForReferral), e => new Referral
            {
                id = Ext(e), Reason = Display(El(e, "code")), Details = El(e, "text")?.Value, Status = At(El(e, "statusCode"), "code"), effectiveTime = Time(El(e, "effectiveTime"))
            });
            ccda.instructionListObj = Entries(section(Cda.Instructions), e => new Instructions
            {
                id = Ext(e), codeCode = At(El(e, "code"), "code"), codeDisplayName = Display(El(e, "code")), text = El(e, "text")?.Value,
                status = At(El(e, "statusCode"), "code"), date = Time(El(e, "effectiveTime"))
            });
            // Unlike the single-section lookups, this reads every section that carries the notes
            // template. Each section is passed along with its entries so that the note's name and
            // type come from that section. An empty result is stored as null.
            var notes = sections.Where(p => HasTemplate(p, Cda.NotesSection)).SelectMany(p => Entries(p, e => ParseNote(p, e))).ToList();
            ccda.ClinicalNotesObj = notes.Count > 0 ? notes : null;
            return ccda;
        }

        /// <summary>
        /// Returns null when there is no patientRole. Otherwise it reads the patient's names,
        /// demographics, extra race codes and addresses.
        /// </summary>
        private static PatientRole ParsePatientRole(XElement role)
        {
            if (role == null)
            {
                return null;
            }
            var patient = El(role, "patient");
            var names = Els(patient, "name").ToList();
            // The legal name is the first name whose use is not P, including names with no use
            // attribute. The first name with use P supplies only patientPreviousName.
            var legal = names.FirstOrDefault(p => At(p, "use") != "P");
            // The first given element becomes the first name and the second the middle name; any
            // further given elements are dropped. For example, given Ann, Marie, Lee gives first
            // Ann and middle Marie.
            var given = Els(legal, "given").Select(p => p.Value).ToList();
            var result = new PatientRole
            {
                mrn = Ext(role),
                patientFirstName = given.FirstOrDefault(),
                patientMiddleName = given.Skip(1).FirstOrDefault(),
                patientFamilyName = Family(legal),
                patientSuffix = El(legal, "suffix")?.Value,
                patientPreviousName = Family(names.FirstOrDefault(p => At(p, "use") == "P")),
                administrativeGenderCode = At(El(patient, "administrativeGenderCode"), "code"),
                administrativeGenderDisplayName = At(El(patient, "administrativeGenderCode"), "displayName"),
                birthTime = At(El(patient, "birthTime"), "value"),
                maritalStatusCode = At(El(patient, "maritalStatusCode"), "code"),
                maritalStatusDisplayName = At(El(patient, "maritalStatusCode"), "displayName"),
                raceCode = At(El(patient, "raceCode"), "code"),
                race = At(El(patient, "raceCode"), "displayName"),
                ethnicGroupCode = At(El(patient, "ethnicGroupCode"), "code"),
                ethnicGroupCodeDisplayName = At(El(patient, "ethnicGroupCode"), "displayName"),
                granularethnicGroupCode = At(patient?.Element(Cda.Sdtc + "ethnicGroupCode"), "code"),
                granularethnicGroupCodeDisplayName = At(patient?.Element(Cda.Sdtc + "ethnicGroupCode"), "displayName"),
                languageCommunication = At(El(patient, "languageCommunication", "languageCode"), "code"),
            };
            // Extra race codes: a category is an additional race; a detailed code refines the race before it.
            foreach (var race in patient?.Elements(Cda.Sdtc + "raceCode") ?? new XElement[0])
            {
                // Order matters in this loop. For sdtc codes [detailed X, category Y, detailed Z],
                // X becomes granularRace because no additional category has been seen yet, Y
                // becomes additionalrace, and Z becomes additionalgranularRace. A repeat of the
                // same kind overwrites the earlier one.
                var code = At(race, "code");
                if (RaceCategories.Contains(code))
                {
                    result.additionalraceCode = code;
                    result.additionalrace = At(race, "displayName");
                }
                else if (result.additionalraceCode != null)
                {
                    result.additionalgranularRacecode = code;
                    result.additionalgranularRace = At(race, "displayName");
                }
                else
                {
                    result.granularRacecode = code;
                    result.granularRace = At(race, "displayName");
                }
            }
            // Addresses are split by use: the first one not marked OLD is the current address, and
            // the first one marked OLD is the previous address.
            var addresses = Els(role, "addr").ToList();
            // The role itself supplies the id, name and telecoms, and the chosen addr supplies
            // only the street, city, state, postal code and country.
            result.patientAddress = ParseAddress(role, addresses.FirstOrDefault(p => At(p, "use") != "OLD"));
            var previous = addresses.FirstOrDefault(p => At(p, "use") == "OLD");
            if (previous != null)
            {
                // Passing a null owner means the previous address holds only its addr parts, so
                // its id, name, phone, mobile and email stay null.
                result.patientPreviousAddress = ParseAddress(null, previous);
            }
            return result;
        }

        /// <summary>
        /// The owner supplies the id, the name and the telecom numbers; addr defaults to the
        /// owner's first addr, and a non-null name argument replaces the owner's name. For example,
        /// telecoms [use HP tel:1, use MC tel:2, a value starting mailto:] give phone tel:1, mobile
        /// tel:2, and an email that keeps its mailto: prefix.
        /// </summary>
        private static Address ParseAddress(XElement owner, XElement addr = null, string name = null)
        {
            addr = addr ?? El(owner, "addr");
            // Telecoms without a value are dropped here, so the StartsWith checks below never run
            // on null.
            var telecoms = Els(owner, "telecom").Select(p => new { use = At(p, "use"), value = At(p, "value") }).Where(p => p.value != null).ToList();
            return new Address
            {
                id = Ext(owner),
                name = name ?? El(owner, "name")?.Value,
                streetAddressLine = El(addr, "streetAddressLine")?.Value,
                city = El(addr, "city")?.Value,
                state = El(addr, "state")?.Value,
                postalCode = El(addr, "postalCode")?.Value,
                country = El(addr, "country")?.Value,
                phone = telecoms.FirstOrDefault(p => p.use != "MC" && !p.value.StartsWith("mailto:"))?.value,
                mobile = telecoms.FirstOrDefault(p => p.use == "MC")?.value,
                email = telecoms.FirstOrDefault(p => p.value.StartsWith("mailto:"))?.value,
            };
        }

        /// <summary>
        /// Accepts a null entity and returns an object with null fields. Only the address parts and
        /// phone are copied from the address; mobile and email are not.
        /// </summary>
        private static AssignedPerson ParseAssigned(XElement entity)
        {
            var name = El(entity, "assignedPerson", "name") ?? El(entity, "relatedPerson", "name");
            var address = ParseAddress(entity);
            return new AssignedPerson
            {
                providerid = Ext(entity), prefix = El(name, "prefix")?.Value, givenName = Given(name), familyName = Family(name), suffix = El(name, "suffix")?.Value,
                streetAddressLine = address.streetAddressLine, city = address.city, state = address.state, postalCode = address.postalCode, country = address.country, phone = address.phone
            };
        }

        private static Problem ParseProblem(XElement e)
        {
            // The code comes from the first observation that has a value, checking the entry
            // itself before its descendants. The effective time prefers the entry's own and falls
            // back to that observation's.
            var obs = e.DescendantsAndSelf(V3 + "observation").FirstOrDefault(p => El(p, "value") != null);
            var time = El(e, "effectiveTime") ?? El(obs, "effectiveTime");
            // The entry's text, when present, takes the place of its statusCode as the status.
            return new Problem
            {
                id = Ext(e), status = El(e, "text")?.Value ?? At(El(e, "statusCode"), "code"),
                topLevelEffectiveTimeLow = Time(time), topLevelEffectiveTimeHigh = At(El(time, "high"), "value"),
                problemNameCode = At(El(obs, "value"), "code"), problemNameDisplayName = Display(El(obs, "value")), codeSystem = At(El(obs, "value"), "codeSystem")
            };
        }

        /// <summary>
        /// Reads only the first performer's assignedEntity. Its represented organization's name
        /// becomes the name on performerAddress.
        /// </summary>
        private static Procedure ParseProcedure(XElement e)
        {
            var code = El(e, "code");
            var time = El(e, "effectiveTime");
            var entity = El(e, "performer", "assignedEntity");
            // Only a direct participant with typeCode DEV counts as the device; without one, all
            // device fields stay null.
            var device = e.Elements(V3 + "participant").FirstOrDefault(p => At(p, "typeCode") == "DEV");
            var performer = El(entity, "assignedPerson", "name");
            // A performer name without a family element is used as its full text. Otherwise the
            // name is written "given,family" with no space, and a missing given part gives
            // ",family" because concatenation treats null as empty.
            return new Procedure
            {
                id = Ext(e), status = At(El(e, "statusCode"), "code"),
                codeCode = At(code, "code"), codeDisplayName = Display(code), codeSystem = At(code, "codeSystem"), codeSystemName = At(code, "codeSystemName"),
                effectiveTimeLow = Time(time), effectiveTimeHigh = At(El(time, "high"), "value"),
                targetSiteCodeCode = At(El(e, "targetSiteCode"), "code"), targetSiteCodeDisplayName = At(El(e, "targetSiteCode"), "displayName"),
                performer = performer == null ? null : El(performer, "family") == null ? performer.Value : Given(performer) + "," + Family(performer),
                performerAddress = entity == null ? null : ParseAddress(entity, null, El(entity, "representedOrganization", "name")?.Value),
                deviceId = Ext(El(device, "participantRole")), deviceCode = At(El(device, "participantRole", "playingDevice", "code"), "code"),
                deviceName = Display(El(device, "participantRole", "playingDevice", "code")),
            };
        }

        /// <summary>
        /// Location comes from the first LOC participant, and every performer is added to the
        /// encounter's care team.
        /// </summary>
        private static Encounter ParseEncounter(XElement e)
        {
            var code = El(e, "code");
            var time = El(e, "effectiveTime");
            var location = El(e.Elements(V3 + "participant").FirstOrDefault(p => At(p, "typeCode") == "LOC"), "participantRole");
            // Only the first coded diagnosis found by Diagnoses feeds the encounter's diagnosis
            // fields.
            var diagnosis = Diagnoses(e).FirstOrDefault();
            var encounter = new Encounter
            {
                id = Ext(e), cptCodes = At(code, "code"), cptText = Display(code), codeSystem = At(code, "codeSystem"), codeSystemName = At(code, "codeSystemName"),
                effectiveTimeLow = Time(time), effectiveTimeHigh = At(El(time, "high"), "value"),
                careTeamObj = Els(e, "performer").Select(p => ParseAssigned(El(p, "assignedEntity"))).ToList(),
                encounteraddress = location == null ? null : ParseAddress(location, null, El(location, "playingEntity", "name")?.Value),
                encounterlocation = El(location, "playingEntity", "name")?.Value,
            };
            // The encounter's own code stands for its diagnosis when it names none.
            encounter.diagnosisCode = diagnosis == null ? encounter.cptCodes : At(diagnosis, "code");
            encounter.diagnosisName = diagnosis == null ? encounter.cptText : Display(diagnosis);
            // When there is a diagnosis, its code system replaces the encounter code's, so
            // codeSystem and codeSystemName then describe diagnosisCode rather than cptCodes.
            if (diagnosis != null)
            {
                encounter.codeSystem = At(diagnosis, "codeSystem");
                encounter.codeSystemName = At(diagnosis, "codeSystemName");
            }
            return encounter;
        }

        /// <summary>
        /// Builds one record for each coded diagnosis value. All of them share the encounter's id
        /// and the code of its first performer.
        /// </summary>
        private static List<EncounterDiagnosis> ParseEncounterDiagnoses(XElement e)
        {
            var performerCode = El(e, "performer", "assignedEntity", "code");
            return Diagnoses(e).Select(value =>
            {
                var system = At(value, "codeSystem");
                // An ICD-10-CM translation supplies ICD10Code when the primary code is in another
                // system; SnomedCode is filled only when the primary code itself is SNOMED CT.
                var icd10 = value.Elements(V3 + "translation").FirstOrDefault(p => At(p, "codeSystem") == CodeSystemType.ICD10CM.OID);
                return new EncounterDiagnosis
                {
                    id = Ext(e), effectiveTime = Time(El(value.Parent, "effectiveTime")) ?? Time(El(e, "effectiveTime")),
                    valueCode = At(value, "code"), valueDisplayName = Display(value), codeSystem = system,
                    SnomedCode = system == CodeSystemType.SNOMEDCT.OID ? At(value, "code") : null,
                    ICD10Code = system == CodeSystemType.ICD10CM.OID ? At(value, "code") : At(icd10, "code"),
                    performerAssignedEntityObj = At(performerCode, "code") == null ? null : new AssignedEntity { codeCode = At(performerCode, "code"), codeDisplayName = At(performerCode, "displayName") },
                };
            }).ToList();
        }

        /// <summary>
        /// Looks only at act elements directly under the encounter's entryRelationship children. It
        /// gathers observations at any depth below those acts and keeps only value elements that
        /// have a code.
        /// </summary>
        private static IEnumerable<XElement> Diagnoses(XElement encounter)
        {
            return Els(encounter, "entryRelationship").Select(p => El(p, "act")).Where(p => p != null)
                .SelectMany(p => p.Descendants(V3 + "observation")).Select(p => El(p, "value")).Where(p => At(p, "code") != null);
        }

        /// <summary>
        /// Reads an organizer-style entry. Each component observation becomes a ResultObs, and
        /// components without an observation are skipped.
        /// </summary>
        private static Result ParseResult(XElement e)
        {
            var code = El(e, "code");
            return new Result
            {
                id = Ext(e), status = At(El(e, "statusCode"), "code"), codeCode = At(code, "code"), codeDisplayName = Display(code), effectiveTime = Time(El(e, "effectiveTime")),
                resultObs = Els(e, "component").Select(p => El(p, "observation")).Where(p => p != null).Select(o =>
                {
                    // valueValue falls back to the element's text when there is no value
                    // attribute, which covers string-typed results.
                    var value = El(o, "value");
                    // leftrange falls back to the reference range's free text when there is no
                    // numeric low bound.
                    var range = El(o, "referenceRange", "observationRange");
                    return new ResultObs
                    {
                        id = Ext(o), status = At(El(o, "statusCode"), "code"), code = At(El(o, "code"), "code"), displayName = Display(El(o, "code")),
                        effectiveTime = Time(El(o, "effectiveTime")), valuetype = At(value, Cda.Xsi + "type"), valueValue = At(value, "value") ?? value?.Value,
                        valueUnit = At(value, "unit"), interpretationCode = At(El(o, "interpretationCode"), "code"),
                        leftrange = At(El(range, "value", "low"), "value") ?? El(range, "text")?.Value, rightrange = At(El(range, "value", "high"), "value"),
                    };
                }).ToList()
            };
        }

        /// <summary>
        /// When there is no high bound, effectiveTimeHigh repeats the single value or low, so a
        /// point-in-time vital sign gets equal low and high.
        /// </summary>
        private static VitalSign ParseVitalSign(XElement e)
        {
            var time = El(e, "effectiveTime");
            return new VitalSign
            {
                status = At(El(e, "statusCode"), "code"), effectiveTimeLow = Time(time), effectiveTimeHigh = At(El(time, "high"), "value") ?? Time(time),
                Observation = Els(e, "component").Select(p => El(p, "observation")).Where(p => p != null).Select(o => new VitalSignObs
                {
                    id = Ext(o), status = At(El(o, "statusCode"), "code"), codeCode = At(El(o, "code"), "code"), codeDisplayName = Display(El(o, "code")),
                    effectiveTime = Time(El(o, "effectiveTime")), valueValue = At(El(o, "value"), "value"), valueUnit = At(El(o, "value"), "unit")
                }).ToList()
            };
        }

        /// <summary>
        /// The entry's text is stored as status. The value's display falls back to its original
        /// text and then to the element's own text.
        /// </summary>
        private static SocialHistory ParseSocialHistory(XElement e)
        {
            var time = El(e, "effectiveTime");
            var value = El(e, "value");
            return new SocialHistory
            {
                id = Ext(e), status = El(e, "text")?.Value, valueCode = At(value, "code"), valueDisplayName = Display(value) ?? value?.Value,
                effectiveTimeLow = Time(time), effectiveTimeHigh = At(El(time, "high"), "value")
            };
        }

        /// <summary>
        /// Splits effectiveTime elements by xsi:type. For example, an IVL_TS with low 20200101 plus
        /// a PIVL_TS with period 12 h gives effectiveTimeLow 20200101, period value 12 and unit h.
        /// </summary>
        private static Medication ParseMedication(XElement e)
        {
            var times = Els(e, "effectiveTime").ToList();
            // An effectiveTime with no xsi:type counts as the interval, because At returns null
            // for the missing attribute.
            var interval = times.FirstOrDefault(p => At(p, Cda.Xsi + "type") != "PIVL_TS");
            var period = El(times.FirstOrDefault(p => At(p, Cda.Xsi + "type") == "PIVL_TS"), "period");
            // The instruction is the first act under an entryRelationship that has code 409073007
            // or the named template.
            var instruction = Els(e, "entryRelationship").Select(p => El(p, "act")).FirstOrDefault(p => At(El(p, "code"), "code") == "409073007" || HasTemplate(p, "2.16.840.1.113883.10.20.22.4.20"));
            return new Medication
            {
                id = Ext(e), status = At(El(e, "statusCode"), "code"), negationInd = At(e, "negationInd"),
                effectiveTimeLow = Time(interval), effectiveTimeHigh = At(El(interval, "high"), "value"),
                effectiveTimePeriodValue = At(period, "value"), effectiveTimePeriodUnit = At(period, "unit"),
                routeCodeDisplayName = Display(El(e, "routeCode")), doseQuantityValue = At(El(e, "doseQuantity"), "value"), doseQuantityUnit = At(El(e, "doseQuantity"), "unit"),
                instructions = El(instruction, "text")?.Value, manufacturedMaterialObj = ParseMaterial(e)
            };
        }

        /// <summary>
        /// Reads only the first effectiveTime, and shares ParseMaterial with ParseMedication for
        /// the vaccine product.
        /// </summary>
        private static Immunization ParseImmunization(XElement e)
        {
            return new Immunization
            {
                id = Ext(e), status = At(El(e, "statusCode"), "code"), effectiveTimeLow = Time(El(e, "effectiveTime")),
                routeCodeDisplayName = Display(El(e, "routeCode")), doseQuantityValue = At(El(e, "doseQuantity"), "value"), doseQuantityUnit = At(El(e, "doseQuantity"), "unit"),
                manufacturedMaterialObj = ParseMaterial(e)
            };
        }

        /// <summary>
        /// Reads the consumable's code and its first translation. When there is no translation, the
        /// translation fields repeat the primary code and name.
        /// </summary>
        private static ManufacturedMaterial ParseMaterial(XElement e)
        {
            var material = El(e, "consumable", "manufacturedProduct", "manufacturedMaterial");
            var code = El(material, "code");
            var translation = El(code, "translation");
            var name = Display(code) ?? El(material, "name")?.Value;
            return new ManufacturedMaterial
            {
                manufacturedMaterialCode = At(code, "code"), manufacturedMaterialDisplayName = name, codeSystem = At(code, "codeSystem"),
                manufacturedMaterialTranslationCode = translation == null ? At(code, "code") : At(translation, "code"),
                manufacturedMaterialTranslationDisplayName = translation == null ? name : Display(translation),
            };
        }

        /// <summary>
        /// Prefers the first observation, the entry included, that has a participant, since that
        /// one carries the agent. Otherwise it takes the first observation at all.
        /// </summary>
        private static Allergy ParseAllergy(XElement e)
        {
            var obs = e.DescendantsAndSelf(V3 + "observation").FirstOrDefault(p => El(p, "participant") != null) ?? e.DescendantsAndSelf(V3 + "observation").FirstOrDefault();
            var time = El(e, "effectiveTime");
            var agent = El(obs, "participant", "participantRole", "playingEntity");
            var inner = obs?.Descendants(V3 + "observation").ToList() ?? new List<XElement>();
            // Severity is the first nested observation with code SEV or the severity template;
            // reaction is the first with the reaction template or an MFST parent.
            var severity = El(inner.FirstOrDefault(p => At(El(p, "code"), "code") == "SEV" || HasTemplate(p, "2.16.840.1.113883.10.20.22.4.8")), "value");
            var reaction = El(inner.FirstOrDefault(p => HasTemplate(p, "2.16.840.1.113883.10.20.22.4.9") || At(p.Parent, "typeCode") == "MFST"), "value");
            // Status mapping: the entry's text wins, then statusCode active becomes Active, any
            // other code becomes Inactive, and a missing code gives null.
            var status = At(El(e, "statusCode"), "code");
            return new Allergy
            {
                id = Ext(e), status = El(e, "text")?.Value ?? (status == "active" ? "Active" : status == null ? null : "Inactive"), negationInd = At(obs, "negationInd"),
                effectiveTimeLow = Time(time) ?? Time(El(obs, "effectiveTime")), effectiveTimeHigh = At(El(time, "high"), "value"),
                allergyIntoleranceTypeCode = At(El(obs, "value"), "code"), allergyIntoleranceTypeDisplayName = Display(El(obs, "value")),
                participantCode = At(El(agent, "code"), "code"), participantDisplayName = Display(El(agent, "code")) ?? El(agent, "name")?.Value, codeSystem = At(El(agent, "code"), "codeSystem"),
                reactionValueCode = At(reaction, "code"), reactionValueDisplayName = Display(reaction),
                severityCode = At(severity, "code"), severityDisplayName = Display(severity),
            };
        }

        /// <summary>
        /// The relative's details come from subject/relatedSubject, and each component observation
        /// becomes a condition.
        /// </summary>
        private static FamilyMemberHistory ParseFamilyMember(XElement e)
        {
            var related = El(e, "subject", "relatedSubject");
            var subject = El(related, "subject");
            return new FamilyMemberHistory
            {
                relationshipCode = At(El(related, "code"), "code"), relationship = Display(El(related, "code")), name = El(subject, "name")?.Value,
                sexCode = At(El(subject, "administrativeGenderCode"), "code"), sexDisplayName = At(El(subject, "administrativeGenderCode"), "displayName"),
                birthday = At(El(subject, "birthTime"), "value"),
                conditions = Els(e, "component").Select(p => El(p, "observation")).Where(p => p != null).Select(o =>
                {
                    // Reads the condition's nested observations. Age at onset comes from the named
                    // template or code 445518008, and status comes from the other named template.
                    var related2 = Els(o, "entryRelationship").Select(p => El(p, "observation")).Where(p => p != null).ToList();
                    return new FamilyMemberHistoryCondition
                    {
                        id = Ext(o), diagnosisCode = At(El(o, "value"), "code"), diagnosis = Display(El(o, "value")), effectiveTime = Time(El(o, "effectiveTime")),
                        atAge = At(El(related2.FirstOrDefault(p => HasTemplate(p, "2.16.840.1.113883.10.20.22.4.31") || At(El(p, "code"), "code") == "445518008"), "value"), "value"),
                        statusCode = At(El(related2.FirstOrDefault(p => HasTemplate(p, "2.16.840.1.113883.10.20.22.4.47")), "value"), "code"),
                    };
                }).ToList()
            };
        }

        /// <summary>
        /// The device is the first participant with typeCode PRD or DEV. The target comes from the
        /// first nested procedure's code and target site.
        /// </summary>
        private static Implant ParseImplant(XElement e)
        {
            var role = El(e.Elements(V3 + "participant").FirstOrDefault(p => At(p, "typeCode") == "PRD" || At(p, "typeCode") == "DEV"), "participantRole");
            var target = El(e, "entryRelationship", "procedure");
            var time = El(e, "effectiveTime");
            return new Implant
            {
                UID = Ext(role), deviceSnomedCode = At(El(role, "playingDevice", "code"), "code"), deviceName = Display(El(role, "playingDevice", "code")),
                effectiveTimeLow = Time(time), effectiveTimeHigh = At(El(time, "high"), "value"),
                targetName = Display(El(target, "code")), targetSnomedCode = At(El(target, "targetSiteCode"), "code"),
            };
        }

        /// <summary>
        /// Cda.NoteTypes holds pairs in which index 1 is a code and index 0 is a ClinicalNoteType
        /// name. The lookup tries the section code first, then the entry's code translation, and
        /// falls back to ExamCustomizable. Enum.Parse throws if index 0 is not a member name.
        /// </summary>
        private static ClinicalNote ParseNote(XElement section, XElement e)
        {
            var loinc = At(El(section, "code"), "code");
            var type = Cda.NoteTypes.FirstOrDefault(p => p[1] == loinc) ?? Cda.NoteTypes.FirstOrDefault(p => p[1] == At(El(e, "code", "translation"), "code"));
            var assigned = El(e, "author", "assignedAuthor");
            var name = El(assigned, "assignedPerson", "name");
            var time = Time(El(e, "author", "time"));
            return new ClinicalNote
            {
                id = Ext(e), noteName = El(section, "title")?.Value, noteContent = El(e, "text")?.Value, noteDate = Time(El(e, "effectiveTime")),
                clinicalnotetypeobj = type == null ? ClinicalNoteType.ExamCustomizable : (ClinicalNoteType)Enum.Parse(typeof(ClinicalNoteType), type[0]),
                author = assigned == null ? null : new Author { providerid = Ext(assigned), givenName = Given(name), familyName = Family(name), visitDate = time, visitDateWithTimeZone = time },
            };
        }

        // The parsed entries of a section, null when the document has no such section.
        private static List<T> Entries<T>(XElement section, Func<XElement, T> parse)
        {
            // Each entry's first child element is parsed, whatever its name, and entries without
            // child elements are skipped. A null section gives null, not an empty list.
            return section?.Elements(V3 + "entry").Select(p => p.Elements().FirstOrDefault()).Where(p => p != null).Select(parse).ToList();
        }

        private static string SectionText(XElement section)
        {
            // A missing section gives null, while a section without text gives an empty string.
            return section == null ? null : string.Join(Environment.NewLine, Paragraphs(section));
        }

        private static List<string> Paragraphs(XElement section)
        {
            var text = El(section, "text");
            if (text == null)
            {
                return new List<string>();
            }
            // Paragraphs at any depth are taken. When there are none, the whole text's
            // concatenated content becomes the single item.
            var paragraphs = text.Descendants(V3 + "paragraph").Select(p => p.Value).ToList();
            return paragraphs.Count > 0 ? paragraphs : new List<string> { text.Value };
        }

        /// <summary>
        /// For example, "HC-0042" keeps its trailing digits "0042" and gives 42. A null id, an id
        /// without trailing digits, or a value too large for int makes TryParse fail and leaves 0.
        /// </summary>
        private static int TrailingNumber(string id)
        {
            int result;
            int.TryParse(new string((id ?? "").Reverse().TakeWhile(char.IsDigit).Reverse().ToArray()), out result);
            return result;
        }

        private static bool HasTemplate(XElement e, string root)
        {
            // Matches only direct templateId children of the element, never nested ones.
            return Els(e, "templateId").Any(p => At(p, "root") == root);
        }

        /// <summary>
        /// Follows a path of child names in the V3 namespace, taking the first match at each step.
        /// A missing step, or a null start, gives null.
        /// </summary>
        private static XElement El(XElement e, params string[] path)
        {
            foreach (var name in path)
            {
                e = e?.Element(V3 + name);
            }
            return e;
        }

        private static IEnumerable<XElement> Els(XElement e, string name)
        {
            // Gives an empty sequence for a null element, so callers can chain calls without null
            // checks.
            return e?.Elements(V3 + name) ?? new XElement[0];
        }

        private static string At(XElement e, XName name)
        {
            // An empty attribute counts as missing, so the ?? fallbacks in the callers move on to
            // their next source.
            var value = e?.Attribute(name)?.Value;
            return string.IsNullOrEmpty(value) ? null : value;
        }

        private static string Ext(XElement e)
        {
            // Reads the extension of the element's first id; the root attribute is not used.
            return At(El(e, "id"), "extension");
        }

        // A time element's value, or its low bound.
        private static string Time(XElement e)
        {
            // For example, effectiveTime with low 20200101 and high 20201231 gives 20200101;
            // callers read the high bound separately.
            return At(e, "value") ?? At(El(e, "low"), "value");
        }

        private static string Display(XElement code)
        {
            // Falls back to the text of originalText when displayName is missing or empty.
            return At(code, "displayName") ?? El(code, "originalText")?.Value;
        }

        private static string Given(XElement name)
        {
            // Only the first given element is read here; ParsePatientRole reads middle names
            // itself.
            return El(name, "given")?.Value;
        }

        private static string Family(XElement name)
        {
            // Only the first family element is read; a null name gives null.
            return El(name, "family")?.Value;
        }
    }
}
