// Fixed fields the HL7 interface maps and matches entities on (patient, provider, schedule); IDs are stored in the database.
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.HL7;

namespace MelriRel.DataAccess.FieldIDs
{
    public partial class FieldID
    {
        // How an incoming HL7 value is read when it is matched against this field.
        public HL7DataType EntityMatchingDataType { get; set; }

        /// <summary>
        /// Keeps a field only when its Usage has both the HL7 and the Lytec bit. For HL7 | Lytec
        /// the mask gives HL7 | Lytec, so the field is kept. For HL7 alone the mask gives just HL7,
        /// which does not equal both bits, so fields such as ContactAlias or
        /// ScheduleFieldID.StartTime are left out.
        /// </summary>
        public static IList<FieldID> GetLytecHL7FieldIDs()
        {
            // AllFieldIDs is scanned on each call and ToList returns a new list, so a caller may
            // change the result without changing AllFieldIDs.
            return AllFieldIDs.Where(x => (x.Usage & (FieldUsage.HL7 | FieldUsage.Lytec)) == (FieldUsage.HL7 | FieldUsage.Lytec)).ToList();
        }
    }

    public partial class PatientFieldID
    {
        /// <summary>
        /// Patient demographic fields take IDs 1003 to 1021 in declaration order. A new field needs
        /// an unused number, and an existing field must keep its number, because the number is what
        /// the database holds.
        /// </summary>
        public static readonly PatientFieldID FirstName = new PatientFieldID(1003, FieldGroupID.Demographic, "First Name", true, FieldUsage.All);
        public static readonly PatientFieldID LastName = new PatientFieldID(1004, FieldGroupID.Demographic, "Last Name", true, FieldUsage.All);
        public static readonly PatientFieldID MiddleName = new PatientFieldID(1005, FieldGroupID.Demographic, "Middle Name", true, FieldUsage.All);
        public static readonly PatientFieldID MaidenName = new PatientFieldID(1006, FieldGroupID.Demographic, "Maiden Name", true, FieldUsage.All);
        public static readonly PatientFieldID Birthday = new PatientFieldID(1007, FieldGroupID.Demographic, "Birthday", true, FieldUsage.All);
        public static readonly PatientFieldID AddressLine1 = new PatientFieldID(1008, FieldGroupID.Demographic, "Address Line 1", true, FieldUsage.All);
        public static readonly PatientFieldID AddressLine2 = new PatientFieldID(1009, FieldGroupID.Demographic, "Address Line 2", true, FieldUsage.All);
        public static readonly PatientFieldID ZipCode = new PatientFieldID(1010, FieldGroupID.Demographic, "Zip Code", true, FieldUsage.All);
        public static readonly PatientFieldID City = new PatientFieldID(1011, FieldGroupID.Demographic, "City", true, FieldUsage.All);
        public static readonly PatientFieldID HomePhone = new PatientFieldID(1012, FieldGroupID.Demographic, "Home Phone", true, FieldUsage.All);
        public static readonly PatientFieldID OfficePhone = new PatientFieldID(1013, FieldGroupID.Demographic, "Office Phone", true, FieldUsage.All);
        public static readonly PatientFieldID MobilePhone = new PatientFieldID(1014, FieldGroupID.Demographic, "Mobile Phone", true, FieldUsage.All);
        public static readonly PatientFieldID Fax = new PatientFieldID(1015, FieldGroupID.Demographic, "Fax", true, FieldUsage.All);
        public static readonly PatientFieldID HomeEmail = new PatientFieldID(1016, FieldGroupID.Demographic, "Home Email", true, FieldUsage.All);
        public static readonly PatientFieldID PagerPhone = new PatientFieldID(1017, FieldGroupID.Demographic, "Pager Phone", true, FieldUsage.All);
        public static readonly PatientFieldID WorkEmail = new PatientFieldID(1018, FieldGroupID.Demographic, "Work Email", true, FieldUsage.All);
        public static readonly PatientFieldID OtherPhone = new PatientFieldID(1019, FieldGroupID.Demographic, "Other Phone", true, FieldUsage.All);
        /// <summary>
        /// These two are flagged FieldUsage.HL7 alone, so GetLytecHL7FieldIDs never returns them.
        /// Their display names are Alias and Nick Name, without the Contact prefix of the member
        /// names.
        /// </summary>
        public static readonly PatientFieldID ContactAlias = new PatientFieldID(1020, FieldGroupID.Demographic, "Alias", true, FieldUsage.HL7);
        public static readonly PatientFieldID ContactNickName = new PatientFieldID(1021, FieldGroupID.Demographic, "Nick Name", true, FieldUsage.HL7);
    }

