/*
 * Declares the client's custom field data types as shared CustomFieldDataTypeID values, each
 * pairing a numeric ID with the display name shown for it. The IDs run from 16 to 33 in
 * declaration order, one per field, and are the values the type is identified by.
 */
using WinApp.GeneralModules.DataAccess.Enums;

namespace MelriRel.DataControls
{
    // The client's own custom field kinds (after the general ones): pickers of its dictionaries and its composite editors.
    public static class MelriRelCustomFieldDataTypeID
    {
        /// <summary>
        /// Static readonly fields, so each instance is created once when the class is first used
        /// and every caller gets that same object.
        /// </summary>
        public static readonly CustomFieldDataTypeID Patient = new CustomFieldDataTypeID(16, "Patient");
        public static readonly CustomFieldDataTypeID Provider = new CustomFieldDataTypeID(17, "Provider");
        public static readonly CustomFieldDataTypeID ReferringPhysician = new CustomFieldDataTypeID(18, "Referring Physician");
        public static readonly CustomFieldDataTypeID Facility = new CustomFieldDataTypeID(19, "Facility");
        public static readonly CustomFieldDataTypeID Location = new CustomFieldDataTypeID(20, "Location");
        public static readonly CustomFieldDataTypeID InsuranceCompany = new CustomFieldDataTypeID(21, "Insurance Company");
        public static readonly CustomFieldDataTypeID Guarantor = new CustomFieldDataTypeID(22, "Guarantor");
        public static readonly CustomFieldDataTypeID Employer = new CustomFieldDataTypeID(23, "Employer");
        public static readonly CustomFieldDataTypeID Attorney = new CustomFieldDataTypeID(24, "Attorney");
        public static readonly CustomFieldDataTypeID School = new CustomFieldDataTypeID(25, "School");
        public static readonly CustomFieldDataTypeID Pharmacy = new CustomFieldDataTypeID(26, "Pharmacy");
        public static readonly CustomFieldDataTypeID PatientCode = new CustomFieldDataTypeID(27, "Patient Code");
        public static readonly CustomFieldDataTypeID PatientType = new CustomFieldDataTypeID(28, "Patient Type");
        public static readonly CustomFieldDataTypeID ProcedureCode = new CustomFieldDataTypeID(29, "Procedure Code");
        /// <summary>
        /// The display names are spaced words where the field names run together, as with
        /// DiagnosisCode and Diagnosis Code.
        /// </summary>
        public static readonly CustomFieldDataTypeID DiagnosisCode = new CustomFieldDataTypeID(30, "Diagnosis Code");
        public static readonly CustomFieldDataTypeID EmploymentStatus = new CustomFieldDataTypeID(31, "Employment Status");
        public static readonly CustomFieldDataTypeID Duration = new CustomFieldDataTypeID(32, "Duration");
        /// <summary>
        /// AgeCalculator holds the highest ID here, 33.
        /// </summary>
        public static readonly CustomFieldDataTypeID AgeCalculator = new CustomFieldDataTypeID(33, "Age Calculator");
    }
}
