// Fixed fields of the Lytec sync (mapped to Lytec columns through Lytec_LytecColumnMap); IDs are stored in the database.
using System.Collections.Generic;
using MelriRel.DataAccess.LytecEntities;

namespace MelriRel.DataAccess.FieldIDs
{
    // A field whose Lytec value is the key of a row of another Lytec type.
    public interface IWithLytecEntityTypeFieldID
    {
        /// <summary>
        /// Null when the field holds a plain value rather than the key of another type's row.
        /// PatientFieldID and ScheduleFieldID implement it here, and the type returned names the
        /// table where the key must be looked up.
        /// </summary>
        LytecEntityType EntityType { get; }
    }

    /// <summary>
    /// Group IDs 103 to 115 for the Lytec-only record types; each group's fields get their IDs from
    /// F.
    /// </summary>
    public static class LytecSyncFieldGroupID
    {
        public static readonly FieldGroupID Attorney = new FieldGroupID(103, "Attorney");
        public static readonly FieldGroupID Employer = new FieldGroupID(104, "Employer");
        public static readonly FieldGroupID Facility = new FieldGroupID(105, "Facility");
        public static readonly FieldGroupID InsuranceCompany = new FieldGroupID(106, "Insurance Company");
        public static readonly FieldGroupID Location = new FieldGroupID(107, "Location");
        public static readonly FieldGroupID ReferringPhysician = new FieldGroupID(108, "Referring Physician");
        public static readonly FieldGroupID Guarantor = new FieldGroupID(109, "Guarantor");
        public static readonly FieldGroupID PatientType = new FieldGroupID(110, "Patient Type");
        public static readonly FieldGroupID PatientCode = new FieldGroupID(111, "Patient Code");
        public static readonly FieldGroupID ProcedureCode = new FieldGroupID(112, "Procedure Code");
        public static readonly FieldGroupID DiagnosisCode = new FieldGroupID(113, "Diagnosis Code");
        public static readonly FieldGroupID ScheduleReason = new FieldGroupID(114, "Schedule Reason");
        public static readonly FieldGroupID ScheduleResource = new FieldGroupID(115, "Schedule Resource");

        /// <summary>
        /// The ID is group ID * 1000 + number, e.g. Attorney (103) field 5 gives 103005. Every
        /// field number used here is at most 21, so IDs of different groups never collide.
        /// </summary>
        internal static FieldID F(FieldGroupID group, int number, string name) => new FieldID(group.ID * 1000 + number, group, name, true, FieldUsage.Lytec);
    }

    public partial class PatientFieldID : IWithLytecEntityTypeFieldID
    {
        /// <summary>
        /// Patient fields for the sync join the Demographic group and are marked for both HL7 and
        /// Lytec use; their IDs are given directly (1201 to 1234) rather than through F.
        /// </summary>
        private static PatientFieldID L(int id, string name) => new PatientFieldID(id, FieldGroupID.Demographic, name, true, FieldUsage.HL7 | FieldUsage.Lytec);

