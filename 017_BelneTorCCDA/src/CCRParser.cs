/*
 * Reads an ASTM Continuity of Care Record XML string into a CCDA object. ParseCCR first checks the
 * root element. It then picks the patient actor and maps each Body section through CcrList, which
 * applies one per-item lambda to every child of that section. Every lookup goes through Text,
 * which walks a chain of child names in the CCR namespace and gives null as soon as a step is
 * missing, so absent elements become null fields rather than exceptions. Dates pass through Digits
 * to become compact HL7 date strings, and CcrSystem turns a CodingSystem name into a code system
 * OID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BelneTor.CCDA
{
    public static partial class CCDAParser
    {
        /// <summary>
        /// Every element name in this parser is qualified with this namespace, so an element in
        /// another namespace, or in none, is not found and reads as null.
        /// </summary>
        private static readonly XNamespace R = Cda.Ccr;

        // ASTM CCR (urn:astm-org:CCR): the patient actor and the Body sections that map onto the model.
        public static CCDA ParseCCR(string xml)
        {
            // XDocument.Parse throws on malformed XML before the root check below runs.
            var doc = XDocument.Parse(xml).Root;
            // The name comparison includes the namespace, so a ContinuityOfCareRecord root outside
            // urn:astm-org:CCR is rejected as well.
            if (doc == null || doc.Name != R + "ContinuityOfCareRecord")
            {
                throw new FormatException("Not an ASTM CCR document.");
            }
            // Body may be absent, and CcrList then gives null for every section.
            var body = doc.Element(R + "Body");
            // Patient/ActorID names the actor that describes the patient; it is matched against
            // each actor's ActorObjectID below.
            var patientId = Text(doc, "Patient", "ActorID");
            var actors = doc.Element(R + "Actors")?.Elements(R + "Actor").ToList() ?? new List<XElement>();
            // If no ActorObjectID matches, the first actor with a Person child is used. When
            // patientId is null, the first lambda also matches any actor without an ActorObjectID,
            // because both sides are null.
            var patient = actors.FirstOrDefault(p => Text(p, "ActorObjectID") == patientId) ?? actors.FirstOrDefault(p => p.Element(R + "Person") != null);
            // A section missing from Body leaves its list null, while a present but empty section
            // gives an empty list. The document date is the first DateTime/ExactDateTime under the
            // root.
            var ccda = new CCDA
            {
                DocumentID = Text(doc, "CCRDocumentObjectID"),
                CCDAEffectiveTimeValue = CcrTime(doc),
                patientRoleObj = patient == null ? null : CcrPatient(patient),
                problemListObj = CcrList(body, "Problems", "Problem", e => new Problem
                {
                    id = Text(e, "CCRDataObjectID"), status = Text(e, "Status", "Text"), topLevelEffectiveTimeLow = CcrTime(e),
                    problemNameDisplayName = Text(e, "Description", "Text"), problemNameCode = Text(e, "Description", "Code", "Value"), codeSystem = CcrSystem(e.Element(R + "Description"))
                }),
                procedureListObj = CcrList(body, "Procedures", "Procedure", e => new Procedure
                {
                    id = Text(e, "CCRDataObjectID"), status = Text(e, "Status", "Text"), effectiveTimeHigh = CcrTime(e),
                    codeDisplayName = Text(e, "Description", "Text"), codeCode = Text(e, "Description", "Code", "Value"), codeSystem = CcrSystem(e.Element(R + "Description")),
                    codeSystemName = Text(e, "Description", "Code", "CodingSystem")
                }),
                encounterListObj = CcrList(body, "Encounters", "Encounter", e => new Encounter
                {
                    id = Text(e, "CCRDataObjectID"), effectiveTimeLow = CcrTime(e), cptText = Text(e, "Description", "Text"), cptCodes = Text(e, "Description", "Code", "Value"),
                    diagnosisName = Text(e, "Description", "Text"), diagnosisCode = Text(e, "Description", "Code", "Value"), codeSystem = CcrSystem(e.Element(R + "Description"))
                }),
                socialHistoryListObj = CcrList(body, "SocialHistory", "SocialHistoryElement", e => new SocialHistory
                {
                    id = Text(e, "CCRDataObjectID"), status = Text(e, "Status", "Text"), effectiveTimeLow = CcrTime(e),
                    valueDisplayName = Text(e, "Description", "Text"), valueCode = Text(e, "Description", "Code", "Value")
                }),
                medicationListObj = CcrList(body, "Medications", "Medication", e => new Medication
                {
                    id = Text(e, "CCRDataObjectID"), status = Text(e, "Status", "Text"), effectiveTimeLow = CcrTime(e),
                    doseQuantityValue = Text(e, "Product", "Strength", "Value"), doseQuantityUnit = Text(e, "Product", "Strength", "Units", "Unit"),
                    routeCodeDisplayName = Text(e, "Directions", "Direction", "Route", "Text"), instructions = Text(e, "Directions", "Direction", "Frequency", "Value"),
                    manufacturedMaterialObj = CcrProduct(e)
                }),
                immunizationListObj = CcrList(body, "Immunizations", "Immunization", e => new Immunization
                {
                    id = Text(e, "CCRDataObjectID"), status = Text(e, "Status", "Text"), effectiveTimeLow = CcrTime(e),
                    routeCodeDisplayName = Text(e, "Directions", "Direction", "Route", "Text"), manufacturedMaterialObj = CcrProduct(e)
                }),
                allergyListObj = CcrList(body, "Alerts", "Alert", e =>
                {
                    // Only the first Agent/Products/Product is read. When any step is missing,
                    // product is null, and Text and CcrSystem then return null for every
                    // participant field.
                    var product = e.Element(R + "Agent")?.Element(R + "Products")?.Element(R + "Product");
                    return new Allergy
                    {
                        id = Text(e, "CCRDataObjectID"), status = Text(e, "Status", "Text"), effectiveTimeLow = CcrTime(e),
                        allergyIntoleranceTypeDisplayName = Text(e, "Description", "Text"),
                        participantDisplayName = Text(product, "ProductName", "Text"), participantCode = Text(product, "ProductName", "Code", "Value"),
                        codeSystem = CcrSystem(product?.Element(R + "ProductName")),
                        reactionValueDisplayName = Text(e, "Reaction", "Description", "Text"), severityDisplayName = Text(e, "Reaction", "Severity", "Text")
                    };
                }),
                vitalSignListObj = CcrList(body, "VitalSigns", "Result", e => new VitalSign
                {
                    status = Text(e, "Status", "Text"), effectiveTimeLow = CcrTime(e), effectiveTimeHigh = CcrTime(e),
                    Observation = e.Elements(R + "Test").Select(t => new VitalSignObs
                    {
                        id = Text(t, "CCRDataObjectID"), codeCode = Text(t, "Description", "Code", "Value"), codeDisplayName = Text(t, "Description", "Text"),
                        effectiveTime = CcrTime(t) ?? CcrTime(e), valueValue = Text(t, "TestResult", "Value"), valueUnit = Text(t, "TestResult", "Units", "Unit")
                    }).ToList()
                }),
                resultListObj = CcrList(body, "Results", "Result", e => new Result
                {
                    id = Text(e, "CCRDataObjectID"), status = Text(e, "Status", "Text"), effectiveTime = CcrTime(e),
                    codeDisplayName = Text(e, "Description", "Text"), codeCode = Text(e, "Description", "Code", "Value"),
                    resultObs = e.Elements(R + "Test").Select(t => new ResultObs
                    {
                        id = Text(t, "CCRDataObjectID"), code = Text(t, "Description", "Code", "Value"), displayName = Text(t, "Description", "Text"),
                        effectiveTime = CcrTime(t) ?? CcrTime(e), valueValue = Text(t, "TestResult", "Value"), valueUnit = Text(t, "TestResult", "Units", "Unit"),
                        valuetype = string.IsNullOrEmpty(Text(t, "TestResult", "Units", "Unit")) ? "ST" : "PQ", interpretationCode = Text(t, "Flag", "Text"),
                        leftrange = Text(t, "NormalResult", "Normal", "Description", "Text")
                    }).ToList()
                }),
            };
            return ccda;
        }

        /// <summary>
        /// Builds patient demographics from one Actor element. The name parts come from
        /// Person/Name/CurrentName when it exists and otherwise from Name itself, so either layout
        /// yields Given, Middle, Family and Suffix.
        /// </summary>
        private static PatientRole CcrPatient(XElement actor)
        {
            var name = actor.Element(R + "Person")?.Element(R + "Name");
            var current = name?.Element(R + "CurrentName") ?? name;
            var gender = Text(actor, "Person", "Gender", "Text");
            var address = actor.Element(R + "Address");
            // mrn prefers the first IDs/ID text and falls back to ActorObjectID. The gender code
            // is chosen by first letter, ignoring case: "Male" gives M, "female" gives F,
            // "Unknown" gives UN, and a missing gender gives null.
            var role = new PatientRole
            {
                mrn = Text(actor, "IDs", "ID") ?? Text(actor, "ActorObjectID"),
                patientFirstName = Text(current, "Given"), patientMiddleName = Text(current, "Middle"), patientFamilyName = Text(current, "Family"), patientSuffix = Text(current, "Suffix"),
                birthTime = Digits(Text(actor, "Person", "DateOfBirth", "ExactDateTime")),
                administrativeGenderDisplayName = gender,
                administrativeGenderCode = string.IsNullOrEmpty(gender) ? null : gender.StartsWith("M", StringComparison.OrdinalIgnoreCase) ? "M" : gender.StartsWith("F", StringComparison.OrdinalIgnoreCase) ? "F" : "UN",
            };
            // This replaces the empty Address that PatientRole creates by default. A missing
            // Address element still yields an Address object whose location fields are null, while
            // phone and email are read from the actor itself.
            role.patientAddress = new Address
            {
                streetAddressLine = Text(address, "Line1"), city = Text(address, "City"), state = Text(address, "State"), postalCode = Text(address, "PostalCode"),
                country = Text(address, "Country"), phone = Text(actor, "Telephone", "Value"), email = Text(actor, "EMail", "Value"),
            };
            return role;
        }

        /// <summary>
        /// Always returns a ManufacturedMaterial, with every field null when the item has no
        /// Product/ProductName. The same name text and code fill both the main fields and the
        /// translation fields.
        /// </summary>
        private static ManufacturedMaterial CcrProduct(XElement e)
        {
            var name = e.Element(R + "Product")?.Element(R + "ProductName");
            return new ManufacturedMaterial
            {
                manufacturedMaterialDisplayName = Text(name, "Text"), manufacturedMaterialTranslationDisplayName = Text(name, "Text"),
                manufacturedMaterialCode = Text(name, "Code", "Value"), manufacturedMaterialTranslationCode = Text(name, "Code", "Value"), codeSystem = CcrSystem(name)
            };
        }

        /// <summary>
        /// Gives null when body or the section is missing, and otherwise one parsed object per
        /// direct child named item, in document order. ToList runs parse on every item at once.
        /// </summary>
        private static List<T> CcrList<T>(XElement body, string section, string item, Func<XElement, T> parse)
        {
            return body?.Element(R + section)?.Elements(R + item).Select(parse).ToList();
        }

        /// <summary>
        /// Each path step takes the first matching child, so with repeated elements only the first
        /// is read. Empty text gives null, while text made only of whitespace passes that check and
        /// comes back as an empty string after Trim.
        /// </summary>
        private static string Text(XElement e, params string[] path)
        {
            foreach (var name in path)
            {
                e = e?.Element(R + name);
            }
            return string.IsNullOrEmpty(e?.Value) ? null : e.Value.Trim();
        }

        // The first DateTime/ExactDateTime as an HL7 date, e.g. "2010-05-12T10:00:00Z" gives "20100512".
        private static string CcrTime(XElement e)
        {
            // Only the first DateTime child is checked, so an item whose first DateTime lacks
            // ExactDateTime gives null even if a later DateTime has one.
            return Digits(Text(e, "DateTime", "ExactDateTime"));
        }

        /// <summary>
        /// Keeps the digits of the date part only, because everything from the first 'T' on is
        /// dropped and no time or zone can leak in. "2010-05-12" with no T gives "20100512", and a
        /// string with no digits before any T gives null.
        /// </summary>
        private static string Digits(string isoDate)
        {
            if (isoDate == null)
            {
                return null;
            }
            var digits = new string(isoDate.TakeWhile(c => c != 'T').Where(char.IsDigit).ToArray());
            return digits.Length == 0 ? null : digits;
        }

        // The code system OID of a CCR Description/ProductName Code, matched by its CodingSystem name.
        private static string CcrSystem(XElement e)
        {
            // Spaces and hyphens are removed and the name is upper-cased before prefix matching,
            // so "SNOMED CT", "ICD-10-CM" and "CPT-4" become SNOMEDCT, ICD10CM and CPT4.
            var name = Text(e, "Code", "CodingSystem")?.Replace(" ", "").Replace("-", "").ToUpperInvariant();
            if (name == null)
            {
                return null;
            }
            // Prefix matching also accepts variants such as "RxNorm" or "SNOMED CT US"
            // (SNOMEDCTUS). A name that matches none of the seven prefixes gives null.
            if (name.StartsWith("SNOMED")) return CodeSystemType.SNOMEDCT.OID;
            if (name.StartsWith("ICD10")) return CodeSystemType.ICD10CM.OID;
            if (name.StartsWith("ICD9")) return CodeSystemType.ICD9CM.OID;
            if (name.StartsWith("RXNORM")) return CodeSystemType.RxNorm.OID;
            if (name.StartsWith("LOINC")) return CodeSystemType.LOINC.OID;
            if (name.StartsWith("CPT")) return CodeSystemType.CPT.OID;
            if (name.StartsWith("CVX")) return CodeSystemType.CVX.OID;
            return null;
        }
    }
}