    // Fields of the patient import from a spreadsheet that the HL7 matching reuses.
    public static partial class ExcelPatientFieldID
    {
        /// <summary>
        /// It is declared in ExcelPatientFieldID but typed PatientFieldID, in the same Demographic
        /// group, with 1101 apart from the 1003 to 1021 run. It is flagged HL7 only, so it is not
        /// in the Lytec list.
        /// </summary>
        public static readonly PatientFieldID Code = new PatientFieldID(1101, FieldGroupID.Demographic, "Code", true, FieldUsage.HL7);
    }

    public partial class ProviderFieldID : FieldID
    {
        /// <summary>
        /// Every provider field gets the Provider group of WelnenixFieldGroupID and the true flag.
        /// Usage defaults to HL7 | Lytec, so a provider field declared without its own usage passes
        /// the mask in GetLytecHL7FieldIDs.
        /// </summary>
        public ProviderFieldID(int id, string fieldName, FieldUsage usage = FieldUsage.HL7 | FieldUsage.Lytec)
            : base(id, WelnenixFieldGroupID.Provider, fieldName, true, usage)
        {
        }

        /// <summary>
        /// All 26 provider fields below take the default usage, with IDs 102001 to 102026 in
        /// declaration order, so every one of them is in the Lytec list.
        /// </summary>
        public static readonly ProviderFieldID FirstName = new ProviderFieldID(102001, "First Name");
        public static readonly ProviderFieldID LastName = new ProviderFieldID(102002, "Last Name");
        public static readonly ProviderFieldID MiddleInitial = new ProviderFieldID(102003, "Middle Initial");
        public static readonly ProviderFieldID FullTitle = new ProviderFieldID(102004, "Full Title");
        public static readonly ProviderFieldID Code = new ProviderFieldID(102005, "Code");
        public static readonly ProviderFieldID AddressLine1 = new ProviderFieldID(102006, "Address Line 1");
        public static readonly ProviderFieldID AddressLine2 = new ProviderFieldID(102007, "Address Line 2");
        public static readonly ProviderFieldID ZipCode = new ProviderFieldID(102008, "Zip Code");
        public static readonly ProviderFieldID CityName = new ProviderFieldID(102009, "City");
        public static readonly ProviderFieldID HomePhone = new ProviderFieldID(102010, "Home Phone");
        public static readonly ProviderFieldID OfficePhone = new ProviderFieldID(102011, "Office Phone");
        public static readonly ProviderFieldID OfficePhoneExt = new ProviderFieldID(102012, "Office Phone Ext");
        public static readonly ProviderFieldID MobilePhone = new ProviderFieldID(102013, "Mobile Phone");
        public static readonly ProviderFieldID Fax = new ProviderFieldID(102014, "Fax");
        public static readonly ProviderFieldID HomeEmail = new ProviderFieldID(102015, "Home Email");
        public static readonly ProviderFieldID PagerPhone = new ProviderFieldID(102016, "Pager Phone");
        public static readonly ProviderFieldID WorkEmail = new ProviderFieldID(102017, "Work Email");
        public static readonly ProviderFieldID OtherPhone = new ProviderFieldID(102018, "Other Phone");
        public static readonly ProviderFieldID UPIN = new ProviderFieldID(102019, "UPIN");
        public static readonly ProviderFieldID NPI = new ProviderFieldID(102020, "NPI");
        public static readonly ProviderFieldID GroupNPI = new ProviderFieldID(102021, "Group NPI");
        public static readonly ProviderFieldID DEANumber = new ProviderFieldID(102022, "DEA Number");
        public static readonly ProviderFieldID StateLicense1 = new ProviderFieldID(102023, "State License 1");
        public static readonly ProviderFieldID StateLicense2 = new ProviderFieldID(102024, "State License 2");
        public static readonly ProviderFieldID Other1 = new ProviderFieldID(102025, "Other 1");
        public static readonly ProviderFieldID LicenseSSN = new ProviderFieldID(102026, "SSN");
    }

