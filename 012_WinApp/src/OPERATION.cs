/*
 * Defines fixed text identifiers for operations as public const strings, with no methods, no
 * instance fields and no state. Most values are a verb such as Create, Retrieve, Update, Delete,
 * Print or Review joined by underscores to an entity, and most constant names are that value
 * upper-cased with spaces and slashes turned into underscores. Because every member is const, the
 * compiler copies each value into every place that names it, so the values act as literals there
 * and can serve as switch case labels or attribute arguments. The class is public and not static,
 * but an instance would carry nothing, so members are reached through the type name, as
 * OPERATION.CREATE_PATIENT. The order of declarations has no effect at run time.
 */
namespace WinApp {
    /// <summary>
    /// Set of constant strings that represent the operations that a user can actually perform in CYREVEL.
    /// </summary>
    public class OPERATION {
        /// <summary>
        /// The value holds a slash and spaces, unlike the underscore style of most entries, and its
        /// text must be matched character for character wherever it is compared. The constant name
        /// changes the slash and spaces to underscores, so the name cannot simply be lower-cased to
        /// get the value. Because C# copies const values into callers at compile time, changing
        /// this text means rebuilding every assembly that uses it, or those assemblies keep the old
        /// string.
        /// </summary>
        public const string ADOPTED_FAMILY_HISTORY_UNKNOW = "Adopted/Family History Unknow";
        /// <summary>
        /// ARCHIVE_PATIENTS and UNARCHIVE_PATIENTS further down are two separate strings, and
        /// neither is built from the other. A caller that handles one has to name the other on its
        /// own.
        /// </summary>
        public const string ARCHIVE_PATIENTS = "Archive_Patients";
        public const string AUDIT_PATIENT_LETTER = "Audit_Patient_Letter";
        public const string AUDIT_PATIENT_NOTES = "Audit_Patient_Notes";
        /// <summary>
        /// AUDIT_TRAIL's value "Audit_Trail" is a prefix of AUDIT_TRAIL_REPORT's
        /// "Audit_Trail_Report". Exact equality tells them apart, but a StartsWith or Contains test
        /// on "Audit_Trail" would match both, so any prefix-based matching has to account for
        /// overlaps like this one.
        /// </summary>
        public const string AUDIT_TRAIL = "Audit_Trail";
        public const string AUDIT_TRAIL_REPORT = "Audit_Trail_Report";
        public const string AUTOMATED_QUALITY_CALCULATION = "Automated_Quality_Calculation";
        /// <summary>
        /// The backup, shrink and restore names are unrelated literals scattered through the
        /// alphabet. Nothing in this class groups them, so code that treats them together has to
        /// list each constant itself.
        /// </summary>
        public const string BACKUP_DATABASE = "Backup_Database";
        public const string BACKUP_SETTINGS = "Backup_Settings";
        public const string BULK_IMAGE_IMPORT = "Bulk_Image_Import";
        /// <summary>
        /// The value is one fixed string. Whether a password change is allowed is decided wherever
        /// this text is checked, not here.
        /// </summary>
        public const string CHANGE_USER_PASSWORD = "Change_User_Password";
        public const string CHART_ACCESS_MANAGEMENT = "Chart_Access_Management";
        public const string CHART_SUMMARY = "Chart_Summary";
        public const string CLINICAL_QUALITY_MEASURES_REPORT = "Clinical_Quality_Measures_Report";
        /// <summary>
        /// This value uses spaces where its neighbours use underscores. That is also why it sorts
        /// first among the Create entries under ordinal order: a space is character 0x20 and an
        /// underscore is 0x5F, so "Create C..." comes before "Create_A...".
        /// CREATE_CLINICALASSESSMENT below is a different string, "Create_ClinicalAssessment", and
        /// the two never compare equal.
        /// </summary>
        public const string CREATE_CLINICAL_ASSESSMENT_SYSTEM = "Create Clinical Assessment System";
        /// <summary>
        /// The Create_ family starts here. Most entities in it have matching Retrieve_, Update_ and
        /// Delete_ constants built from the same suffix, for example Create_Facility,
        /// Retrieve_Facility, Update_Facility and Delete_Facility. The sets are not perfectly
        /// symmetric, though, so check that a counterpart exists before relying on one.
        /// </summary>
        public const string CREATE_AGE_RANGE_FORMAT = "Create_Age_Range_Format";
        public const string CREATE_ALLERGY = "Create_Allergy";
        public const string CREATE_ATTORNEY = "Create_Attorney";
        /// <summary>
        /// Category_1 and Category_2 differ only in their last character. A lookup keyed on the
        /// full string keeps them apart, while one that trims trailing digits would merge them.
        /// </summary>
        public const string CREATE_CATEGORY_1 = "Create_Category_1";
        public const string CREATE_CATEGORY_2 = "Create_Category_2";
        public const string CREATE_CHART_SUMMARY = "Create_Chart_Summary";
        /// <summary>
        /// CREATE_CHIEFCOMPLAINT's value "Create_ChiefComplaint" has no underscore inside
        /// ChiefComplaint. CREATE_PATIENT_CHIEF_COMPLAINT uses "Chief_Complaint" with one. Callers
        /// must use the constant for whichever variant they mean, since retyping the text by hand
        /// can easily pick the wrong spelling.
        /// </summary>
        public const string CREATE_CHIEFCOMPLAINT = "Create_ChiefComplaint";
        public const string CREATE_CHARTTAB = "Create_ChartTab";
        /// <summary>
        /// "Create_ClinicalAssessment" is separate from both the space-separated clinical
        /// assessment system value above and "Create_Patient_Clinical_Assessment" below. Three
        /// different strings share the words clinical and assessment.
        /// </summary>
        public const string CREATE_CLINICALASSESSMENT = "Create_ClinicalAssessment";
        public const string CREATE_CLINICALENCOUNTER_TYPE = "Create_ClinicalEncounter_Type";
        public const string CREATE_COMMON_MEDICATION_LIST = "Create_Common_Medication_List";
        public const string CREATE_DASHBOARD = "Create_Dashboard";
        public const string CREATE_DIAGNOSIS_CATEGORIES = "Create_Diagnosis_Categories";
        public const string CREATE_DIAGNOSIS_CODE = "Create_Diagnosis_Code";
        public const string CREATE_ELECTRONIC_SUPERBILL = "Create_Electronic_Superbill";
        public const string CREATE_EMPLOYER = "Create_Employer";
        public const string CREATE_FACILITY = "Create_Facility";
        public const string CREATE_FLOW_CHARTS = "Create_Flow_Charts";
        public const string CREATE_GUARANTOR = "Create_Guarantor";
        /// <summary>
        /// HL7 is the health-data messaging standard. This entry belongs to the connection family
        /// that also has Retrieve, Update and Delete forms, while HL7_CONNECTORSETTING,
        /// HL7_EXPORTER and HL7_INTERVALSETTING further down have no verb prefix.
        /// </summary>
        public const string CREATE_HL7_CONNECTION = "Create_HL7_Connection";
        /// <summary>
        /// In this family HPI is declared before the HM entries, while in the Update family below
        /// HM comes first. Declaration order does not matter for consts, so either order works.
        /// </summary>
        public const string CREATE_HPI = "Create_HPI";
        public const string CREATE_HM_GUIDES = "Create_HM_Guides";
        public const string CREATE_HM_ITEMS = "Create_HM_Items";
        public const string CREATE_IMMUNIZATION = "Create_Immunization";
        public const string CREATE_IMMUNIZATION_LOCATION = "Create_Immunization_Location";
        public const string CREATE_INSURANCE_COMPANY = "Create_Insurance_Company";
        /// <summary>
        /// "Create_Lab" is a prefix of every other Create_Lab_ value and of none of the
        /// Create_Patient_Lab values. Only exact comparison separates it from entries such as
        /// "Create_Lab_Category".
        /// </summary>
        public const string CREATE_LAB = "Create_Lab";
        public const string CREATE_LAB_ABNORMALFLAG = "Create_Lab_AbnormalFlag";
        public const string CREATE_LAB_CATEGORY = "Create_Lab_Category";
        public const string CREATE_LAB_DATA_TYPE = "Create_Lab_Data_Type";
        public const string CREATE_LAB_FACILITIES = "Create_Lab_Facilities";
        public const string CREATE_LAB_GUIDES = "Create_Lab_Guides";
        public const string CREATE_LAB_NAME = "Create_Lab_Name";
        public const string CREATE_LAB_REPORTNAME = "Create_Lab_ReportName";
        public const string CREATE_LETTER = "Create_Letter";
        public const string CREATE_LETTER_TYPE = "Create_Letter_Type";
        public const string CREATE_LOCATION = "Create_Location";
        public const string CREATE_MACRO_EXPRESSIONS = "Create_Macro_Expressions";
        public const string CREATE_MEDICATION = "Create_Medication";
        public const string CREATE_MULTIMEDIA = "Create_Multimedia";
        public const string CREATE_MULTIMEDIA_CATEGORIES = "Create_Multimedia_Categories";
        public const string CREATE_NOTE_CODES = "Create_Note_Codes";
        public const string CREATE_NOTE_GUIDES = "Create_Note_Guides";
        public const string CREATE_NOTE_TYPE = "Create_Note_Type";
        public const string CREATE_ORDER_GUIDES = "Create_Order_Guides";
        public const string CREATE_ORGANISM = "Create_Organism";
        /// <summary>
        /// "Create_Patient" is a prefix of every Create_Patient_ value that follows. Matching by
        /// exact equality keeps the plain patient operation distinct from those record-level ones.
        /// </summary>
        public const string CREATE_PATIENT = "Create_Patient";
        /// <summary>
        /// The Create_Patient_ entries from here down cover per-patient records, such as social
        /// history items, care plan parts, labs and notes. Each suffix reappears in the
        /// Delete_Patient_ and Update_Patient_ families, but the Retrieve_ and Review_ families
        /// carry only some of them.
        /// </summary>
        public const string CREATE_PATIENT_ALCOHOLUSE = "Create_Patient_AlcoholUse";
        public const string CREATE_PATIENT_ALLERGY = "Create_Patient_Allergy";
        public const string CREATE_PATIENT_AMENDMENT = "Create_Patient_Amendment";
        public const string CREATE_PATIENT_CAREPLAN = "Create_Patient_CarePlan";
        public const string CREATE_PATIENT_CAREPLANEDUCATION = "Create_Patient_CarePlanEducation";
        public const string CREATE_PATIENT_CAREPLANINSTRUCTION = "Create_Patient_CarePlanInstruction";
        public const string CREATE_PATIENT_CAREPLANPROVIDER = "Create_Patient_CarePlanProvider";
        public const string CREATE_PATIENT_CAREPLANREFERRAL = "Create_Patient_CarePlanReferral";
        /// <summary>
        /// The suffix "Chief_Complaint" with an inner underscore recurs in the Delete, Print,
        /// Retrieve and Update patient forms. The entity-level "ChiefComplaint" forms above do not
        /// have the underscore.
        /// </summary>
        public const string CREATE_PATIENT_CHIEF_COMPLAINT = "Create_Patient_Chief_Complaint";
        public const string CREATE_PATIENT_CLINICAL_ASSESSMENT = "Create_Patient_Clinical_Assessment";
        public const string CREATE_PATIENT_CLINICAL_ENCOUNTER = "Create_Patient_Clinical_Encounter";
        public const string CREATE_PATIENT_DIET = "Create_Patient_Diet";
        public const string CREATE_PATIENT_DRUGUSE = "Create_Patient_DrugUse";
        public const string CREATE_PATIENT_EXERCISE = "Create_Patient_Exercise";
        public const string CREATE_PATIENT_FAMILYMEMBER = "Create_Patient_FamilyMember";
        public const string CREATE_PATIENT_FAMILYMEMBERCONDITION = "Create_Patient_FamilyMemberCondition";
        public const string CREATE_PATIENT_HM = "Create_Patient_HM";
        /// <summary>
        /// The patient immunization value is a different string from CREATE_IMMUNIZATION's
        /// "Create_Immunization" above. Matching on the bare word Immunization would catch both.
        /// </summary>
        public const string CREATE_PATIENT_IMMUNIZATION = "Create_Patient_Immunization";
        /// <summary>
        /// There is no RETRIEVE_PATIENT_IMPLANTABLE_DEVICES in this class. The nearest retrieve
        /// constant is RETRIEVE_IMPLANTABLE_DEVICES, whose value lacks the Patient segment.
        /// </summary>
        public const string CREATE_PATIENT_IMPLANTABLE_DEVICES = "Create_Patient_Implantable_Devices";
        public const string CREATE_PATIENT_LAB = "Create_Patient_Lab";
        public const string CREATE_PATIENT_LETTER = "Create_Patient_Letter";
        public const string CREATE_PATIENT_MEDICATION = "Create_Patient_Medication";
        public const string CREATE_PATIENT_MULTIMEDIA = "Create_Patient_Multimedia";
        /// <summary>
        /// The notes family has no Retrieve_Patient_Notes value. VIEW_PATIENT_NOTES,
        /// PRINT_PATIENT_NOTES and SHOW_SIGN_PATIENT_NOTES are separate constants that mention
        /// patient notes.
        /// </summary>
        public const string CREATE_PATIENT_NOTES = "Create_Patient_Notes";
        public const string CREATE_PATIENT_ORDER = "Create_Patient_Order";
        public const string CREATE_PATIENT_PASTILLNESS = "Create_Patient_PastIllness";
        public const string CREATE_PATIENT_PASTSURGERY = "Create_Patient_PastSurgery";
        public const string CREATE_PATIENT_PROBLEM = "Create_Patient_Problem";
        public const string CREATE_PATIENT_TELEHEALTH = "Create_Patient_TeleHealth";
        /// <summary>
        /// "Create_Patient_Text_Lab" starts with "Create_Patient_" but not with
        /// "Create_Patient_Lab", so a prefix test for the lab entry does not pick up the text-lab
        /// one. The reverse also holds.
        /// </summary>
        public const string CREATE_PATIENT_TEXT_LAB = "Create_Patient_Text_Lab";
        public const string CREATE_PATIENT_TOBACCOUSE = "Create_Patient_TobaccoUse";
        public const string CREATE_PATIENT_VITAL = "Create_Patient_Vital";
        /// <summary>
        /// The warning entry has Create, Delete, Retrieve and Update forms, which makes it one of
        /// the patient suffixes present in all four main families.
        /// </summary>
        public const string CREATE_PATIENT_WARNING = "Create_Patient_Warning";
        public const string CREATE_PHARMACY = "Create_Pharmacy";
        public const string CREATE_PRINT_LAYOUTS = "Create_Print_Layouts";
        public const string CREATE_PROCEDURE_CATEGORIES = "Create_Procedure_Categories";
        public const string CREATE_PROCEDURE_CODE = "Create_Procedure_Code";
        public const string CREATE_PROVIDER = "Create_Provider";
        public const string CREATE_REFERRING_PHYSICIAN = "Create_Referring_Physician";
        /// <summary>
        /// The value keeps a lower-case "of" in "Review_of_Systems". Under C#'s default string
        /// equality, which is ordinal and case-sensitive, a hand-typed "Review_Of_Systems" would
        /// not match it.
        /// </summary>
        public const string CREATE_REVIEW_OF_SYSTEMS = "Create_Review_of_Systems";
        /// <summary>
        /// "RiskAssessment" is written without an inner underscore, and the same spelling is used
        /// in its Delete, Retrieve and Update forms.
        /// </summary>
        public const string CREATE_RISKASSESSMENT = "Create_RiskAssessment";
        /// <summary>
        /// The schedule entries share the prefix "Create_Schedule". "Create_Schedule" is also a
        /// prefix of the Reasons, Resources, Room and Status values, so only exact comparison
        /// isolates the plain schedule entry.
        /// </summary>
        public const string CREATE_SCHEDULE = "Create_Schedule";
        public const string CREATE_SCHEDULE_REASONS = "Create_Schedule_Reasons";
        public const string CREATE_SCHEDULE_RESOURCES = "Create_Schedule_Resources";
        public const string CREATE_SCHEDULE_ROOM = "Create_Schedule_Room";
        public const string CREATE_SCHEDULE_STATUS = "Create_Schedule_Status";
        public const string CREATE_SCHOOL = "Create_School";
        public const string CREATE_SPECIMEN_SOURCE = "Create_Specimen_Source";
        public const string CREATE_TASKS = "Create_Tasks";
        public const string CREATE_TEXT_LAB_CATEGORIES = "Create_Text_Lab_Categories";
        public const string CREATE_TRANSACTIONTYPE = "Create_TransactionType";
        /// <summary>
        /// Create_User and Create_User_Group overlap by prefix in the same way as the schedule
        /// entries, so exact text is what separates a user operation from a user group one.
        /// </summary>
        public const string CREATE_USER = "Create_User";
        public const string CREATE_USER_GROUP = "Create_User_Group";
        public const string CREATE_WORK_FLOW = "Create_Work_Flow";
        /// <summary>
        /// This value has no verb prefix, like several later single-purpose entries such as
        /// FORMATTING and OPTIONS.
        /// </summary>
        public const string CUSTOM_SHORTCUTS = "Custom_Shortcuts";
        /// <summary>
        /// The Default_ entries from here carry no Create/Update/Delete variants. Each one is a
        /// single string on its own.
        /// </summary>
        public const string DEFAULT_ALLERGY = "Default_Allergy";
        public const string DEFAULT_DEMOGRAPHIC = "Default_Demographic";
        public const string DEFAULT_IMMUNIZATION = "Default_Immunization";
        public const string DEFAULT_PRESCRIPTION = "Default_Prescription";
        public const string DEFAULT_PROBLEM = "Default_Problem";
        public const string DEFAULT_SOCIAL_HISTORY = "Default_Social_History";
        public const string DEFAULT_VITAL = "Default_Vital";
        /// <summary>
        /// This value has spaces rather than underscores, as with the create, retrieve and update
        /// clinical assessment system values. All four of those use the same "Clinical Assessment
        /// System" wording after the verb.
        /// </summary>
        public const string DELETE_CLINICAL_ASSESSMENT_SYSTEM = "Delete Clinical Assessment System";
        /// <summary>
        /// The Delete_ family mirrors the Create_ suffixes in the same order, so a given entity's
        /// two values differ only in the leading verb. For example, "Create_Facility" becomes
        /// "Delete_Facility".
        /// </summary>
        public const string DELETE_AGE_RANGE_FORMAT = "Delete_Age_Range_Format";
        public const string DELETE_ALLERGY = "Delete_Allergy";
        public const string DELETE_ATTORNEY = "Delete_Attorney";
        public const string DELETE_CATEGORY_1 = "Delete_Category_1";
        public const string DELETE_CATEGORY_2 = "Delete_Category_2";
        public const string DELETE_CHART_SUMMARY = "Delete_Chart_Summary";
        public const string DELETE_CHIEFCOMPLAINT = "Delete_ChiefComplaint";
        public const string DELETE_CHARTTAB = "Delete_ChartTab";
        public const string DELETE_CLINICALASSESSMENT = "Delete_ClinicalAssessment";
        public const string DELETE_CLINICALENCOUNTER_TYPE = "Delete_ClinicalEncounter_Type";
        public const string DELETE_COMMON_MEDICATION_LIST = "Delete_Common_Medication_List";
        public const string DELETE_DASHBOARD = "Delete_Dashboard";
        public const string DELETE_DIAGNOSIS_CATEGORIES = "Delete_Diagnosis_Categories";
        public const string DELETE_DIAGNOSIS_CODE = "Delete_Diagnosis_Code";
        public const string DELETE_ELECTRONIC_SUPERBILL = "Delete_Electronic_Superbill";
        public const string DELETE_EMPLOYER = "Delete_Employer";
        public const string DELETE_FACILITY = "Delete_Facility";
        public const string DELETE_FLOW_CHARTS = "Delete_Flow_Charts";
        public const string DELETE_GUARANTOR = "Delete_Guarantor";
        public const string DELETE_HL7_CONNECTION = "Delete_HL7_Connection";
        public const string DELETE_HPI = "Delete_HPI";
        public const string DELETE_HM_GUIDES = "Delete_HM_Guides";
        public const string DELETE_HM_ITEMS = "Delete_HM_Items";
        public const string DELETE_IMMUNIZATION = "Delete_Immunization";
        public const string DELETE_IMMUNIZATION_LOCATION = "Delete_Immunization_Location";
        public const string DELETE_INSURANCE_COMPANY = "Delete_Insurance_Company";
        public const string DELETE_LAB = "Delete_Lab";
        public const string DELETE_LAB_ABNORMALFLAG = "Delete_Lab_AbnormalFlag";
        public const string DELETE_LAB_CATEGORY = "Delete_Lab_Category";
        public const string DELETE_LAB_DATA_TYPE = "Delete_Lab_Data_Type";
        public const string DELETE_LAB_FACILITIES = "Delete_Lab_Facilities";
        public const string DELETE_LAB_GUIDES = "Delete_Lab_Guides";
        public const string DELETE_LAB_NAME = "Delete_Lab_Name";
        public const string DELETE_LAB_REPORTNAME = "Delete_Lab_ReportName";
        public const string DELETE_LETTER = "Delete_Letter";
        public const string DELETE_LETTER_TYPE = "Delete_Letter_Type";
        public const string DELETE_LOCATION = "Delete_Location";
        public const string DELETE_MACRO_EXPRESSIONS = "Delete_Macro_Expressions";
        public const string DELETE_MEDICATION = "Delete_Medication";
        public const string DELETE_MULTIMEDIA = "Delete_Multimedia";
        public const string DELETE_MULTIMEDIA_CATEGORIES = "Delete_Multimedia_Categories";
        public const string DELETE_NOTE_CODES = "Delete_Note_Codes";
        public const string DELETE_NOTE_GUIDES = "Delete_Note_Guides";
        public const string DELETE_NOTE_TYPE = "Delete_Note_Type";
        public const string DELETE_ORDER_GUIDES = "Delete_Order_Guides";
        public const string DELETE_ORGANISM = "Delete_Organism";
        /// <summary>
        /// "Delete_Patient" is a prefix of each Delete_Patient_ value below, as with the create
        /// form.
        /// </summary>
        public const string DELETE_PATIENT = "Delete_Patient";
        public const string DELETE_PATIENT_ALCOHOLUSE = "Delete_Patient_AlcoholUse";
        public const string DELETE_PATIENT_ALLERGY = "Delete_Patient_Allergy";
        public const string DELETE_PATIENT_AMENDMENT = "Delete_Patient_Amendment";
        public const string DELETE_PATIENT_CAREPLAN = "Delete_Patient_CarePlan";
        public const string DELETE_PATIENT_CAREPLANEDUCATION = "Delete_Patient_CarePlanEducation";
        public const string DELETE_PATIENT_CAREPLANINSTRUCTION = "Delete_Patient_CarePlanInstruction";
        public const string DELETE_PATIENT_CAREPLANPROVIDER = "Delete_Patient_CarePlanProvider";
        public const string DELETE_PATIENT_CAREPLANREFERRAL = "Delete_Patient_CarePlanReferral";
        public const string DELETE_PATIENT_CHIEF_COMPLAINT = "Delete_Patient_Chief_Complaint";
        public const string DELETE_PATIENT_CLINICAL_ASSESSMENT = "Delete_Patient_Clinical_Assessment";
        public const string DELETE_PATIENT_CLINICAL_ENCOUNTER = "Delete_Patient_Clinical_Encounter";
        public const string DELETE_PATIENT_DIET = "Delete_Patient_Diet";
        public const string DELETE_PATIENT_DRUGUSE = "Delete_Patient_DrugUse";
        public const string DELETE_PATIENT_EXERCISE = "Delete_Patient_Exercise";
        public const string DELETE_PATIENT_FAMILYMEMBER = "Delete_Patient_FamilyMember";
        public const string DELETE_PATIENT_FAMILYMEMBERCONDITION = "Delete_Patient_FamilyMemberCondition";
        public const string DELETE_PATIENT_HM = "Delete_Patient_HM";
        public const string DELETE_PATIENT_IMMUNIZATION = "Delete_Patient_Immunization";
        public const string DELETE_PATIENT_IMPLANTABLE_DEVICES = "Delete_Patient_Implantable_Devices";
        public const string DELETE_PATIENT_LAB = "Delete_Patient_Lab";
        public const string DELETE_PATIENT_LETTER = "Delete_Patient_Letter";
        public const string DELETE_PATIENT_MEDICATION = "Delete_Patient_Medication";
        public const string DELETE_PATIENT_MULTIMEDIA = "Delete_Patient_Multimedia";
        public const string DELETE_PATIENT_NOTES = "Delete_Patient_Notes";
        public const string DELETE_PATIENT_ORDER = "Delete_Patient_Order";
        public const string DELETE_PATIENT_PASTILLNESS = "Delete_Patient_PastIllness";
        public const string DELETE_PATIENT_PASTSURGERY = "Delete_Patient_PastSurgery";
        public const string DELETE_PATIENT_PROBLEM = "Delete_Patient_Problem";
        public const string DELETE_PATIENT_TELEHEALTH = "Delete_Patient_TeleHealth";
        public const string DELETE_PATIENT_TEXT_LAB = "Delete_Patient_Text_Lab";
        public const string DELETE_PATIENT_TOBACCOUSE = "Delete_Patient_TobaccoUse";
        public const string DELETE_PATIENT_VITAL = "Delete_Patient_Vital";
        public const string DELETE_PATIENT_WARNING = "Delete_Patient_Warning";
        public const string DELETE_PHARMACY = "Delete_Pharmacy";
        public const string DELETE_PRINT_LAYOUTS = "Delete_Print_Layouts";
        public const string DELETE_PROCEDURE_CATEGORIES = "Delete_Procedure_Categories";
        public const string DELETE_PROCEDURE_CODE = "Delete_Procedure_Code";
        public const string DELETE_PROVIDER = "Delete_Provider";
        public const string DELETE_REFERRING_PHYSICIAN = "Delete_Referring_Physician";
        public const string DELETE_REVIEW_OF_SYSTEMS = "Delete_Review_of_Systems";
        public const string DELETE_RISKASSESSMENT = "Delete_RiskAssessment";
        public const string DELETE_SCHEDULE = "Delete_Schedule";
        public const string DELETE_SCHEDULE_REASONS = "Delete_Schedule_Reasons";
        public const string DELETE_SCHEDULE_RESOURCES = "Delete_Schedule_Resources";
        public const string DELETE_SCHEDULE_ROOM = "Delete_Schedule_Room";
        public const string DELETE_SCHEDULE_STATUS = "Delete_Schedule_Status";
        public const string DELETE_SCHOOL = "Delete_School";
        public const string DELETE_SPECIMEN_SOURCE = "Delete_Specimen_Source";
        public const string DELETE_TASKS = "Delete_Tasks";
        public const string DELETE_TEXT_LAB_CATEGORIES = "Delete_Text_Lab_Categories";
        public const string DELETE_TRANSACTIONTYPE = "Delete_TransactionType";
        public const string DELETE_USER = "Delete_User";
        public const string DELETE_USER_GROUP = "Delete_User_Group";
        public const string DELETE_WORK_FLOW = "Delete_Work_Flow";
        /// <summary>
        /// DIAGNOSIS_CUSTOM_FIELDS belongs to the custom-fields group, whose values end in
        /// "_Custom_Fields" and are spread alphabetically rather than kept together. Code that
        /// wants all of them has to name each constant.
        /// </summary>
        public const string DIAGNOSIS_CUSTOM_FIELDS = "Diagnosis_Custom_Fields";
        /// <summary>
        /// No other verb in this class is applied to medications in the same way. Discontinue
        /// exists only for patient medication, next to the create, update, delete, move, print,
        /// retrieve and review forms.
        /// </summary>
        public const string DISCONTINUE_PATIENT_MEDICATION = "Discontinue_Patient_Medication";
        /// <summary>
        /// The five constants from here to DRFIRST_SETTING share one prefix. The value for the
        /// setting entry is declared after the website entry, so they are not in strict
        /// alphabetical order.
        /// </summary>
        public const string DRFIRST_ANS_LOGS = "DrFirst_ANS_Logs";
        public const string DRFIRST_DATA_EXCHANGE = "DrFirst_Data_Exchange";
        public const string DRFIRST_ERROR_LOGS = "DrFirst_Error_Logs";
        public const string DRFIRST_WEBSITE = "DrFirst_Website";
        public const string DRFIRST_SETTING = "DrFirst_Setting";
        public const string EMPLOYER_CUSTOM_FIELDS = "Employer_Custom_Fields";
        public const string FAXES = "Faxes";
        /// <summary>
        /// The value "FHIRRequestLog" has no underscores at all. FHIR is the healthcare
        /// interoperability standard, and the three user constants that follow use the form
        /// "Verb_FHIRUser" but sit here instead of inside the main Create, Update and Delete
        /// families.
        /// </summary>
        public const string FHIRREQUESTLOG = "FHIRRequestLog";
        /// <summary>
        /// "Create_FHIRUser" does not start with "Create_User", so it never collides with
        /// CREATE_USER under exact or prefix matching on that value.
        /// </summary>
        public const string CREATE_FHIRUSER = "Create_FHIRUser";
        public const string UPDATE_FHIRUSER = "Update_FHIRUser";
        public const string DELETE_FHIRUSER = "Delete_FHIRUser";
        /// <summary>
        /// The value is a single word with no separator, so any code that splits these values on
        /// underscores gets just one part here.
        /// </summary>
        public const string FORMATTING = "Formatting";
        /// <summary>
        /// GENERATE_CCDA and PARSING_CCDA refer to the same document format with different verb
        /// forms, "Generate" and "Parsing". CCDA is the clinical document standard.
        /// </summary>
        public const string GENERATE_CCDA = "Generate_CCDA";
        public const string HEALTHLANGUAGE_SETTING = "HealthLanguage_Setting";
        /// <summary>
        /// This value separates its words with spaces, unlike the HL7 values after it that use
        /// underscores.
        /// </summary>
        public const string HL7_ERROR_RECONCILIATION = "HL7 Error Reconciliation";
        public const string HL7_CONNECTORSETTING = "HL7_ConnectorSetting";
        public const string HL7_EXPORTER = "HL7_Exporter";
        public const string HL7_INTERVALSETTING = "HL7_IntervalSetting";
        /// <summary>
        /// Import_Patient is singular while MERGE_PATIENTS, ARCHIVE_PATIENTS and UNARCHIVE_PATIENTS
        /// are plural. The text must be used exactly as declared.
        /// </summary>
        public const string IMPORT_PATIENT = "Import_Patient";
        public const string INACTIVE_PATIENT_HM = "Inactive_Patient_HM";
        public const string INCOMPLETE_ORDER_REPORT = "Incomplete_Order_Report";
        public const string INSURANCE_COMPANY_CUSTOM_FIELDS = "Insurance_Company_Custom_Fields";
        /// <summary>
        /// The value ends in lower-case "info", "Lab_Other_info", unlike the capitalised words
        /// around it. Under default C# equality, "Lab_Other_Info" would not match.
        /// </summary>
        public const string LAB_OTHER_INFO = "Lab_Other_info";
        public const string LOCATION_CUSTOM_FIELDS = "Location_Custom_Fields";
        public const string LOCKED_ENTITIES = "Locked_Entities";
        public const string LOG_SETTINGS = "Log_Settings";
        public const string LYTEC_SCHEDULER = "Lytec_Scheduler";
        /// <summary>
        /// The value is one fixed string and holds no rule about which patients may be merged.
        /// </summary>
        public const string MERGE_PATIENTS = "Merge_Patients";
        public const string MESSAGES = "Messages";
        /// <summary>
        /// "Messaging_Management" is a prefix of "Messaging_Management_Guides", so only exact
        /// comparison tells them apart.
        /// </summary>
        public const string MESSAGING_MANAGEMENT = "Messaging_Management";
        public const string MESSAGING_MANAGEMENT_GUIDES = "Messaging_Management_Guides";
        /// <summary>
        /// The Move_ entries are not uniform: this one adds "Current" before "Patient", while the
        /// implantable devices, medication and problem entries go straight to "Patient". Take each
        /// value as declared.
        /// </summary>
        public const string MOVE_CURRENT_PATIENT_LAB = "Move_Current_Patient_Lab";
        public const string MOVE_PATIENT_IMPLANTABLE_DEVICES = "Move_Patient_Implantable_Devices";
        public const string MOVE_PATIENT_MEDICATION = "Move_Patient_Medication";
        public const string MOVE_PATIENT_PROBLEM = "Move_Patient_Problem";
        public const string MULTIMEDIA_STORAGE_SETTING = "Multimedia_Storage_Setting";
        /// <summary>
        /// This value uses spaces, while the two No_ entries after it use underscores. All three
        /// begin with "No", but only the underscore ones begin with "No_".
        /// </summary>
        public const string NO_ACTIVE_MAJOR_PROBLEMS = "No Active Major Problems";
        public const string NO_CURRENT_MEDICATIONS = "No_Current_Medications";
        public const string NO_KNOWN_DRUG_ALLERGIES = "No_Known_Drug_Allergies";
        /// <summary>
        /// NOTE_MACROS and the create, update, delete and retrieve macro expressions entries are
        /// different strings.
        /// </summary>
        public const string NOTE_MACROS = "Note_Macros";
        /// <summary>
        /// OPTIONS and PREFERENCE are both single bare words with no verb prefix.
        /// </summary>
        public const string OPTIONS = "Options";
        /// <summary>
        /// See GENERATE_CCDA. This entry uses the word "Parsing" rather than a bare verb.
        /// </summary>
        public const string PARSING_CCDA = "Parsing_CCDA";
        /// <summary>
        /// The Patient_*_Custom_Fields values from here run alphabetically.
        /// "Patient_Past_MedicationHXOther" keeps mixed case inside one word, so it must be matched
        /// exactly.
        /// </summary>
        public const string PATIENT_CLINICAL_CUSTOM_FIELDS = "Patient_Clinical_Custom_Fields";
        public const string PATIENT_DATA = "Patient_Data";
        public const string PATIENT_DEMOGRAPHICS_CUSTOM_FIELDS = "Patient_Demographics_Custom_Fields";
        public const string PATIENT_LAB_GRAPH = "Patient_Lab_Graph";
        public const string PATIENT_LIST_REPORT = "Patient_List_Report";
        public const string PATIENT_ORDER_CUSTOM_FIELDS = "Patient_Order_Custom_Fields";
        public const string PATIENT_PAST_ILLNESS_CUSTOM_FIELDS = "Patient_Past_Illness_Custom_Fields";
        /// <summary>
        /// The value contains "MedicationHXOther" with upper-case HX. Under ordinal equality a
        /// lower-case variant would not match.
        /// </summary>
        public const string PATIENT_PAST_MEDICATIONHXOTHER_CUSTOM_FIELDS = "Patient_Past_MedicationHXOther_Custom_Fields";
        public const string PATIENT_PAST_SURGERY_CUSTOM_FIELDS = "Patient_Past_Surgery_Custom_Fields";
        /// <summary>
        /// This value spells "Social_History" in full, unlike the review value
        /// "Review_Patient_SocalHistory". A text search for one spelling does not find the other.
        /// </summary>
        public const string PATIENT_SOCIAL_HISTORY_CUSTOM_FIELDS = "Patient_Social_History_Custom_Fields";
        public const string PATIENT_VITAL_GRAPH = "Patient_Vital_Graph";
        public const string PRACTICE_SETTING = "Practice_Setting";
        /// <summary>
        /// The five CYREVEL_ constants sit between PRACTICE_SETTING and PREFERENCE rather than at
        /// the top of the C entries. Their values use the mixed-case prefix "CyreVel_", which
        /// differs from the upper-case constant name.
        /// </summary>
        public const string CYREVEL_CONFIGURATION = "CyreVel_Configuration";
        public const string CYREVEL_ENDPOINTOAUTH = "CyreVel_EndPointOAuth";
        public const string CYREVEL_LOG = "CyreVel_Log";
        public const string CYREVEL_SCHEDULERTRIGGER = "CyreVel_SchedulerTrigger";
        public const string CYREVEL_WEBSITE = "CyreVel_Website";
        public const string PREFERENCE = "Preference";
        /// <summary>
        /// The Print_ family starts here. PRINT_FULL_CHART and PRINT_SCHEDULE have no Patient
        /// segment, while the rest follow "Print_Patient_" plus a suffix shared with the create and
        /// update families.
        /// </summary>
        public const string PRINT_FULL_CHART = "Print_Full_Chart";
        public const string PRINT_PATIENT_ALLERGY = "Print_Patient_Allergy";
        public const string PRINT_PATIENT_AMENDMENT = "Print_Patient_Amendment";
        public const string PRINT_PATIENT_CAREPLAN = "Print_Patient_CarePlan";
        public const string PRINT_PATIENT_CAREPLANEDUCATION = "Print_Patient_CarePlanEducation";
        public const string PRINT_PATIENT_CAREPLANINSTRUCTION = "Print_Patient_CarePlanInstruction";
        public const string PRINT_PATIENT_CAREPLANPROVIDER = "Print_Patient_CarePlanProvider";
        public const string PRINT_PATIENT_CAREPLANREFERRAL = "Print_Patient_CarePlanReferral";
        public const string PRINT_PATIENT_CHIEF_COMPLAINT = "Print_Patient_Chief_Complaint";
        public const string PRINT_PATIENT_CLINICAL_ENCOUNTER = "Print_Patient_Clinical_Encounter";
        public const string PRINT_PATIENT_HM = "Print_Patient_HM";
        public const string PRINT_PATIENT_IMMUNIZATION = "Print_Patient_Immunization";
        public const string PRINT_PATIENT_IMPLANTABLE_DEVICES = "Print_Patient_Implantable_Devices";
        public const string PRINT_PATIENT_LAB = "Print_Patient_Lab";
        public const string PRINT_PATIENT_LETTER = "Print_Patient_Letter";
        public const string PRINT_PATIENT_MEDICATION = "Print_Patient_Medication";
        public const string PRINT_PATIENT_NOTES = "Print_Patient_Notes";
        public const string PRINT_PATIENT_ORDER = "Print_Patient_Order";
        public const string PRINT_PATIENT_PROBLEM = "Print_Patient_Problem";
        public const string PRINT_PATIENT_TEXT_LAB = "Print_Patient_Text_Lab";
        public const string PRINT_PATIENT_VITAL = "Print_Patient_Vital";
        public const string PRINT_SCHEDULE = "Print_Schedule";
        public const string PROCEDURE_CUSTOM_FIELDS = "Procedure_Custom_Fields";
        /// <summary>
        /// PROFILE_STORAGE_SETTING and MULTIMEDIA_STORAGE_SETTING share the "_Storage_Setting"
        /// ending, so only the first word tells them apart.
        /// </summary>
        public const string PROFILE_STORAGE_SETTING = "Profile_Storage_Setting";
        public const string PROVIDER_CUSTOM_FIELDS = "Provider_Custom_Fields";
        public const string REFERRING_PHYSICIAN_CUSTOM_FIELDS = "Referring_Physician_Custom_Fields";
        /// <summary>
        /// The value "RefillRequests" has no underscore and is in mixed case, so it follows neither
        /// the verb_subject pattern nor the upper-cased name exactly.
        /// </summary>
        public const string REFILLREQUESTS = "RefillRequests";
        /// <summary>
        /// "Restore_Recycle_Bin" and "Retrieve_Recycle_Bin" share the "_Recycle_Bin" ending and
        /// differ only in their verbs.
        /// </summary>
        public const string RESTORE_RECYCLE_BIN = "Restore_Recycle_Bin";
        /// <summary>
        /// Like the other clinical assessment system values, this one uses spaces, and so it sorts
        /// before every "Retrieve_" value under ordinal comparison.
        /// </summary>
        public const string RETRIEVE_CLINICAL_ASSESSMENT_SYSTEM = "Retrieve Clinical Assessment System";
        /// <summary>
        /// This retrieve value has no create, update or delete counterpart in this class.
        /// </summary>
        public const string RETRIEVE_ACCOUNTING = "Retrieve_Accounting";
        public const string RETRIEVE_AGE_RANGE_FORMAT = "Retrieve_Age_Range_Format";
        public const string RETRIEVE_ALLERGY = "Retrieve_Allergy";
        public const string RETRIEVE_ATTORNEY = "Retrieve_Attorney";
        public const string RETRIEVE_CATEGORY_1 = "Retrieve_Category_1";
        public const string RETRIEVE_CATEGORY_2 = "Retrieve_Category_2";
        public const string RETRIEVE_CHART_SUMMARY = "Retrieve_Chart_Summary";
        public const string RETRIEVE_CHIEFCOMPLAINT = "Retrieve_ChiefComplaint";
        public const string RETRIEVE_CHARTTAB = "Retrieve_ChartTab";
        public const string RETRIEVE_CLINICALASSESSMENT = "Retrieve_ClinicalAssessment";
        public const string RETRIEVE_CLINICALENCOUNTER_TYPE = "Retrieve_ClinicalEncounter_Type";
        public const string RETRIEVE_COMMON_MEDICATION_LIST = "Retrieve_Common_Medication_List";
        public const string RETRIEVE_DASHBOARD = "Retrieve_Dashboard";
        public const string RETRIEVE_DIAGNOSIS_CATEGORIES = "Retrieve_Diagnosis_Categories";
        public const string RETRIEVE_DIAGNOSIS_CODE = "Retrieve_Diagnosis_Code";
        public const string RETRIEVE_ELECTRONIC_SUPERBILL = "Retrieve_Electronic_Superbill";
        public const string RETRIEVE_EMPLOYER = "Retrieve_Employer";
        public const string RETRIEVE_FACILITY = "Retrieve_Facility";
        public const string RETRIEVE_FLOW_CHARTS = "Retrieve_Flow_Charts";
        public const string RETRIEVE_GUARANTOR = "Retrieve_Guarantor";
        public const string RETRIEVE_HL7_CONNECTION = "Retrieve_HL7_Connection";
        public const string RETRIEVE_HPI = "Retrieve_HPI";
        public const string RETRIEVE_HM_GUIDES = "Retrieve_HM_Guides";
        public const string RETRIEVE_HM_ITEMS = "Retrieve_HM_Items";
        public const string RETRIEVE_IMMUNIZATION = "Retrieve_Immunization";
        public const string RETRIEVE_IMMUNIZATION_LOCATION = "Retrieve_Immunization_Location";
        /// <summary>
        /// RETRIEVE_IMPLANTABLE_DEVICES has no Patient segment, while the create, update, delete,
        /// move and print forms all read "..._Patient_Implantable_Devices". Code pairing them by
        /// suffix has to handle this difference.
        /// </summary>
        public const string RETRIEVE_IMPLANTABLE_DEVICES = "Retrieve_Implantable_Devices";
        public const string RETRIEVE_INSURANCE_COMPANY = "Retrieve_Insurance_Company";
        public const string RETRIEVE_LAB = "Retrieve_Lab";
        public const string RETRIEVE_LAB_ABNORMALFLAG = "Retrieve_Lab_AbnormalFlag";
        public const string RETRIEVE_LAB_CATEGORY = "Retrieve_Lab_Category";
        public const string RETRIEVE_LAB_DATA_TYPE = "Retrieve_Lab_Data_Type";
        public const string RETRIEVE_LAB_FACILITIES = "Retrieve_Lab_Facilities";
        public const string RETRIEVE_LAB_GUIDES = "Retrieve_Lab_Guides";
        public const string RETRIEVE_LAB_NAME = "Retrieve_Lab_Name";
        public const string RETRIEVE_LAB_REPORTNAME = "Retrieve_Lab_ReportName";
        public const string RETRIEVE_LETTER = "Retrieve_Letter";
        public const string RETRIEVE_LETTER_TYPE = "Retrieve_Letter_Type";
        public const string RETRIEVE_LOCATION = "Retrieve_Location";
        public const string RETRIEVE_MACRO_EXPRESSIONS = "Retrieve_Macro_Expressions";
        public const string RETRIEVE_MEDICATION = "Retrieve_Medication";
        public const string RETRIEVE_MULTIMEDIA = "Retrieve_Multimedia";
        public const string RETRIEVE_MULTIMEDIA_CATEGORIES = "Retrieve_Multimedia_Categories";
        public const string RETRIEVE_NOTE_CODES = "Retrieve_Note_Codes";
        public const string RETRIEVE_NOTE_GUIDES = "Retrieve_Note_Guides";
        public const string RETRIEVE_NOTE_TYPE = "Retrieve_Note_Type";
        public const string RETRIEVE_ORDER_GUIDES = "Retrieve_Order_Guides";
        public const string RETRIEVE_ORGANISM = "Retrieve_Organism";
        /// <summary>
        /// The Retrieve_Patient_ family is smaller than the create one. For example, there are no
        /// retrieve values for alcohol use, diet, drug use, exercise, family members, past illness,
        /// past surgery, text labs, tobacco use or notes, so do not derive a retrieve name from a
        /// create name without checking that it is declared.
        /// </summary>
        public const string RETRIEVE_PATIENT = "Retrieve_Patient";
        public const string RETRIEVE_PATIENT_ALLERGY = "Retrieve_Patient_Allergy";
        public const string RETRIEVE_PATIENT_AMENDMENT = "Retrieve_Patient_Amendment";
        public const string RETRIEVE_PATIENT_CAREPLAN = "Retrieve_Patient_CarePlan";
        public const string RETRIEVE_PATIENT_CAREPLANEDUCATION = "Retrieve_Patient_CarePlanEducation";
        public const string RETRIEVE_PATIENT_CAREPLANINSTRUCTION = "Retrieve_Patient_CarePlanInstruction";
        public const string RETRIEVE_PATIENT_CAREPLANPROVIDER = "Retrieve_Patient_CarePlanProvider";
        public const string RETRIEVE_PATIENT_CAREPLANREFERRAL = "Retrieve_Patient_CarePlanReferral";
        public const string RETRIEVE_PATIENT_CHIEF_COMPLAINT = "Retrieve_Patient_Chief_Complaint";
        public const string RETRIEVE_PATIENT_CLINICAL_ASSESSMENT = "Retrieve_Patient_Clinical_Assessment";
        public const string RETRIEVE_PATIENT_CLINICAL_ENCOUNTER = "Retrieve_Patient_Clinical_Encounter";
        public const string RETRIEVE_PATIENT_HM = "Retrieve_Patient_HM";
        public const string RETRIEVE_PATIENT_IMMUNIZATION = "Retrieve_Patient_Immunization";
        public const string RETRIEVE_PATIENT_LAB = "Retrieve_Patient_Lab";
        public const string RETRIEVE_PATIENT_LETTER = "Retrieve_Patient_Letter";
        public const string RETRIEVE_PATIENT_MEDICATION = "Retrieve_Patient_Medication";
        public const string RETRIEVE_PATIENT_MULTIMEDIA = "Retrieve_Patient_Multimedia";
        public const string RETRIEVE_PATIENT_ORDER = "Retrieve_Patient_Order";
        public const string RETRIEVE_PATIENT_PROBLEM = "Retrieve_Patient_Problem";
        public const string RETRIEVE_PATIENT_TELEHEALTH = "Retrieve_Patient_TeleHealth";
        public const string RETRIEVE_PATIENT_VITAL = "Retrieve_Patient_Vital";
        public const string RETRIEVE_PATIENT_WARNING = "Retrieve_Patient_Warning";
        public const string RETRIEVE_PHARMACY = "Retrieve_Pharmacy";
        public const string RETRIEVE_PRINT_LAYOUTS = "Retrieve_Print_Layouts";
        public const string RETRIEVE_PROCEDURE_CATEGORIES = "Retrieve_Procedure_Categories";
        public const string RETRIEVE_PROCEDURE_CODE = "Retrieve_Procedure_Code";
        public const string RETRIEVE_PROVIDER = "Retrieve_Provider";
        /// <summary>
        /// RESTORE_RECYCLE_BIN above is the only other recycle-bin value. The two differ only in
        /// the verb.
        /// </summary>
        public const string RETRIEVE_RECYCLE_BIN = "Retrieve_Recycle_Bin";
        public const string RETRIEVE_REFERRING_PHYSICIAN = "Retrieve_Referring_Physician";
        public const string RETRIEVE_REVIEW_OF_SYSTEMS = "Retrieve_Review_of_Systems";
        public const string RETRIEVE_RISKASSESSMENT = "Retrieve_RiskAssessment";
        public const string RETRIEVE_SCHEDULE = "Retrieve_Schedule";
        public const string RETRIEVE_SCHEDULE_REASONS = "Retrieve_Schedule_Reasons";
        public const string RETRIEVE_SCHEDULE_RESOURCES = "Retrieve_Schedule_Resources";
        public const string RETRIEVE_SCHEDULE_ROOM = "Retrieve_Schedule_Room";
        public const string RETRIEVE_SCHEDULE_STATUS = "Retrieve_Schedule_Status";
        public const string RETRIEVE_SCHOOL = "Retrieve_School";
        public const string RETRIEVE_SPECIMEN_SOURCE = "Retrieve_Specimen_Source";
        public const string RETRIEVE_TASKS = "Retrieve_Tasks";
        public const string RETRIEVE_TEXT_LAB_CATEGORIES = "Retrieve_Text_Lab_Categories";
        public const string RETRIEVE_TRANSACTIONTYPE = "Retrieve_TransactionType";
        public const string RETRIEVE_USER = "Retrieve_User";
        public const string RETRIEVE_USER_GROUP = "Retrieve_User_Group";
        public const string RETRIEVE_WORK_FLOW = "Retrieve_Work_Flow";
        /// <summary>
        /// The Review_Patient_ family starts here. It includes several suffixes that have no
        /// Retrieve_Patient_ form, such as alcohol use, diet, drug use, exercise and past surgery,
        /// as well as some that appear in both families, such as allergy, lab, medication and
        /// problem.
        /// </summary>
        public const string REVIEW_PATIENT_ALCOHOLUSE = "Review_Patient_AlcoholUse";
        public const string REVIEW_PATIENT_ALLERGY = "Review_Patient_Allergy";
        public const string REVIEW_PATIENT_CAREPLAN = "Review_Patient_CarePlan";
        public const string REVIEW_PATIENT_CAREPLANEDUCATION = "Review_Patient_CarePlanEducation";
        public const string REVIEW_PATIENT_CAREPLANINSTRUCTION = "Review_Patient_CarePlanInstruction";
        public const string REVIEW_PATIENT_CAREPLANPROVIDER = "Review_Patient_CarePlanProvider";
        public const string REVIEW_PATIENT_CAREPLANREFERRAL = "Review_Patient_CarePlanReferral";
        public const string REVIEW_PATIENT_DIET = "Review_Patient_Diet";
        public const string REVIEW_PATIENT_DRUGUSE = "Review_Patient_DrugUse";
        public const string REVIEW_PATIENT_EXERCISE = "Review_Patient_Exercise";
        public const string REVIEW_PATIENT_FAMILYMEMBER = "Review_Patient_FamilyMember";
        public const string REVIEW_PATIENT_FAMILYMEMBERCONDITION = "Review_Patient_FamilyMemberCondition";
        public const string REVIEW_PATIENT_LAB = "Review_Patient_Lab";
        public const string REVIEW_PATIENT_MEDICATION = "Review_Patient_Medication";
        public const string REVIEW_PATIENT_PASTILLNESS = "Review_Patient_PastIllness";
        public const string REVIEW_PATIENT_PASTSURGERY = "Review_Patient_PastSurgery";
        public const string REVIEW_PATIENT_PROBLEM = "Review_Patient_Problem";
        /// <summary>
        /// The value is spelled "Review_Patient_SocalHistory", exactly as its constant name is. A
        /// text search for "Social" in these values finds the custom-fields and default entries but
        /// not this one.
        /// </summary>
        public const string REVIEW_PATIENT_SOCALHISTORY = "Review_Patient_SocalHistory";
        public const string REVIEW_PATIENT_TOBACCOUSE = "Review_Patient_TobaccoUse";
        /// <summary>
        /// "Rx_Signature" keeps a mixed-case "Rx". Under case-sensitive matching, "RX_Signature"
        /// would be a different string.
        /// </summary>
        public const string RX_SIGNATURE = "Rx_Signature";
        public const string SCHOOL_CUSTOM_FIELDS = "School_Custom_Fields";
        public const string SERVER_SETTING = "Server_Setting";
        /// <summary>
        /// The Show_Sign_ entries cover patient labs, notes and text labs only.
        /// "Show_Sign_Patient_Lab" is not a prefix of "Show_Sign_Patient_Text_Lab", so the two
        /// never overlap under prefix tests.
        /// </summary>
        public const string SHOW_SIGN_PATIENT_LAB = "Show_Sign_Patient_Lab";
        public const string SHOW_SIGN_PATIENT_NOTES = "Show_Sign_Patient_Notes";
        public const string SHOW_SIGN_PATIENT_TEXT_LAB = "Show_Sign_Patient_Text_Lab";
        /// <summary>
        /// SHRINK_DATABASE and BACKUP_DATABASE share only the "_Database" ending.
        /// </summary>
        public const string SHRINK_DATABASE = "Shrink_Database";
        public const string SPEECH_RECOGNITION = "Speech_Recognition";
        public const string SUPER_BILL_REPORT = "Super_Bill_Report";
        /// <summary>
        /// This value has a space and no underscore, "Sync Settings", unlike BACKUP_SETTINGS and
        /// LOG_SETTINGS, which use underscores.
        /// </summary>
        public const string SYNC_SETTINGS = "Sync Settings";
        public const string TEMPLATE_DATA = "Template_Data";
        /// <summary>
        /// See ARCHIVE_PATIENTS. Because this value starts with "Un", it does not share a prefix
        /// with "Archive_Patients", so the two cannot be confused by a StartsWith test.
        /// </summary>
        public const string UNARCHIVE_PATIENTS = "Unarchive_Patients";
        /// <summary>
        /// The value capitalises the R in "UnReconciled_Labs", while the next entry uses
        /// "Unreviewed_Labs" with a lower-case r. Each must be matched in its declared case.
        /// </summary>
        public const string UNRECONCILED_LABS = "UnReconciled_Labs";
        public const string UNREVIEWED_LABS = "Unreviewed_Labs";
        public const string UNSIGNED_NOTES = "Unsigned_Notes";
        /// <summary>
        /// This is the space-separated update value for clinical assessment systems. It sorts ahead
        /// of every "Update_" value under ordinal order.
        /// </summary>
        public const string UPDATE_CLINICAL_ASSESSMENT_SYSTEM = "Update Clinical Assessment System";
        /// <summary>
        /// The Update_ family mirrors the Create_ and Delete_ suffixes. One exception is
        /// UPDATE_PATIENT_MARITALEMPLOYEESTATUS, which has no create, delete or retrieve form.
        /// </summary>
        public const string UPDATE_AGE_RANGE_FORMAT = "Update_Age_Range_Format";
        public const string UPDATE_ALLERGY = "Update_Allergy";
        public const string UPDATE_ATTORNEY = "Update_Attorney";
        public const string UPDATE_CATEGORY_1 = "Update_Category_1";
        public const string UPDATE_CATEGORY_2 = "Update_Category_2";
        public const string UPDATE_CHART_SUMMARY = "Update_Chart_Summary";
        public const string UPDATE_CHIEFCOMPLAINT = "Update_ChiefComplaint";
        public const string UPDATE_CHARTTAB = "Update_ChartTab";
        public const string UPDATE_CLINICALASSESSMENT = "Update_ClinicalAssessment";
        public const string UPDATE_CLINICALENCOUNTER_TYPE = "Update_ClinicalEncounter_Type";
        public const string UPDATE_COMMON_MEDICATION_LIST = "Update_Common_Medication_List";
        public const string UPDATE_DASHBOARD = "Update_Dashboard";
        public const string UPDATE_DIAGNOSIS_CATEGORIES = "Update_Diagnosis_Categories";
        public const string UPDATE_DIAGNOSIS_CODE = "Update_Diagnosis_Code";
        public const string UPDATE_ELECTRONIC_SUPERBILL = "Update_Electronic_Superbill";
        public const string UPDATE_EMPLOYER = "Update_Employer";
        public const string UPDATE_FACILITY = "Update_Facility";
        public const string UPDATE_FLOW_CHARTS = "Update_Flow_Charts";
        public const string UPDATE_GUARANTOR = "Update_Guarantor";
        public const string UPDATE_HL7_CONNECTION = "Update_HL7_Connection";
        /// <summary>
        /// Here the HM entries come before HPI, the reverse of the create, delete and retrieve
        /// families. Declaration order has no effect on the values.
        /// </summary>
        public const string UPDATE_HM_GUIDES = "Update_HM_Guides";
        public const string UPDATE_HM_ITEMS = "Update_HM_Items";
        public const string UPDATE_HPI = "Update_HPI";
        public const string UPDATE_IMMUNIZATION = "Update_Immunization";
        public const string UPDATE_IMMUNIZATION_LOCATION = "Update_Immunization_Location";
        public const string UPDATE_INSURANCE_COMPANY = "Update_Insurance_Company";
        public const string UPDATE_LAB = "Update_Lab";
        public const string UPDATE_LAB_ABNORMALFLAG = "Update_Lab_AbnormalFlag";
        public const string UPDATE_LAB_CATEGORY = "Update_Lab_Category";
        public const string UPDATE_LAB_DATA_TYPE = "Update_Lab_Data_Type";
        public const string UPDATE_LAB_FACILITIES = "Update_Lab_Facilities";
        public const string UPDATE_LAB_GUIDES = "Update_Lab_Guides";
        public const string UPDATE_LAB_NAME = "Update_Lab_Name";
        public const string UPDATE_LAB_REPORTNAME = "Update_Lab_ReportName";
        public const string UPDATE_LETTER = "Update_Letter";
        public const string UPDATE_LETTER_TYPE = "Update_Letter_Type";
        public const string UPDATE_LOCATION = "Update_Location";
        public const string UPDATE_MACRO_EXPRESSIONS = "Update_Macro_Expressions";
        public const string UPDATE_MEDICATION = "Update_Medication";
        public const string UPDATE_MULTIMEDIA = "Update_Multimedia";
        public const string UPDATE_MULTIMEDIA_CATEGORIES = "Update_Multimedia_Categories";
        public const string UPDATE_NOTE_CODES = "Update_Note_Codes";
        public const string UPDATE_NOTE_GUIDES = "Update_Note_Guides";
        public const string UPDATE_NOTE_TYPE = "Update_Note_Type";
        public const string UPDATE_ORDER_GUIDES = "Update_Order_Guides";
        public const string UPDATE_ORGANISM = "Update_Organism";
        /// <summary>
        /// "Update_Patient" is a prefix of each Update_Patient_ value below, so only exact
        /// comparison keeps it separate from them.
        /// </summary>
        public const string UPDATE_PATIENT = "Update_Patient";
        public const string UPDATE_PATIENT_ALCOHOLUSE = "Update_Patient_AlcoholUse";
        public const string UPDATE_PATIENT_ALLERGY = "Update_Patient_Allergy";
        public const string UPDATE_PATIENT_AMENDMENT = "Update_Patient_Amendment";
        public const string UPDATE_PATIENT_CAREPLAN = "Update_Patient_CarePlan";
        public const string UPDATE_PATIENT_CAREPLANEDUCATION = "Update_Patient_CarePlanEducation";
        public const string UPDATE_PATIENT_CAREPLANINSTRUCTION = "Update_Patient_CarePlanInstruction";
        public const string UPDATE_PATIENT_CAREPLANPROVIDER = "Update_Patient_CarePlanProvider";
        public const string UPDATE_PATIENT_CAREPLANREFERRAL = "Update_Patient_CarePlanReferral";
        public const string UPDATE_PATIENT_CHIEF_COMPLAINT = "Update_Patient_Chief_Complaint";
        public const string UPDATE_PATIENT_CLINICAL_ASSESSMENT = "Update_Patient_Clinical_Assessment";
        public const string UPDATE_PATIENT_CLINICAL_ENCOUNTER = "Update_Patient_Clinical_Encounter";
        public const string UPDATE_PATIENT_DIET = "Update_Patient_Diet";
        public const string UPDATE_PATIENT_DRUGUSE = "Update_Patient_DrugUse";
        public const string UPDATE_PATIENT_EXERCISE = "Update_Patient_Exercise";
        public const string UPDATE_PATIENT_FAMILYMEMBER = "Update_Patient_FamilyMember";
        public const string UPDATE_PATIENT_FAMILYMEMBERCONDITION = "Update_Patient_FamilyMemberCondition";
        public const string UPDATE_PATIENT_HM = "Update_Patient_HM";
        public const string UPDATE_PATIENT_IMMUNIZATION = "Update_Patient_Immunization";
        public const string UPDATE_PATIENT_IMPLANTABLE_DEVICES = "Update_Patient_Implantable_Devices";
        public const string UPDATE_PATIENT_LAB = "Update_Patient_Lab";
        public const string UPDATE_PATIENT_LETTER = "Update_Patient_Letter";
        /// <summary>
        /// This suffix appears only in the Update family. "MaritalEmployeeStatus" is one mixed-case
        /// word without inner underscores.
        /// </summary>
        public const string UPDATE_PATIENT_MARITALEMPLOYEESTATUS = "Update_Patient_MaritalEmployeeStatus";
        public const string UPDATE_PATIENT_MEDICATION = "Update_Patient_Medication";
        public const string UPDATE_PATIENT_MULTIMEDIA = "Update_Patient_Multimedia";
        public const string UPDATE_PATIENT_NOTES = "Update_Patient_Notes";
        public const string UPDATE_PATIENT_ORDER = "Update_Patient_Order";
        public const string UPDATE_PATIENT_PASTILLNESS = "Update_Patient_PastIllness";
        public const string UPDATE_PATIENT_PASTSURGERY = "Update_Patient_PastSurgery";
        public const string UPDATE_PATIENT_PROBLEM = "Update_Patient_Problem";
        /// <summary>
        /// The telehealth value writes "TeleHealth" with a capital H in each of its create, delete,
        /// retrieve and update forms.
        /// </summary>
        public const string UPDATE_PATIENT_TELEHEALTH = "Update_Patient_TeleHealth";
        public const string UPDATE_PATIENT_TEXT_LAB = "Update_Patient_Text_Lab";
        public const string UPDATE_PATIENT_TOBACCOUSE = "Update_Patient_TobaccoUse";
        public const string UPDATE_PATIENT_VITAL = "Update_Patient_Vital";
        public const string UPDATE_PATIENT_WARNING = "Update_Patient_Warning";
        public const string UPDATE_PHARMACY = "Update_Pharmacy";
        public const string UPDATE_PRINT_LAYOUTS = "Update_Print_Layouts";
        public const string UPDATE_PROCEDURE_CATEGORIES = "Update_Procedure_Categories";
        public const string UPDATE_PROCEDURE_CODE = "Update_Procedure_Code";
        public const string UPDATE_PROVIDER = "Update_Provider";
        public const string UPDATE_REFERRING_PHYSICIAN = "Update_Referring_Physician";
        public const string UPDATE_REVIEW_OF_SYSTEMS = "Update_Review_of_Systems";
        public const string UPDATE_RISKASSESSMENT = "Update_RiskAssessment";
        public const string UPDATE_SCHEDULE = "Update_Schedule";
        public const string UPDATE_SCHEDULE_REASONS = "Update_Schedule_Reasons";
        public const string UPDATE_SCHEDULE_RESOURCES = "Update_Schedule_Resources";
        public const string UPDATE_SCHEDULE_ROOM = "Update_Schedule_Room";
        public const string UPDATE_SCHEDULE_STATUS = "Update_Schedule_Status";
        public const string UPDATE_SCHOOL = "Update_School";
        public const string UPDATE_SPECIMEN_SOURCE = "Update_Specimen_Source";
        public const string UPDATE_TASKS = "Update_Tasks";
        public const string UPDATE_TEXT_LAB_CATEGORIES = "Update_Text_Lab_Categories";
        public const string UPDATE_TRANSACTIONTYPE = "Update_TransactionType";
        public const string UPDATE_USER = "Update_User";
        public const string UPDATE_USER_GROUP = "Update_User_Group";
        public const string UPDATE_WORK_FLOW = "Update_Work_Flow";
        /// <summary>
        /// The five constants from here to UPDOX_SYNC share one prefix. UPDOX_FAXING and the bare
        /// FAXES entry above are separate strings.
        /// </summary>
        public const string UPDOX_FAXING = "Updox_Faxing";
        public const string UPDOX_LOG = "Updox_Log";
        public const string UPDOX_PORTAL = "Updox_Portal";
        public const string UPDOX_SETTINGS = "Updox_Settings";
        public const string UPDOX_SYNC = "Updox_Sync";
        /// <summary>
        /// This value uses a space, "Value Mapping", and is the only mapping entry in this class.
        /// </summary>
        public const string VALUE_MAPPING = "Value Mapping";
        /// <summary>
        /// VIEW_PATIENT_LETTER and VIEW_PATIENT_NOTES are the only "View_" values. Each sits beside
        /// create, update, delete and print forms for the same subject, and the letter subject also
        /// has a retrieve form.
        /// </summary>
        public const string VIEW_PATIENT_LETTER = "View_Patient_Letter";
        /// <summary>
        /// This is the last constant. Any new entry needs a name not already declared in this
        /// class, which the compiler enforces. A new entry also needs a value not used by another
        /// constant, which the compiler does not check, or the two become indistinguishable
        /// wherever the strings are compared.
        /// </summary>
        public const string VIEW_PATIENT_NOTES = "View_Patient_Notes";
    }
}