        /// <summary>
        /// ZipCodeExt through Inactive (1201 to 1206) fill person/organisation properties and are
        /// read by LytecPatientCoumn.
        /// </summary>
        public static readonly PatientFieldID ZipCodeExt = L(1201, "Zip Code Ext");
        public static readonly PatientFieldID State = L(1202, "State");
        public static readonly PatientFieldID MiddleInitial = L(1203, "Middle Initial");
        public static readonly PatientFieldID FullTitle = L(1204, "Full Title");
        public static readonly PatientFieldID OfficePhoneExt = L(1205, "Office Phone Ext");
        public static readonly PatientFieldID Inactive = L(1206, "Inactive");
        /// <summary>
        /// From SSN on, the fields are patient-only and take no part in IPersOrgColumn.
        /// </summary>
        public static readonly PatientFieldID SSN = L(1207, "SSN");
        public static readonly PatientFieldID MaritalStatus = L(1208, "Marital Status");
        public static readonly PatientFieldID NewPatientDate = L(1209, "New Patient Date");
        public static readonly PatientFieldID LastVisit = L(1210, "Last Visit");
        public static readonly PatientFieldID Race = L(1211, "Race");
        public static readonly PatientFieldID Ethnicity = L(1212, "Ethnicity");
        public static readonly PatientFieldID InterpreterLanguage = L(1213, "Interpreter Language");
        /// <summary>
        /// PatientCode and PatientType hold the code of a Lytec Patient Code or Patient Type row;
        /// EntityType maps each of them to that type.
        /// </summary>
        public static readonly PatientFieldID PatientCode = L(1214, "Patient Code");
        public static readonly PatientFieldID PatientType = L(1215, "Patient Type");
        public static readonly PatientFieldID EmergencyContact1Name = L(1216, "Emergency Contact Name");
        public static readonly PatientFieldID EmergencyContact1Notes = L(1217, "Emergency Contact Notes");
        public static readonly PatientFieldID EmergencyContact1Phone = L(1218, "Emergency Contact Phone");
        /// <summary>
        /// The Previous fields, 1219 to 1227, hold a former name and address.
        /// </summary>
        public static readonly PatientFieldID PreviousFirstName = L(1219, "Previous First Name");
        public static readonly PatientFieldID PreviousLastName = L(1220, "Previous Last Name");
        public static readonly PatientFieldID PreviousMiddleName = L(1221, "Previous Middle Name");
        public static readonly PatientFieldID PreviousAddress1 = L(1222, "Previous Address 1");
        public static readonly PatientFieldID PreviousAddress2 = L(1223, "Previous Address 2");
        public static readonly PatientFieldID PreviousCity = L(1224, "Previous City");
        public static readonly PatientFieldID PreviousStateCode = L(1225, "Previous State");
        public static readonly PatientFieldID PreviousZip = L(1226, "Previous Zip");
        public static readonly PatientFieldID PreviousZipExt = L(1227, "Previous Zip Ext");
        /// <summary>
        /// The Association fields through AssociationEmployerName hold keys of other Lytec rows,
        /// except AssociationLastSeenByPCP, for which EntityType returns null.
        /// </summary>
        public static readonly PatientFieldID AssociationProviderName = L(1228, "Provider");
        /// <summary>
        /// EntityType maps both the referring physician and the PCP to ReferringPhysician rows.
        /// </summary>
        public static readonly PatientFieldID AssociationRefPhysicianName = L(1229, "Referring Physician");
        public static readonly PatientFieldID AssociationPCPName = L(1230, "PCP");
        public static readonly PatientFieldID AssociationLastSeenByPCP = L(1231, "Last Seen By PCP");
        public static readonly PatientFieldID AssociationFacilityName = L(1232, "Facility");
        public static readonly PatientFieldID AssociationAttorneyName = L(1233, "Attorney");
        public static readonly PatientFieldID AssociationEmployerName = L(1234, "Employer");

        // The Lytec type whose key this field holds; null for a plain value.
        public LytecEntityType EntityType
        {
            // Checks each key-holding field in turn and then the three insurance company fields.
            // E.g. Insurance2Company gives InsuranceCompany, while Insurance2ContractID and SSN
            // fall through to null.
            get
            {
                if (this == AssociationProviderName) return LytecEntityType.Provider;
                if (this == AssociationRefPhysicianName || this == AssociationPCPName) return LytecEntityType.ReferringPhysician;
                if (this == AssociationFacilityName) return LytecEntityType.Facility;
                if (this == AssociationAttorneyName) return LytecEntityType.Attorney;
                if (this == AssociationEmployerName) return LytecEntityType.Employer;
                if (this == PatientCode) return LytecEntityType.PatientCode;
                if (this == PatientType) return LytecEntityType.PatientType;
                return InsuranceContractFieldID.IsCompany(this) ? LytecEntityType.InsuranceCompany : null;
            }
        }
    }

    // One of the patient's three insurance contracts (primary, secondary, tertiary) as Lytec fields.
    public class InsuranceContractFieldID
    {
        /// <summary>
        /// Same factory as PatientFieldID's L: the insurance fields are PatientFieldID objects in
        /// the Demographic group, only declared in this class.
        /// </summary>
        private static PatientFieldID L(int id, string name) => new PatientFieldID(id, FieldGroupID.Demographic, name, true, FieldUsage.HL7 | FieldUsage.Lytec);