    public partial class ScheduleFieldID : FieldID
    {
        /// <summary>
        /// This constructor has the same shape as ProviderFieldID but uses the Schedule group. A
        /// field can narrow the default HL7 | Lytec usage by passing its own value, as the HL7-only
        /// fields below do.
        /// </summary>
        public ScheduleFieldID(int id, string fieldName, FieldUsage usage = FieldUsage.HL7 | FieldUsage.Lytec)
            : base(id, WelnenixFieldGroupID.Schedule, fieldName, true, usage)
        {
        }

        /// <summary>
        /// HL7UniqueID, StartTime and EndTime pass FieldUsage.HL7. So of this class only Subject,
        /// Description, ScheduleReason and ScheduleResource reach GetLytecHL7FieldIDs.
        /// </summary>
        public static readonly ScheduleFieldID HL7UniqueID = new ScheduleFieldID(101001, "HL7 Unique ID", FieldUsage.HL7);
        public static readonly ScheduleFieldID Subject = new ScheduleFieldID(101002, "Subject");
        public static readonly ScheduleFieldID Description = new ScheduleFieldID(101003, "Description");
        public static readonly ScheduleFieldID ScheduleReason = new ScheduleFieldID(101004, "Schedule Reason");
        public static readonly ScheduleFieldID ScheduleResource = new ScheduleFieldID(101005, "Schedule Resource");
        public static readonly ScheduleFieldID StartTime = new ScheduleFieldID(101007, "Start Time", FieldUsage.HL7);
        public static readonly ScheduleFieldID EndTime = new ScheduleFieldID(101008, "End Time", FieldUsage.HL7);
    }

    // Schedule fields kept outside the schedule row (location, custom status).
    public static partial class ScheduleOtherFieldID
    {
        /// <summary>
        /// Location is built through ScheduleFieldID, so it gets the Schedule group and the default
        /// HL7 | Lytec usage and is in the Lytec list. Its ID sits in its own 101101 range.
        /// </summary>
        public static readonly ScheduleFieldID Location = new ScheduleFieldID(101101, "Location");
    }

}

namespace MelriRel.DataAccess.FieldIDs
{
    public static partial class LabResultFieldID
    {
        /// <summary>
        /// HL7FieldCommand.WriteProperty_HL7 treats this field apart from the rest when the entity
        /// is a PatientLabResult. It takes the text after cross references, finds an active LabName
        /// row whose Name equals the trimmed text, and stores that row's ID in LabNameID. It
        /// returns false when no row matches.
        /// </summary>
        public static readonly FieldID LabName = new FieldID(10005, FieldGroupID.LabResult, "Lab Name", true, FieldUsage.HL7);
        public static readonly FieldID Value = new FieldID(10006, FieldGroupID.LabResult, "Value", true, FieldUsage.HL7);
        public static readonly FieldID Unit = new FieldID(10007, FieldGroupID.LabResult, "Unit", true, FieldUsage.HL7);
        public static readonly FieldID Range = new FieldID(10008, FieldGroupID.LabResult, "Range", true, FieldUsage.HL7);
        public static readonly FieldID Flag = new FieldID(10009, FieldGroupID.LabResult, "Flag", true, FieldUsage.HL7);
        public static readonly FieldID Comments = new FieldID(10010, FieldGroupID.LabResult, "Comments", true, FieldUsage.HL7);
        /// <summary>
        /// On import with the Date data type and no format given, the text is cut at the first '+',
        /// '-' or '.' before it is parsed as yyyyMMddHHmmss, yyyyMMddHHmm or yyyyMMdd. A time zone
        /// offset or a fraction is therefore dropped, and text that still fails to parse gives an
        /// empty value.
        /// </summary>
        public static readonly FieldID ObservedDate = new FieldID(10011, FieldGroupID.LabResult, "Observed Date", true, FieldUsage.HL7);
        public static readonly FieldID ReportedDate = new FieldID(10012, FieldGroupID.LabResult, "Reported Date", true, FieldUsage.HL7);
    }
}

