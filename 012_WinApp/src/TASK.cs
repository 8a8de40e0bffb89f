/*
 * Defines a fixed set of string keys, each a public compile-time constant, so that other code can
 * refer to a key by identifier rather than by retyping the literal. The class holds no state and
 * no methods, and reading a constant needs no instance. Because the members are const, C# copies
 * each value into any assembly that uses it at compile time. Editing a value here therefore
 * reaches code in other assemblies only after they are rebuilt. No two constants share a value, so
 * all of them can serve together as distinct case labels in one switch.
 */
namespace WinApp
{
    /// <summary>
    /// Every member is a public const string reached as TASK.NAME. The type has no fields or
    /// methods, so creating an instance gives nothing beyond what the type name already reaches.
    /// </summary>
    public class TASK
    {
        /// <summary>
        /// Most values follow one pattern: the constant name with each underscore-separated word
        /// re-cased and the underscores kept. For example, ACCOUNTING_MANAGEMENT becomes
        /// "Accounting_Management". An exact, case-sensitive comparison has to reproduce that
        /// casing, not the upper-case name.
        /// </summary>
        public const string ACCOUNTING = "Accounting";
        public const string ACCOUNTING_MANAGEMENT = "Accounting_Management";
        public const string AGE_RANGE_FORMAT = "Age_Range_Format";
        public const string ALLERGY_MANAGEMENT = "Allergy_Management";
        /// <summary>
        /// Small words inside a value stay lowercase, as "or" here and "of" in REVIEW_OF_SYSTEMS.
        /// So a value cannot be rebuilt by capitalising every word of its constant name.
        /// </summary>
        public const string ARCHIVE_OR_UNARCHIVE_PATIENTS = "Archive_or_Unarchive_Patients";
        public const string ATTORNEYS_MANAGEMENT = "Attorneys_Management";
        public const string CATEGORY_1_MANAGEMENT = "Category_1_Management";
        public const string CATEGORY_2_MANAGEMENT = "Category_2_Management";
        /// <summary>
        /// Short acronyms such as CC, CCDA, HL7 and HPI keep their upper-case spelling in the
        /// value, unlike the longer names, which are re-cased.
        /// </summary>
        public const string CC = "CC";
        public const string CCDA = "CCDA";
        public const string CHART_SUMMARY_MANAGEMENT = "Chart_Summary_Management";
        /// <summary>
        /// The constant name has no underscore here, yet the value carries an inner capital,
        /// "ChartTabs". Where the name gives no separator, the name alone does not show how the
        /// value is cased.
        /// </summary>
        public const string CHARTTABS = "ChartTabs";
        public const string CHIEFCOMPLAINT_MANAGEMENT = "ChiefComplaint_Management";
        /// <summary>
        /// This is the only value in the class that contains spaces rather than underscores. It
        /// differs from CLINICALASSESSMENT only by the spaces and the extra trailing word, so the
        /// two keys are easy to mix up.
        /// </summary>
        public const string CLINICAL_ASSESSMENT_SYSTEM = "Clinical Assessment System";
        public const string CLINICALASSESSMENT = "ClinicalAssessment";
        public const string CLINICALENCOUNTER_TYPE = "ClinicalEncounter_Type";
        public const string COMMON_MEDICATION_LIST_MANAGEMENT = "Common_Medication_List_Management";
        public const string CONFIGURATION = "Configuration";
        public const string CUSTOM = "Custom";
        public const string CUSTOM_FIELDS = "Custom_Fields";
        public const string DASHBOARD_MANAGEMENT = "Dashboard_Management";
        public const string DEFAULT_PATIENTS = "Default_Patients";
        public const string DEFAULTS = "Defaults";
        public const string DIAGNOSIS_CATEGORIES_MANAGEMENT = "Diagnosis_Categories_Management";
        public const string DIAGNOSIS_CODES_MANAGEMENT = "Diagnosis_Codes_Management";
        public const string DICTIONARIES = "Dictionaries";
        public const string DRFIRST = "DrFirst";
        public const string ELECTRONIC_SUPERBILL_MANAGEMENT = "Electronic_Superbill_Management";
        public const string EMPLOYERS_MANAGEMENT = "Employers_Management";
        public const string FACILITIES_MANAGEMENT = "Facilities_Management";
        /// <summary>
        /// The value keeps the mixed casing "FHIRUsers" with no underscore. A case-sensitive match
        /// against "FHIR_Users" or "FhirUsers" would not equal it.
        /// </summary>
        public const string FHIRUSERS = "FHIRUsers";
        public const string FLOW_CHARTS = "Flow_Charts";
        public const string GUARANTORS_MANAGEMENT = "Guarantors_Management";
        public const string GUIDES = "Guides";
        public const string HELP = "Help";
        public const string HL7 = "HL7";
        public const string HL7_CONNECTION = "HL7_Connection";
        public const string HM_GUIDES = "HM_Guides";
        public const string HM_ITEMS = "HM_Items";
        public const string HM_MANAGEMENT = "HM_Management";
        public const string HPI = "HPI";
        public const string IMMUNIZATION = "Immunization";
        public const string IMMUNIZATION_LOCATION = "Immunization_Location";
        public const string IMMUNIZATION_MANAGEMENT = "Immunization_Management";
        public const string INSURANCES_MANAGEMENT = "Insurances_Management";
        public const string LAB_ABNORMALFLAG = "Lab_AbnormalFlag";
        public const string LAB_CATEGORY = "Lab_Category";
        public const string LAB_DATA_TYPES = "Lab_Data_Types";
        public const string LAB_FACILITIES_MANAGEMENT = "Lab_Facilities_Management";
        public const string LAB_GUIDES = "Lab_Guides";
        public const string LAB_MANAGEMENT = "Lab_Management";
        public const string LAB_NAMES = "Lab_Names";
        public const string LAB_REPORTNAME = "Lab_ReportName";
        public const string LAYOUTS = "Layouts";
        public const string LETTER_GUIDES = "Letter_Guides";
        public const string LETTER_MANAGEMENT = "Letter_Management";
        public const string LETTER_TYPE = "Letter_Type";
        public const string LOCATIONS_MANAGEMENT = "Locations_Management";
        public const string LYTEC = "Lytec";
        public const string MACRO_EXPRESSIONS = "Macro_Expressions";
        public const string MEDICATION_MANAGEMENT = "Medication_Management";
        public const string MULTIMEDIA = "Multimedia";
        public const string MULTIMEDIA_CATEGORIES = "Multimedia_Categories";
        public const string NOTE_CODES = "Note_Codes";
        public const string NOTE_GUIDES = "Note_Guides";
        public const string NOTE_MANAGEMENT = "Note_Management";
        public const string NOTE_TYPE = "Note_Type";
        public const string NOTES_CONFIGURATION = "Notes_Configuration";
        public const string ORDER_GUIDES = "Order_Guides";
        public const string ORGANISM = "Organism";
        /// <summary>
        /// Every value from here through PATIENT_WARNING begins with "Patient_". A prefix test on
        /// that string would select this whole block, including PATIENT_MANAGEMENT and
        /// PATIENT_GENERAL.
        /// </summary>
        public const string PATIENT_ALCOHOLUSE = "Patient_AlcoholUse";
        public const string PATIENT_ALLERGY = "Patient_Allergy";
        public const string PATIENT_AMENDMENT = "Patient_Amendment";
        public const string PATIENT_CAREPLAN = "Patient_CarePlan";
        public const string PATIENT_CAREPLANEDUCATION = "Patient_CarePlanEducation";
        public const string PATIENT_CAREPLANINSTRUCTION = "Patient_CarePlanInstruction";
        public const string PATIENT_CAREPLANPROVIDER = "Patient_CarePlanProvider";
        public const string PATIENT_CAREPLANREFERRAL = "Patient_CarePlanReferral";
        public const string PATIENT_CHIEF_COMPLAINT = "Patient_Chief_Complaint";
        public const string PATIENT_CLINICAL_ASSESSMENT = "Patient_Clinical_Assessment";
        public const string PATIENT_CLINICAL_ENCOUNTER = "Patient_Clinical_Encounter";
        public const string PATIENT_DIET = "Patient_Diet";
        public const string PATIENT_DRUGUSE = "Patient_DrugUse";
        public const string PATIENT_EXERCISE = "Patient_Exercise";
        public const string PATIENT_FAMILYHISTORY = "Patient_FamilyHistory";
        public const string PATIENT_GENERAL = "Patient_General";
        public const string PATIENT_HM = "Patient_HM";
        public const string PATIENT_IMMUNIZATION = "Patient_Immunization";
        public const string PATIENT_IMPLANTABLE_DEVICES_MANAGEMENT = "Patient_Implantable_Devices_Management";
        public const string PATIENT_LAB = "Patient_Lab";
        public const string PATIENT_LETTER = "Patient_Letter";
        public const string PATIENT_MANAGEMENT = "Patient_Management";
        public const string PATIENT_MEDICATION = "Patient_Medication";
        public const string PATIENT_MULTIMEDIA = "Patient_Multimedia";
        public const string PATIENT_NOTES = "Patient_Notes";
        public const string PATIENT_ORDER = "Patient_Order";
        public const string PATIENT_PASTILLNESS = "Patient_PastIllness";
        public const string PATIENT_PASTSURGERY = "Patient_PastSurgery";
        public const string PATIENT_PROBLEM = "Patient_Problem";
        public const string PATIENT_SOCALHISTORY = "Patient_SocalHistory";
        public const string PATIENT_TELEHEALTH = "Patient_TeleHealth";
        public const string PATIENT_TEXT_LAB = "Patient_Text_Lab";
        public const string PATIENT_TOBACCOUSE = "Patient_TobaccoUse";
        public const string PATIENT_VITAL = "Patient_Vital";
        public const string PATIENT_WARNING = "Patient_Warning";
        public const string PHARMACIES_MANAGEMENT = "Pharmacies_Management";
        public const string PRACTICE = "Practice";
        public const string CYREVEL = "CyreVel";
        public const string PRINT_LAYOUTS = "Print_Layouts";
        public const string PROCEDURE_CATEGORIES_MANAGEMENT = "Procedure_Categories_Management";
        public const string PROCEDURE_CODES_MANAGEMENT = "Procedure_Codes_Management";
        public const string PROVIDERS_MANAGEMENT = "Providers_Management";
        public const string RECYCLE_BIN_MANAGEMENT = "Recycle_Bin_Management";
        public const string REFERRING_PHYSICIANS_MANAGEMENT = "Referring_Physicians_Management";
        public const string REPORTS = "Reports";
        public const string REVIEW_OF_SYSTEMS = "Review_of_Systems";
        public const string RISKASSESSMENT_MANAGEMENT = "RiskAssessment_Management";
        public const string SCHEDULE_REASON_MANAGEMENT = "Schedule_Reason_Management";
        public const string SCHEDULE_RESOURCES_MANAGEMENT = "Schedule_Resources_Management";
        public const string SCHEDULE_ROOM = "Schedule_Room";
        public const string SCHEDULE_STATUS_MANAGEMENT = "Schedule_Status_Management";
        public const string SCHEDULES_MANAGEMENT = "Schedules_Management";
        public const string SCHOOLS_MANAGEMENT = "Schools_Management";
        public const string SPECIMEN_SOURCE = "Specimen_Source";
        public const string TASKS_MANAGEMENT = "Tasks_Management";
        public const string TEXT_LAB_CATEGORIES = "Text_Lab_Categories";
        public const string TOOLS = "Tools";
        /// <summary>
        /// Joined words inside a value keep their own capitals, giving "TransactionType_Management"
        /// rather than "Transactiontype_Management". The upper-case constant name does not show
        /// where those capitals fall.
        /// </summary>
        public const string TRANSACTIONTYPE_MANAGEMENT = "TransactionType_Management";
        public const string UPDOX = "Updox";
        public const string USER_GROUP_MANAGEMENT = "User_Group_Management";
        public const string USER_MANAGEMENT = "User_Management";
        /// <summary>
        /// The value is spelled "WorkFlow", with a capital F that the constant name cannot show, so
        /// exact comparisons must use this spelling.
        /// </summary>
        public const string WORKFLOW = "WorkFlow";
    }
}