        /// <summary>
        /// Contract n uses IDs 1300 + 10 * (n - 1) + k, where k runs from 1 for Company to 7 for
        /// Relationship; e.g. Insurance2GroupName is 1300 + 10 + 3 = 1313.
        /// </summary>
        public static readonly PatientFieldID Insurance1Company = L(1301, "Insurance 1 Company");
        public static readonly PatientFieldID Insurance1ContractID = L(1302, "Insurance 1 Contract ID");
        public static readonly PatientFieldID Insurance1GroupName = L(1303, "Insurance 1 Group Name");
        public static readonly PatientFieldID Insurance1Start = L(1304, "Insurance 1 Start");
        public static readonly PatientFieldID Insurance1End = L(1305, "Insurance 1 End");
        public static readonly PatientFieldID Insurance1AcceptAssignment = L(1306, "Insurance 1 Accept Assignment");
        public static readonly PatientFieldID Insurance1Relationship = L(1307, "Insurance 1 Relationship");
        public static readonly PatientFieldID Insurance2Company = L(1311, "Insurance 2 Company");
        public static readonly PatientFieldID Insurance2ContractID = L(1312, "Insurance 2 Contract ID");
        public static readonly PatientFieldID Insurance2GroupName = L(1313, "Insurance 2 Group Name");
        public static readonly PatientFieldID Insurance2Start = L(1314, "Insurance 2 Start");
        public static readonly PatientFieldID Insurance2End = L(1315, "Insurance 2 End");
        public static readonly PatientFieldID Insurance2AcceptAssignment = L(1316, "Insurance 2 Accept Assignment");
        public static readonly PatientFieldID Insurance2Relationship = L(1317, "Insurance 2 Relationship");
        public static readonly PatientFieldID Insurance3Company = L(1321, "Insurance 3 Company");
        public static readonly PatientFieldID Insurance3ContractID = L(1322, "Insurance 3 Contract ID");
        public static readonly PatientFieldID Insurance3GroupName = L(1323, "Insurance 3 Group Name");
        public static readonly PatientFieldID Insurance3Start = L(1324, "Insurance 3 Start");
        public static readonly PatientFieldID Insurance3End = L(1325, "Insurance 3 End");
        public static readonly PatientFieldID Insurance3AcceptAssignment = L(1326, "Insurance 3 Accept Assignment");
        public static readonly PatientFieldID Insurance3Relationship = L(1327, "Insurance 3 Relationship");

        /// <summary>
        /// Private, so GetFirst, GetSecond and GetThird are the only way to get a contract.
        /// </summary>
        private InsuranceContractFieldID(PatientFieldID company, PatientFieldID contractID, PatientFieldID groupName, PatientFieldID start, PatientFieldID end, PatientFieldID acceptAssignment, PatientFieldID relationship)
        {
            Company = company;
            ContractID = contractID;
            GroupName = groupName;
            Start = start;
            End = end;
            AcceptAssignment = acceptAssignment;
            Relationship = relationship;
        }

        /// <summary>
        /// One property per contract field, in the same order as the IDs run within a contract.
        /// </summary>
        public PatientFieldID Company { get; }
        public PatientFieldID ContractID { get; }
        public PatientFieldID GroupName { get; }
        public PatientFieldID Start { get; }
        public PatientFieldID End { get; }
        public PatientFieldID AcceptAssignment { get; }
        public PatientFieldID Relationship { get; }

        /// <summary>
        /// Each call returns a new object, but its properties are the shared static fields, so a
        /// field compares equal across calls.
        /// </summary>
        public static InsuranceContractFieldID GetFirst() => new InsuranceContractFieldID(Insurance1Company, Insurance1ContractID, Insurance1GroupName, Insurance1Start, Insurance1End, Insurance1AcceptAssignment, Insurance1Relationship);