namespace MelriRel.DataAccess.FieldIDs
{
    // The text lab report an ORU message brings: its plain text, category by name, date and comments.
    public static class TextLabResultFieldID
    {
        /// <summary>
        /// This field fills PatientTextLabResult.DescriptionText, the plain-text form. That
        /// result's Validate accepts it when either this or the HTML Content is non-blank.
        /// </summary>
        public static readonly FieldID DescriptionText = new FieldID(11001, FieldGroupID.TextLab, "Description Text", true, FieldUsage.HL7);
        /// <summary>
        /// The category comes as a name, not an ID. GetTextLabCategoryID looks it up by trimmed
        /// exact name only when no TextLabCategoryID is set, and gives null for a blank name or
        /// when no category matches.
        /// </summary>
        public static readonly FieldID TextLabCategoryName = new FieldID(11002, FieldGroupID.TextLab, "Text Lab Category Name", true, FieldUsage.HL7);
        /// <summary>
        /// The value is written through PatientTextLabResult.ReceivedDate, whose setter fills
        /// OnDate only while OnDate is empty. A date already on the result is therefore kept.
        /// </summary>
        public static readonly FieldID ReceivedDate = new FieldID(11003, FieldGroupID.TextLab, "Received Date", true, FieldUsage.HL7);
        public static readonly FieldID Comments = new FieldID(11004, FieldGroupID.TextLab, "Comments", true, FieldUsage.HL7);
    }
}

namespace MelriRel.DataAccess.FieldIDs
{
    // The codes a billing (DFT) message brings for a super bill, shared with the Lytec sync.
    public static class SuperBillFieldID
    {
        /// <summary>
        /// Both codes are flagged HL7 | Lytec, so GetLytecHL7FieldIDs returns them. Diagnosis and
        /// procedure codes sit in separate groups and ID ranges (38001 and 39001).
        /// </summary>
        public static readonly FieldID DiagnosisCode = new FieldID(38001, FieldGroupID.SuperBillDiagnosisCode, "Diagnosis Code", true, FieldUsage.HL7 | FieldUsage.Lytec);
        public static readonly FieldID ProcedureCode = new FieldID(39001, FieldGroupID.SuperBillProcedureCode, "Procedure Code", true, FieldUsage.HL7 | FieldUsage.Lytec);
    }
}

namespace MelriRel.DataAccess.FieldIDs
{
    // What the VXU and syndromic ADT exports write of an immunization and a problem.
    public static class PatientImmunizationFieldID
    {
        /// <summary>
        /// Both immunization fields are flagged HL7 only, so GetLytecHL7FieldIDs skips them.
        /// </summary>
        public static readonly FieldID InjectionDate = new FieldID(9001, FieldGroupID.PatientImmunization, "Injection Date", true, FieldUsage.HL7);
        public static readonly FieldID LotNumber = new FieldID(9002, FieldGroupID.PatientImmunization, "Lot Number", true, FieldUsage.HL7);
    }

    public static partial class ProblemFieldID
    {
        public static readonly FieldID Description = new FieldID(6002, FieldGroupID.Problem, "Description", true, FieldUsage.HL7);
        /// <summary>
        /// When the mapped value is a DateTime, HL7FieldCommand.WriteComponent writes it in the
        /// mapping's Date rule format if one is set. Otherwise it writes yyyyMMdd when the time of
        /// day is zero and yyyyMMddHHmm when it is not.
        /// </summary>
        public static readonly FieldID OnsetDate = new FieldID(6003, FieldGroupID.Problem, "Onset Date", true, FieldUsage.HL7);
    }
}
