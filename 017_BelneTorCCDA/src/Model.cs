/*
 * Defines the plain data classes that hold a parsed clinical document: patient and address
 * details, people, and one class per kind of entry, such as problems, medications, results and
 * notes. Dates stay as HL7 TS strings. Each entry that implements ICCDFilterDate turns them into a
 * DateTime through Hl7Time.Default, taking the first of its listed fields that parses. Hl7Time
 * keeps only the leading digits, so zones are dropped, and a missing or unparseable date becomes
 * DateTime.MinValue. Collections and nested objects that default to new instances can be filled
 * without null checks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BelneTor.CCDA.Model;

namespace BelneTor.CCDA
{
    /// <summary>
    /// Postal and contact details used by patients, procedures and encounters. Phone values may
    /// carry a "tel:" prefix, which the getters strip.
    /// </summary>
    public class Address
    {
        public string id { get; set; }
        public string name { get; set; }
        public string streetAddressLine { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string postalCode { get; set; }
        public string country { get; set; }
        public string phone { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }

        public void SetCity(string cityName)
        {
            // Trims surrounding whitespace; a null name leaves city null.
            city = cityName?.Trim();
        }

        // The five-digit part of a ZIP+4 postal code such as "12345-6789".
        public string GetZipCode()
        {
            // Split returns the whole string when there is no hyphen, so "12345" gives "12345",
            // and a null postalCode stays null.
            return postalCode?.Split('-')[0].Trim();
        }

        public string GetZipCodeExt()
        {
            // Only the part after the first hyphen is returned: "12345-6789" gives "6789", while
            // "12345" or null gives null.
            var parts = postalCode?.Split('-');
            return parts != null && parts.Length > 1 ? parts[1].Trim() : null;
        }

        public string GetHomePhone()
        {
            return StripTelecom(phone);
        }

        public string GetMobilePhone()
        {
            return StripTelecom(mobile);
        }

        /// <summary>
        /// Removes a leading "tel:" matched without regard to case, so "TEL:+15551234" gives
        /// "+15551234". Null and empty strings come back unchanged, and values without the prefix
        /// pass through.
        /// </summary>
        private static string StripTelecom(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            return value.StartsWith("tel:", StringComparison.OrdinalIgnoreCase) ? value.Substring(4) : value;
        }
    }

    /// <summary>
    /// Patient demographics. Codes and display names are kept as separate string pairs, such as
    /// administrativeGenderCode "F" beside display name "Female".
    /// </summary>
    public class PatientRole
    {
        public string mrn { get; set; }
        public string patientFirstName { get; set; }
        public string patientMiddleName { get; set; }
        public string patientFamilyName { get; set; }
        public string patientSuffix { get; set; }
        public string patientPreviousName { get; set; }
        public string administrativeGenderCode { get; set; }
        public string administrativeGenderDisplayName { get; set; }
        public string birthTime { get; set; }
        public string maritalStatusCode { get; set; }
        public string maritalStatusDisplayName { get; set; }
        public string race { get; set; }
        public string raceCode { get; set; }
        public string granularRace { get; set; }
        public string granularRacecode { get; set; }
        public string additionalrace { get; set; }
        public string additionalraceCode { get; set; }
        public string additionalgranularRace { get; set; }
        public string additionalgranularRacecode { get; set; }
        public string ethnicGroupCode { get; set; }
        public string ethnicGroupCodeDisplayName { get; set; }
        public string granularethnicGroupCode { get; set; }
        public string granularethnicGroupCodeDisplayName { get; set; }
        public string languageCommunication { get; set; }
        /// <summary>
        /// Both addresses start as empty Address objects, so their fields can be set directly. The
        /// CCR reader replaces patientAddress with a new one.
        /// </summary>
        public Address patientAddress { get; set; } = new Address();
        public Address patientPreviousAddress { get; set; } = new Address();
    }

    /// <summary>
    /// A provider with a flat address, used as a care team member of an Encounter.
    /// </summary>
    public class AssignedPerson
    {
        public string providerid { get; set; }
        public string prefix { get; set; }
        public string givenName { get; set; }
        public string familyName { get; set; }
        public string suffix { get; set; }
        public string streetAddressLine { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string postalCode { get; set; }
        public string country { get; set; }
        public string phone { get; set; }
    }

    public class Author
    {
        public string providerid { get; set; }
        public string givenName { get; set; }
        public string familyName { get; set; }
        public string visitDate { get; set; }
        public string visitDateWithTimeZone { get; set; }
    }

    public class DataEnterer
    {
        public string providerid { get; set; }
        public string givenName { get; set; }
        public string familyName { get; set; }
    }

    public class InformationRecepient
    {
        public string givenName { get; set; }
        public string familyName { get; set; }
    }

    /// <summary>
    /// Code and display name of a performer, attached to an EncounterDiagnosis.
    /// </summary>
    public class AssignedEntity
    {
        public string codeCode { get; set; }
        public string codeDisplayName { get; set; }
    }

    public class Problem : ICCDFilterDate
    {
        public string id { get; set; }
        public string status { get; set; }
        public string topLevelEffectiveTimeLow { get; set; }
        public string topLevelEffectiveTimeHigh { get; set; }
        public string problemNameCode { get; set; }
        public string problemNameDisplayName { get; set; }
        public string codeSystem { get; set; }
        /// <summary>
        /// Prefers the onset date, topLevelEffectiveTimeLow, and uses the end date only when the
        /// onset is missing or unparseable.
        /// </summary>
        public DateTime DefaultDate => Hl7Time.Default(topLevelEffectiveTimeLow, topLevelEffectiveTimeHigh);
    }

    public class Procedure : ICCDFilterDate
    {
        public string id { get; set; }
        public string status { get; set; }
        public string codeCode { get; set; }
        public string codeDisplayName { get; set; }
        public string codeSystem { get; set; }
        public string codeSystemName { get; set; }
        public string effectiveTimeLow { get; set; }
        public string effectiveTimeHigh { get; set; }
        public string targetSiteCodeCode { get; set; }
        public string targetSiteCodeDisplayName { get; set; }
        public string performer { get; set; }
        public Address performerAddress { get; set; }
        public string deviceId { get; set; }
        public string deviceCode { get; set; }
        public string deviceName { get; set; }
        /// <summary>
        /// The order is reversed here: the end time comes first, so a procedure is dated by when it
        /// finished. The CCR reader fills only effectiveTimeHigh.
        /// </summary>
        public DateTime DefaultDate => Hl7Time.Default(effectiveTimeHigh, effectiveTimeLow);
    }

    public class Encounter : ICCDFilterDate
    {
        public string id { get; set; }
        public string visitID { get; set; }
        public string isFromProblem { get; set; }
        public string cptCodes { get; set; }
        public string cptText { get; set; }
        public string codeSystem { get; set; }
        public string codeSystemName { get; set; }
        public string diagnosisCode { get; set; }
        public string diagnosisName { get; set; }
        public string effectiveTimeLow { get; set; }
        public string effectiveTimeHigh { get; set; }
        public string encounterlocation { get; set; }
        public Address encounteraddress { get; set; }
        /// <summary>
        /// Starts empty so providers can be appended without a null check.
        /// </summary>
        public List<AssignedPerson> careTeamObj { get; set; } = new List<AssignedPerson>();
        /// <summary>
        /// Dated by start time, falling back to end time.
        /// </summary>
        public DateTime DefaultDate => Hl7Time.Default(effectiveTimeLow, effectiveTimeHigh);
    }

    /// <summary>
    /// Keeps SNOMED and ICD-10 codes in their own fields beside the generic valueCode and
    /// codeSystem.
    /// </summary>
    public class EncounterDiagnosis : ICCDFilterDate
    {
        public string id { get; set; }
        public string effectiveTime { get; set; }
        public string valueCode { get; set; }
        public string valueDisplayName { get; set; }
        public string codeSystem { get; set; }
        public string SnomedCode { get; set; }
        public string ICD10Code { get; set; }
        public AssignedEntity performerAssignedEntityObj { get; set; }
        /// <summary>
        /// Only one time field, so an unparseable value gives DateTime.MinValue with no fallback.
        /// </summary>
        public DateTime DefaultDate => Hl7Time.Default(effectiveTime);
    }

    public class Result : ICCDFilterDate
    {
        public string id { get; set; }
        public string status { get; set; }
        public string codeCode { get; set; }
        public string codeDisplayName { get; set; }
        public string effectiveTime { get; set; }
        /// <summary>
        /// A Result is a panel that holds its individual observations; the list starts empty.
        /// </summary>
        public List<ResultObs> resultObs { get; set; } = new List<ResultObs>();
        /// <summary>
        /// Dated by the panel's own time only; observation times are not consulted.
        /// </summary>
        public DateTime DefaultDate => Hl7Time.Default(effectiveTime);
    }

    public class ResultObs
    {
        public string id { get; set; }
        public string status { get; set; }
        public string code { get; set; }
        public string displayName { get; set; }
        public string effectiveTime { get; set; }
        /// <summary>
        /// The CCR reader sets "PQ" when a unit is present and "ST" otherwise.
        /// </summary>
        public string valuetype { get; set; }
        public string valueValue { get; set; }
        public string valueUnit { get; set; }
        public string interpretationCode { get; set; }
        /// <summary>
        /// The CCR reader stores the whole normal-range text here and leaves rightrange null.
        /// </summary>
        public string leftrange { get; set; }
        public string rightrange { get; set; }
    }

    public class VitalSign : ICCDFilterDate
    {
        public string status { get; set; }
        public string effectiveTimeLow { get; set; }
        public string effectiveTimeHigh { get; set; }
        /// <summary>
        /// Observations of one vital-signs group, each of which may carry its own effectiveTime.
        /// </summary>
        public List<VitalSignObs> Observation { get; set; } = new List<VitalSignObs>();
        /// <summary>
        /// As with Procedure, the end time is tried before the start time.
        /// </summary>
        public DateTime DefaultDate => Hl7Time.Default(effectiveTimeHigh, effectiveTimeLow);
    }

    public class VitalSignObs
    {
        public string id { get; set; }
        public string status { get; set; }
        public string codeCode { get; set; }
        public string codeDisplayName { get; set; }
        public string effectiveTime { get; set; }
        public string valueValue { get; set; }
        public string valueUnit { get; set; }
    }

    public class SocialHistory : ICCDFilterDate
    {
        public string id { get; set; }
        public string status { get; set; }
        public string valueCode { get; set; }
        public string valueDisplayName { get; set; }
        public string effectiveTimeLow { get; set; }
        public string effectiveTimeHigh { get; set; }
        /// <summary>
        /// Dated by start time, falling back to end time.
        /// </summary>
        public DateTime DefaultDate => Hl7Time.Default(effectiveTimeLow, effectiveTimeHigh);
    }

    /// <summary>
    /// Coded product of a medication or immunization, with an optional translation code and name.
    /// </summary>
    public class ManufacturedMaterial
    {
        public string manufacturedMaterialCode { get; set; }
        public string manufacturedMaterialDisplayName { get; set; }
        public string manufacturedMaterialTranslationCode { get; set; }
        public string manufacturedMaterialTranslationDisplayName { get; set; }
        public string codeSystem { get; set; }
    }

    public class Medication : ICCDFilterDate
    {
        public string id { get; set; }
        public string status { get; set; }
        public string negationInd { get; set; }
        public string effectiveTimeLow { get; set; }
        public string effectiveTimeHigh { get; set; }
        public string effectiveTimePeriodValue { get; set; }
        public string effectiveTimePeriodUnit { get; set; }
        public string routeCodeDisplayName { get; set; }
        public string doseQuantityValue { get; set; }
        public string doseQuantityUnit { get; set; }
        public string instructions { get; set; }
        /// <summary>
        /// Defaults to an empty instance, so its fields can be read without a null check on
        /// manufacturedMaterialObj.
        /// </summary>
        public ManufacturedMaterial manufacturedMaterialObj { get; set; } = new ManufacturedMaterial();
        public DateTime DefaultDate => Hl7Time.Default(effectiveTimeLow, effectiveTimeHigh);
    }

    public class Immunization : ICCDFilterDate
    {
        public string id { get; set; }
        public string status { get; set; }
        public string effectiveTimeLow { get; set; }
        public string routeCodeDisplayName { get; set; }
        public string doseQuantityValue { get; set; }
        public string doseQuantityUnit { get; set; }
        public ManufacturedMaterial manufacturedMaterialObj { get; set; } = new ManufacturedMaterial();
        /// <summary>
        /// Only the administration start time is kept, so it is the sole date source.
        /// </summary>
        public DateTime DefaultDate => Hl7Time.Default(effectiveTimeLow);
    }

    public class Allergy : ICCDFilterDate
    {
        public string id { get; set; }
        public string status { get; set; }
        public string negationInd { get; set; }
        public string effectiveTimeLow { get; set; }
        public string effectiveTimeHigh { get; set; }
        public string allergyIntoleranceTypeCode { get; set; }
        public string allergyIntoleranceTypeDisplayName { get; set; }
        public string participantCode { get; set; }
        public string participantDisplayName { get; set; }
        public string codeSystem { get; set; }
        public string reactionValueCode { get; set; }
        public string reactionValueDisplayName { get; set; }
        public string severityCode { get; set; }
        public string severityDisplayName { get; set; }
        /// <summary>
        /// Dated by onset, falling back to the end time.
        /// </summary>
        public DateTime DefaultDate => Hl7Time.Default(effectiveTimeLow, effectiveTimeHigh);
    }

    public class CarePlan : ICCDFilterDate
    {
        public string id { get; set; }
        public string status { get; set; }
        public string plantype { get; set; }
        public string text { get; set; }
        public string date { get; set; }
        public DateTime DefaultDate => Hl7Time.Default(date);
    }

    public class Instructions : ICCDFilterDate
    {
        public string id { get; set; }
        public string status { get; set; }
        public string codeCode { get; set; }
        public string codeDisplayName { get; set; }
        public string text { get; set; }
        public string date { get; set; }
        public DateTime DefaultDate => Hl7Time.Default(date);
    }

    public class Referral : ICCDFilterDate
    {
        public string id { get; set; }
        public string Status { get; set; }
        public string Reason { get; set; }
        public string Details { get; set; }
        public string effectiveTime { get; set; }
        public DateTime DefaultDate => Hl7Time.Default(effectiveTime);
    }

    public class Goal : ICCDFilterDate
    {
        public string id { get; set; }
        public string text { get; set; }
        public string value { get; set; }
        public string date { get; set; }
        public DateTime DefaultDate => Hl7Time.Default(date);
    }

    public class HealthConcern : ICCDFilterDate
    {
        public string id { get; set; }
        public int idInt { get; set; }
        public string status { get; set; }
        public string value { get; set; }
        public string date { get; set; }
        public DateTime DefaultDate => Hl7Time.Default(date);
    }

    /// <summary>
    /// Has no DefaultDate, so unlike ICCDFilterDate entries it cannot be narrowed by date.
    /// </summary>
    public class HealthStatus
    {
        public string id { get; set; }
        public string code { get; set; }
        public string value { get; set; }
        public string date { get; set; }
    }

    public class Assesment
    {
        public string text { get; set; }
    }

    public class FunctionalStatus : ICCDFilterDate
    {
        public string id { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public string code { get; set; }
        public string Text { get; set; }
        public string effectiveTime { get; set; }
        public DateTime DefaultDate => Hl7Time.Default(effectiveTime);
    }

    public class FamilyMemberHistory
    {
        public string name { get; set; }
        public string relationship { get; set; }
        public string relationshipCode { get; set; }
        public string sexCode { get; set; }
        public string sexDisplayName { get; set; }
        public string birthday { get; set; }
        /// <summary>
        /// Starts empty so conditions can be appended directly.
        /// </summary>
        public List<FamilyMemberHistoryCondition> conditions { get; set; } = new List<FamilyMemberHistoryCondition>();
    }

    public class FamilyMemberHistoryCondition
    {
        public string id { get; set; }
        public string diagnosis { get; set; }
        public string diagnosisCode { get; set; }
        public string effectiveTime { get; set; }
        public string atAge { get; set; }
        public string statusCode { get; set; }
    }

    public class Implant : ICCDFilterDate
    {
        public string UID { get; set; }
        public string deviceName { get; set; }
        public string deviceSnomedCode { get; set; }
        public string effectiveTimeLow { get; set; }
        public string effectiveTimeHigh { get; set; }
        public string targetName { get; set; }
        public string targetSnomedCode { get; set; }
        /// <summary>
        /// Dated by implant start, falling back to the end time.
        /// </summary>
        public DateTime DefaultDate => Hl7Time.Default(effectiveTimeLow, effectiveTimeHigh);
    }

    public class ClinicalNote : ICCDFilterDate
    {
        public string id { get; set; }
        public ClinicalNoteType clinicalnotetypeobj { get; set; }
        public string noteName { get; set; }
        public string noteDate { get; set; }
        public string noteContent { get; set; }
        public Author author { get; set; }
        /// <summary>
        /// noteDate drives DefaultDate, and clinicalnotetypeobj can be passed to Cda.NoteType for
        /// its LOINC code and display name.
        /// </summary>
        public DateTime DefaultDate => Hl7Time.Default(noteDate);
    }

    // HL7 TS values: "yyyyMMdd", optionally followed by hours, minutes, seconds and a zone offset.
    internal static class Hl7Time
    {
        /// <summary>
        /// Reads only the leading run of digits, so a zone such as "-0500" or a fraction after "."
        /// is ignored. For example, "20100512103000-0500" gives 12 May 2010 10:30:00 with
        /// DateTimeKind.Unspecified.
        /// </summary>
        public static DateTime? Parse(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }
            // Trimming first keeps leading whitespace from ending the digit run at once.
            var digits = new string(value.Trim().TakeWhile(char.IsDigit).ToArray());
            // TryParseExact needs an exact length match, so only 4, 6, 8, 10, 12 or 14 digits
            // parse. "201005" gives 1 May 2010, while 9 digits gives null.
            string[] formats = { "yyyyMMddHHmmss", "yyyyMMddHHmm", "yyyyMMddHH", "yyyyMMdd", "yyyyMM", "yyyy" };
            DateTime result;
            // Digits beyond 14 are cut off, so seconds are the finest unit kept.
            if (DateTime.TryParseExact(digits.Length > 14 ? digits.Substring(0, 14) : digits, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
            {
                return result;
            }
            return null;
        }

        // The first of the values that parses, or DateTime.MinValue.
        public static DateTime Default(params string[] values)
        {
            // Values are parsed in argument order and the scan stops at the first success, so
            // callers set priority by argument order. For example, Default(null, "20100512") gives
            // 12 May 2010.
            return values.Select(Parse).FirstOrDefault(p => p.HasValue) ?? DateTime.MinValue;
        }
    }
}