        public static InsuranceContractFieldID GetSecond() => new InsuranceContractFieldID(Insurance2Company, Insurance2ContractID, Insurance2GroupName, Insurance2Start, Insurance2End, Insurance2AcceptAssignment, Insurance2Relationship);

        public static InsuranceContractFieldID GetThird() => new InsuranceContractFieldID(Insurance3Company, Insurance3ContractID, Insurance3GroupName, Insurance3Start, Insurance3End, Insurance3AcceptAssignment, Insurance3Relationship);

        /// <summary>
        /// True only for the three Company fields; PatientFieldID.EntityType uses it to give
        /// InsuranceCompany for them.
        /// </summary>
        internal static bool IsCompany(FieldID fieldID) => fieldID == Insurance1Company || fieldID == Insurance2Company || fieldID == Insurance3Company;
    }

    public partial class ProviderFieldID
    {
        /// <summary>
        /// Provider fields for the sync, IDs 102027 to 102031; LytecProviderColumn reads
        /// ZipCodeExt, State and Inactive from here.
        /// </summary>
        public static readonly ProviderFieldID ZipCodeExt = new ProviderFieldID(102027, "Zip Code Ext", FieldUsage.Lytec);
        public static readonly ProviderFieldID State = new ProviderFieldID(102028, "State", FieldUsage.Lytec);
        public static readonly ProviderFieldID Inactive = new ProviderFieldID(102029, "Inactive", FieldUsage.Lytec);
        public static readonly ProviderFieldID SignatureOnFile = new ProviderFieldID(102030, "Signature On File", FieldUsage.Lytec);
        /// <summary>
        /// A provider's Location field; LytecEntityType.Provider lists Location among its
        /// dependency types.
        /// </summary>
        public static readonly ProviderFieldID Location = new ProviderFieldID(102031, "Location", FieldUsage.Lytec);
    }

    public partial class ScheduleFieldID : IWithLytecEntityTypeFieldID
    {
        /// <summary>
        /// The appointment's patient; EntityType maps it to Patient, whose key column is [Chart
        /// Number].
        /// </summary>
        public static readonly ScheduleFieldID Chart = new ScheduleFieldID(101006, "Chart", FieldUsage.Lytec);

        /// <summary>
        /// Compares this against three static fields; any other schedule field gives null.
        /// </summary>
        public LytecEntityType EntityType
        {
            get
            {
                if (this == ScheduleReason) return LytecEntityType.ScheduleReason;
                if (this == ScheduleResource) return LytecEntityType.ScheduleResource;
                if (this == Chart) return LytecEntityType.Patient;
                return null;
            }
        }
    }

    public static partial class ScheduleOtherFieldID
    {
        /// <summary>
        /// A ScheduleFieldID even though it is declared in ScheduleOtherFieldID, with ID 101102.
        /// </summary>
        public static readonly ScheduleFieldID CustomFieldStatus = new ScheduleFieldID(101102, "Status", FieldUsage.Lytec);
    }

    // The fields every person or organisation record of Lytec has (name, address, phones, e-mails).
    public abstract class LytecPersOrgFieldIDs
    {
        /// <summary>
        /// Builds 21 new fields numbered 1 to 21 in a fixed order, so array index = number - 1.
        /// LytecPersOrgColumn reads them by index, so reordering or inserting an entry here shifts
        /// every mapped property. Each call makes new FieldID objects, so it is called once per
        /// group, in LytecFieldIDSets.
        /// </summary>
        protected static FieldID[] Create(FieldGroupID g) => new[]
        {
            LytecSyncFieldGroupID.F(g, 1, "Code"), LytecSyncFieldGroupID.F(g, 2, "First Name"), LytecSyncFieldGroupID.F(g, 3, "Last Name"),
            LytecSyncFieldGroupID.F(g, 4, "Middle Initial"), LytecSyncFieldGroupID.F(g, 5, "Full Title"), LytecSyncFieldGroupID.F(g, 6, "Address Line 1"),
            LytecSyncFieldGroupID.F(g, 7, "Address Line 2"), LytecSyncFieldGroupID.F(g, 8, "City"), LytecSyncFieldGroupID.F(g, 9, "State"),
            LytecSyncFieldGroupID.F(g, 10, "Zip Code"), LytecSyncFieldGroupID.F(g, 11, "Zip Code Ext"), LytecSyncFieldGroupID.F(g, 12, "Home Phone"),
            LytecSyncFieldGroupID.F(g, 13, "Office Phone"), LytecSyncFieldGroupID.F(g, 14, "Office Phone Ext"), LytecSyncFieldGroupID.F(g, 15, "Fax"),
            LytecSyncFieldGroupID.F(g, 16, "Mobile Phone"), LytecSyncFieldGroupID.F(g, 17, "Pager Phone"), LytecSyncFieldGroupID.F(g, 18, "Other Phone"),
            LytecSyncFieldGroupID.F(g, 19, "Home Email"), LytecSyncFieldGroupID.F(g, 20, "Work Email"), LytecSyncFieldGroupID.F(g, 21, "Inactive"),
        };
    }

    /// <summary>
    /// Fields is the same array as LytecFieldIDSets.Attorney seen as an IList, not a copy.
    /// </summary>
    public static class AttorneyFieldID
    {
        public static readonly IList<FieldID> Fields = LytecFieldIDSets.Attorney;
        /// <summary>
        /// Index 4 is field number 5, "Full Title", with ID 103005.
        /// </summary>
        public static readonly FieldID FullTitle = Fields[4];
    }

    public static class EmployerFieldID
    {
        /// <summary>
        /// Same index 4 in each set: IDs 104005 for employer, 105005 for facility, 106005 for
        /// insurance company, 107005 for location and 108005 for referring physician.
        /// </summary>
        public static readonly FieldID FullTitle = LytecFieldIDSets.Employer[4];
    }

    public static class FacilityFieldID
    {
        public static readonly FieldID FullTitle = LytecFieldIDSets.Facility[4];
    }

    public static class InsuranceCompanyFieldID
    {
        public static readonly FieldID FullTitle = LytecFieldIDSets.InsuranceCompany[4];
    }

    public static class LocationFieldID
    {
        public static readonly FieldID FullTitle = LytecFieldIDSets.Location[4];
    }

    public static class ReferringPhysicianFieldID
    {
        public static readonly FieldID FullTitle = LytecFieldIDSets.ReferringPhysician[4];
    }

    // The person/organisation field sets of each Lytec type, created once.
    public sealed class LytecFieldIDSets : LytecPersOrgFieldIDs
    {
        /// <summary>
        /// Derives from LytecPersOrgFieldIDs only to reach the protected Create; each array covers
        /// its group's IDs, here 103001 to 103021.
        /// </summary>
        public static readonly FieldID[] Attorney = Create(LytecSyncFieldGroupID.Attorney);
        public static readonly FieldID[] Employer = Create(LytecSyncFieldGroupID.Employer);
        public static readonly FieldID[] Facility = Create(LytecSyncFieldGroupID.Facility);
        public static readonly FieldID[] InsuranceCompany = Create(LytecSyncFieldGroupID.InsuranceCompany);
        public static readonly FieldID[] Location = Create(LytecSyncFieldGroupID.Location);
        /// <summary>
        /// Referring physicians get 108001 to 108021; the six groups' ranges do not overlap.
        /// </summary>
        public static readonly FieldID[] ReferringPhysician = Create(LytecSyncFieldGroupID.ReferringPhysician);
    }

    public static class GuarantorFieldID
    {
        /// <summary>
        /// Guarantors have their own 14 fields, 109001 to 109014, in an order unlike Create's
        /// (Middle Name comes before Last Name), and no LytecPersOrgColumn subclass is built on
        /// them.
        /// </summary>
        private static readonly FieldGroupID G = LytecSyncFieldGroupID.Guarantor;
        public static readonly FieldID Code = LytecSyncFieldGroupID.F(G, 1, "Code");
        public static readonly FieldID FirstName = LytecSyncFieldGroupID.F(G, 2, "First Name");
        public static readonly FieldID MiddleName = LytecSyncFieldGroupID.F(G, 3, "Middle Name");
        public static readonly FieldID LastName = LytecSyncFieldGroupID.F(G, 4, "Last Name");
        /// <summary>
        /// Birthday and SSN are fields the person/organisation set lacks.
        /// </summary>
        public static readonly FieldID Birthday = LytecSyncFieldGroupID.F(G, 5, "Birthday");
        public static readonly FieldID SSN = LytecSyncFieldGroupID.F(G, 6, "SSN");
        public static readonly FieldID Address1 = LytecSyncFieldGroupID.F(G, 7, "Address 1");
        public static readonly FieldID Address2 = LytecSyncFieldGroupID.F(G, 8, "Address 2");
        public static readonly FieldID City = LytecSyncFieldGroupID.F(G, 9, "City");
        public static readonly FieldID State = LytecSyncFieldGroupID.F(G, 10, "State");
        public static readonly FieldID ZipCode = LytecSyncFieldGroupID.F(G, 11, "Zip Code");
        public static readonly FieldID HomePhone = LytecSyncFieldGroupID.F(G, 12, "Home Phone");
        public static readonly FieldID WorkPhone = LytecSyncFieldGroupID.F(G, 13, "Work Phone");
        public static readonly FieldID Email = LytecSyncFieldGroupID.F(G, 14, "Email");
    }

    /// <summary>
    /// Patient types and patient codes share one four-field layout (Code, Name, Description,
    /// Inactive), with IDs 110001 to 110004 and 111001 to 111004.
    /// </summary>
    public static class PatientTypeFieldID
    {
        public static readonly FieldID Code = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.PatientType, 1, "Code");
        public static readonly FieldID Name = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.PatientType, 2, "Name");
        public static readonly FieldID Description = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.PatientType, 3, "Description");
        public static readonly FieldID Inactive = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.PatientType, 4, "Inactive");
    }

    public static class PatientCodeFieldID
    {
        public static readonly FieldID Code = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.PatientCode, 1, "Code");
        public static readonly FieldID Name = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.PatientCode, 2, "Name");
        public static readonly FieldID Description = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.PatientCode, 3, "Description");
        public static readonly FieldID Inactive = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.PatientCode, 4, "Inactive");
    }

    /// <summary>
    /// IDs 112001 to 112004, with the Lytec code and the CPT code kept as separate fields.
    /// </summary>
    public static class ProcedureCodeFieldID
    {
        public static readonly FieldID Code = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.ProcedureCode, 1, "Code");
        public static readonly FieldID CPTCode = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.ProcedureCode, 2, "CPT Code");
        public static readonly FieldID Description = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.ProcedureCode, 3, "Description");
        public static readonly FieldID Inactive = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.ProcedureCode, 4, "Inactive");
    }

    /// <summary>
    /// Six fields, 113001 to 113006, holding both an ICD code and an ICD-10 code, each with its
    /// description.
    /// </summary>
    public static class DiagnosisCodeFieldID
    {
        public static readonly FieldID Code = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.DiagnosisCode, 1, "Code");
        public static readonly FieldID ICDCode = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.DiagnosisCode, 2, "ICD Code");
        public static readonly FieldID Description = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.DiagnosisCode, 3, "Description");
        public static readonly FieldID ICD10Code = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.DiagnosisCode, 4, "ICD-10 Code");
        public static readonly FieldID ICD10Description = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.DiagnosisCode, 5, "ICD-10 Description");
        public static readonly FieldID Inactive = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.DiagnosisCode, 6, "Inactive");
    }

    /// <summary>
    /// Only Name and Color, 114001 and 114002; the group has no Code field.
    /// </summary>
    public static class ScheduleReasonFieldID
    {
        public static readonly FieldID Name = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.ScheduleReason, 1, "Name");
        public static readonly FieldID Color = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.ScheduleReason, 2, "Color");
    }

    /// <summary>
    /// A single field, 115001.
    /// </summary>
    public static class ScheduleResourceFieldID
    {
        public static readonly FieldID Name = LytecSyncFieldGroupID.F(LytecSyncFieldGroupID.ScheduleResource, 1, "Name");
    }
}
