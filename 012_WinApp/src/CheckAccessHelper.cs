using System.Security.Principal;

using NetSqlAzMan;
using NetSqlAzMan.Interfaces;

using System.Collections.Generic;

namespace WinApp
{
    /// <summary>
    /// This class maps the Task and Operation enums to the item names stored in NetSqlAzMan and
    /// forwards each check to the storage. There are three ways to name the subject: the Windows
    /// identity given at construction, a database user name, or an IAzManSid. Each check comes in a
    /// plain form and a form with an attributes out parameter.
    /// </summary>
    public class CheckAccessHelper
    {
        #region Fields
        
        /// <summary>
        /// Every check passes this store name to NetSqlAzMan. It must match, character for
        /// character, the store defined in the authorization database, or no item will be found
        /// under it.
        /// </summary>
        protected internal const string STORE_NAME = "JustNotesStore";

        /// <summary>
        /// Every check passes this as the application inside STORE_NAME. All item names returned by
        /// ItemName are looked up under this one application only.
        /// </summary>
        protected internal const string APPLICATION_NAME = "JustNotesWinApp";

        /// <summary>
        /// This is set in both constructors and never reassigned. Every check and every
        /// OpenConnection/CloseConnection call goes through this one storage object.
        /// </summary>
        protected IAzManStorage mStorage;
        
        /// <summary>
        /// This is assigned only by the two-argument constructor. The single-argument constructor
        /// leaves it at its default, and the current-user CheckAccess overloads pass this field to
        /// NetSqlAzMan as is.
        /// </summary>
        protected WindowsIdentity windowsIdentity;
        
        #endregion
        
        #region Operations Enumeration

        /// <summary>
        /// Each member needs a matching case in ItemName(Operation), because that switch throws
        /// ArgumentException for any value it does not list. The member name is only a handle: the
        /// string actually checked is the one returned by the switch, and some of those strings
        /// differ from the member name by spaces or other characters.
        /// </summary>
        public enum Operation
        {
            /// <summary>
            /// The stored item name for this member differs from the member name; see the case in
            /// ItemName(Operation). Renaming the member does not rename the stored item.
            /// </summary>
            Adopted_Family_History_Unknow,
            Archive_Patients,
            Audit_Patient_Letter,
            Audit_Patient_Notes,
            Audit_Trail,
            Audit_Trail_Report,
            Automated_Quality_Calculation,
            Backup_Database,
            Backup_Settings,
            Bulk_Image_Import,
            Change_User_Password,
            Chart_Access_Management,
            Chart_Summary,
            Clinical_Quality_Measures_Report,
            Create_Clinical_Assessment_System,
            Create_Age_Range_Format,
            Create_Allergy,
            Create_Attorney,
            Create_Category_1,
            Create_Category_2,
            Create_Chart_Summary,
            Create_ChartTab,
            Create_ChiefComplaint,
            Create_ClinicalAssessment,
            Create_ClinicalEncounter_Type,
            Create_Common_Medication_List,
            Create_Dashboard,
            Create_Diagnosis_Categories,
            Create_Diagnosis_Code,
            Create_Electronic_Superbill,
            Create_Employer,
            Create_Facility,
            Create_FHIRUser,
            Create_Flow_Charts,
            Create_Guarantor,
            Create_HL7_Connection,
            Create_HM_Guides,
            Create_HM_Items,
            Create_HPI,
            Create_Immunization,
            Create_Immunization_Location,
            Create_Insurance_Company,
            Create_Lab,
            Create_Lab_AbnormalFlag,
            Create_Lab_Category,
            Create_Lab_Data_Type,
            Create_Lab_Facilities,
            Create_Lab_Guides,
            Create_Lab_Name,
            Create_Lab_ReportName,
            Create_Letter,
            Create_Letter_Type,
            Create_Location,
            Create_Macro_Expressions,
            Create_Medication,
            Create_Multimedia,
            Create_Multimedia_Categories,
            Create_Note_Codes,
            Create_Note_Guides,
            Create_Note_Type,
            Create_Order_Guides,
            Create_Organism,
            Create_Patient,
            Create_Patient_AlcoholUse,
            Create_Patient_Allergy,
            Create_Patient_Amendment,
            Create_Patient_CarePlan,
            Create_Patient_CarePlanEducation,
            Create_Patient_CarePlanInstruction,
            Create_Patient_CarePlanProvider,
            Create_Patient_CarePlanReferral,
            Create_Patient_Chief_Complaint,
            Create_Patient_Clinical_Assessment,
            Create_Patient_Clinical_Encounter,
            Create_Patient_Diet,
            Create_Patient_DrugUse,
            Create_Patient_Exercise,
            Create_Patient_FamilyMember,
            Create_Patient_FamilyMemberCondition,
            Create_Patient_HM,
            Create_Patient_Immunization,
            Create_Patient_Implantable_Devices,
            Create_Patient_Lab,
            Create_Patient_Letter,
            Create_Patient_Medication,
            Create_Patient_Multimedia,
            Create_Patient_Notes,
            Create_Patient_Order,
            Create_Patient_PastIllness,
            Create_Patient_PastSurgery,
            Create_Patient_Problem,
            Create_Patient_TeleHealth,
            Create_Patient_Text_Lab,
            Create_Patient_TobaccoUse,
            Create_Patient_Vital,
            Create_Patient_Warning,
            Create_Pharmacy,
            Create_Print_Layouts,
            Create_Procedure_Categories,
            Create_Procedure_Code,
            Create_Provider,
            Create_Referring_Physician,
            Create_Review_of_Systems,
            Create_RiskAssessment,
            Create_Schedule,
            Create_Schedule_Reasons,
            Create_Schedule_Resources,
            Create_Schedule_Room,
            Create_Schedule_Status,
            Create_School,
            Create_Specimen_Source,
            Create_Tasks,
            Create_Text_Lab_Categories,
            Create_TransactionType,
            Create_User,
            Create_User_Group,
            Create_Work_Flow,
            Custom_Shortcuts,
            Default_Allergy,
            Default_Demographic,
            Default_Immunization,
            Default_Prescription,
            Default_Problem,
            Default_Social_History,
            Default_Vital,
            Delete_Clinical_Assessment_System,
            Delete_Age_Range_Format,
            Delete_Allergy,
            Delete_Attorney,
            Delete_Category_1,
            Delete_Category_2,
            Delete_Chart_Summary,
            Delete_ChartTab,
            Delete_ChiefComplaint,
            Delete_ClinicalAssessment,
            Delete_ClinicalEncounter_Type,
            Delete_Common_Medication_List,
            Delete_Dashboard,
            Delete_Diagnosis_Categories,
            Delete_Diagnosis_Code,
            Delete_Electronic_Superbill,
            Delete_Employer,
            Delete_Facility,
            Delete_FHIRUser,
            Delete_Flow_Charts,
            Delete_Guarantor,
            Delete_HL7_Connection,
            Delete_HM_Guides,
            Delete_HM_Items,
            Delete_HPI,
            Delete_Immunization,
            Delete_Immunization_Location,
            Delete_Insurance_Company,
            Delete_Lab,
            Delete_Lab_AbnormalFlag,
            Delete_Lab_Category,
            Delete_Lab_Data_Type,
            Delete_Lab_Facilities,
            Delete_Lab_Guides,
            Delete_Lab_Name,
            Delete_Lab_ReportName,
            Delete_Letter,
            Delete_Letter_Type,
            Delete_Location,
            Delete_Macro_Expressions,
            Delete_Medication,
            Delete_Multimedia,
            Delete_Multimedia_Categories,
            Delete_Note_Codes,
            Delete_Note_Guides,
            Delete_Note_Type,
            Delete_Order_Guides,
            Delete_Organism,
            Delete_Patient,
            Delete_Patient_AlcoholUse,
            Delete_Patient_Allergy,
            Delete_Patient_Amendment,
            Delete_Patient_CarePlan,
            Delete_Patient_CarePlanEducation,
            Delete_Patient_CarePlanInstruction,
            Delete_Patient_CarePlanProvider,
            Delete_Patient_CarePlanReferral,
            Delete_Patient_Chief_Complaint,
            Delete_Patient_Clinical_Assessment,
            Delete_Patient_Clinical_Encounter,
            Delete_Patient_Diet,
            Delete_Patient_DrugUse,
            Delete_Patient_Exercise,
            Delete_Patient_FamilyMember,
            Delete_Patient_FamilyMemberCondition,
            Delete_Patient_HM,
            Delete_Patient_Immunization,
            Delete_Patient_Implantable_Devices,
            Delete_Patient_Lab,
            Delete_Patient_Letter,
            Delete_Patient_Medication,
            Delete_Patient_Multimedia,
            Delete_Patient_Notes,
            Delete_Patient_Order,
            Delete_Patient_PastIllness,
            Delete_Patient_PastSurgery,
            Delete_Patient_Problem,
            Delete_Patient_TeleHealth,
            Delete_Patient_Text_Lab,
            Delete_Patient_TobaccoUse,
            Delete_Patient_Vital,
            Delete_Patient_Warning,
            Delete_Pharmacy,
            Delete_Print_Layouts,
            Delete_Procedure_Categories,
            Delete_Procedure_Code,
            Delete_Provider,
            Delete_Referring_Physician,
            Delete_Review_of_Systems,
            Delete_RiskAssessment,
            Delete_Schedule,
            Delete_Schedule_Reasons,
            Delete_Schedule_Resources,
            Delete_Schedule_Room,
            Delete_Schedule_Status,
            Delete_School,
            Delete_Specimen_Source,
            Delete_Tasks,
            Delete_Text_Lab_Categories,
            Delete_TransactionType,
            Delete_User,
            Delete_User_Group,
            Delete_Work_Flow,
            Diagnosis_Custom_Fields,
            Discontinue_Patient_Medication,
            DrFirst_ANS_Logs,
            DrFirst_Data_Exchange,
            DrFirst_Error_Logs,
            DrFirst_Setting,
            DrFirst_Website,
            Employer_Custom_Fields,
            Faxes,
            FHIRRequestLog,
            Formatting,
            Generate_CCDA,
            HealthLanguage_Setting,
            HL7_Error_Reconciliation,
            HL7_ConnectorSetting,
            HL7_Exporter,
            HL7_IntervalSetting,
            Import_Patient,
            Inactive_Patient_HM,
            Incomplete_Order_Report,
            Insurance_Company_Custom_Fields,
            Lab_Other_info,
            Location_Custom_Fields,
            Locked_Entities,
            Log_Settings,
            Lytec_Scheduler,
            Merge_Patients,
            Messages,
            Messaging_Management,
            Messaging_Management_Guides,
            Move_Current_Patient_Lab,
            Move_Patient_Implantable_Devices,
            Move_Patient_Medication,
            Move_Patient_Problem,
            Multimedia_Storage_Setting,
            No_Active_Major_Problems,
            No_Current_Medications,
            No_Known_Drug_Allergies,
            Note_Macros,
            Options,
            Parsing_CCDA,
            Patient_Clinical_Custom_Fields,
            Patient_Data,
            Patient_Demographics_Custom_Fields,
            Patient_Lab_Graph,
            Patient_List_Report,
            Patient_Order_Custom_Fields,
            Patient_Past_Illness_Custom_Fields,
            Patient_Past_MedicationHXOther_Custom_Fields,
            Patient_Past_Surgery_Custom_Fields,
            Patient_Social_History_Custom_Fields,
            Patient_Vital_Graph,
            Practice_Setting,
            CyreVel_Configuration,
            CyreVel_EndPointOAuth,
            CyreVel_Log,
            CyreVel_SchedulerTrigger,
            CyreVel_Website,
            Preference,
            Print_Full_Chart,
            Print_Patient_Allergy,
            Print_Patient_Amendment,
            Print_Patient_CarePlan,
            Print_Patient_CarePlanEducation,
            Print_Patient_CarePlanInstruction,
            Print_Patient_CarePlanProvider,
            Print_Patient_CarePlanReferral,
            Print_Patient_Chief_Complaint,
            Print_Patient_Clinical_Encounter,
            Print_Patient_HM,
            Print_Patient_Immunization,
            Print_Patient_Implantable_Devices,
            Print_Patient_Lab,
            Print_Patient_Letter,
            Print_Patient_Medication,
            Print_Patient_Notes,
            Print_Patient_Order,
            Print_Patient_Problem,
            Print_Patient_Text_Lab,
            Print_Patient_Vital,
            Print_Schedule,
            Procedure_Custom_Fields,
            Profile_Storage_Setting,
            Provider_Custom_Fields,
            Referring_Physician_Custom_Fields,
            RefillRequests,
            Restore_Recycle_Bin,
            Retrieve_Clinical_Assessment_System,
            Retrieve_Accounting,
            Retrieve_Age_Range_Format,
            Retrieve_Allergy,
            Retrieve_Attorney,
            Retrieve_Category_1,
            Retrieve_Category_2,
            Retrieve_Chart_Summary,
            Retrieve_ChartTab,
            Retrieve_ChiefComplaint,
            Retrieve_ClinicalAssessment,
            Retrieve_ClinicalEncounter_Type,
            Retrieve_Common_Medication_List,
            Retrieve_Dashboard,
            Retrieve_Diagnosis_Categories,
            Retrieve_Diagnosis_Code,
            Retrieve_Electronic_Superbill,
            Retrieve_Employer,
            Retrieve_Facility,
            /// <summary>
            /// This member is listed among the Retrieve_ members but has no Retrieve_ prefix. Its
            /// position in the enum does not affect the lookup, because ItemName matches on the
            /// member, not on its order.
            /// </summary>
            FHIRSetting,
            Retrieve_Flow_Charts,
            Retrieve_Guarantor,
            Retrieve_HL7_Connection,
            Retrieve_HM_Guides,
            Retrieve_HM_Items,
            Retrieve_HPI,
            Retrieve_Immunization,
            Retrieve_Immunization_Location,
            Retrieve_Implantable_Devices,
            Retrieve_Insurance_Company,
            Retrieve_Lab,
            Retrieve_Lab_AbnormalFlag,
            Retrieve_Lab_Category,
            Retrieve_Lab_Data_Type,
            Retrieve_Lab_Facilities,
            Retrieve_Lab_Guides,
            Retrieve_Lab_Name,
            Retrieve_Lab_ReportName,
            Retrieve_Letter,
            Retrieve_Letter_Type,
            Retrieve_Location,
            Retrieve_Macro_Expressions,
            Retrieve_Medication,
            Retrieve_Multimedia,
            Retrieve_Multimedia_Categories,
            Retrieve_Note_Codes,
            Retrieve_Note_Guides,
            Retrieve_Note_Type,
            Retrieve_Order_Guides,
            Retrieve_Organism,
            Retrieve_Patient,
            Retrieve_Patient_Allergy,
            Retrieve_Patient_Amendment,
            Retrieve_Patient_CarePlan,
            Retrieve_Patient_CarePlanEducation,
            Retrieve_Patient_CarePlanInstruction,
            Retrieve_Patient_CarePlanProvider,
            Retrieve_Patient_CarePlanReferral,
            Retrieve_Patient_Chief_Complaint,
            Retrieve_Patient_Clinical_Assessment,
            Retrieve_Patient_Clinical_Encounter,
            Retrieve_Patient_HM,
            Retrieve_Patient_Immunization,
            Retrieve_Patient_Lab,
            Retrieve_Patient_Letter,
            Retrieve_Patient_Medication,
            Retrieve_Patient_Multimedia,
            Retrieve_Patient_Order,
            Retrieve_Patient_Problem,
            Retrieve_Patient_TeleHealth,
            Retrieve_Patient_Vital,
            Retrieve_Patient_Warning,
            Retrieve_Pharmacy,
            Retrieve_Print_Layouts,
            Retrieve_Procedure_Categories,
            Retrieve_Procedure_Code,
            Retrieve_Provider,
            Retrieve_Recycle_Bin,
            Retrieve_Referring_Physician,
            Retrieve_Review_of_Systems,
            Retrieve_RiskAssessment,
            Retrieve_Schedule,
            Retrieve_Schedule_Reasons,
            Retrieve_Schedule_Resources,
            Retrieve_Schedule_Room,
            Retrieve_Schedule_Status,
            Retrieve_School,
            Retrieve_Specimen_Source,
            Retrieve_Tasks,
            Retrieve_Text_Lab_Categories,
            Retrieve_TransactionType,
            Retrieve_User,
            Retrieve_User_Group,
            Retrieve_Work_Flow,
            Review_Patient_AlcoholUse,
            Review_Patient_Allergy,
            Review_Patient_CarePlan,
            Review_Patient_CarePlanEducation,
            Review_Patient_CarePlanInstruction,
            Review_Patient_CarePlanProvider,
            Review_Patient_CarePlanReferral,
            Review_Patient_Diet,
            Review_Patient_DrugUse,
            Review_Patient_Exercise,
            Review_Patient_FamilyMember,
            Review_Patient_FamilyMemberCondition,
            Review_Patient_Lab,
            Review_Patient_Medication,
            Review_Patient_PastIllness,
            Review_Patient_PastSurgery,
            Review_Patient_Problem,
            Review_Patient_SocalHistory,
            Review_Patient_TobaccoUse,
            Rx_Signature,
            School_Custom_Fields,
            Server_Setting,
            Show_Sign_Patient_Lab,
            Show_Sign_Patient_Notes,
            Show_Sign_Patient_Text_Lab,
            Shrink_Database,
            Speech_Recognition,
            Super_Bill_Report,
            Sync_Settings,
            Template_Data,
            Unarchive_Patients,
            UnReconciled_Labs,
            Unreviewed_Labs,
            Unsigned_Notes,
            Update_Clinical_Assessment_System,
            Update_Age_Range_Format,
            Update_Allergy,
            Update_Attorney,
            Update_Category_1,
            Update_Category_2,
            Update_Chart_Summary,
            Update_ChartTab,
            Update_ChiefComplaint,
            Update_ClinicalAssessment,
            Update_ClinicalEncounter_Type,
            Update_Common_Medication_List,
            Update_Dashboard,
            Update_Diagnosis_Categories,
            Update_Diagnosis_Code,
            Update_Electronic_Superbill,
            Update_Employer,
            Update_Facility,
            Update_FHIRUser,
            Update_Flow_Charts,
            Update_Guarantor,
            Update_HL7_Connection,
            Update_HM_Guides,
            Update_HM_Items,
            Update_HPI,
            Update_Immunization,
            Update_Immunization_Location,
            Update_Insurance_Company,
            Update_Lab,
            Update_Lab_AbnormalFlag,
            Update_Lab_Category,
            Update_Lab_Data_Type,
            Update_Lab_Facilities,
            Update_Lab_Guides,
            Update_Lab_Name,
            Update_Lab_ReportName,
            Update_Letter,
            Update_Letter_Type,
            Update_Location,
            Update_Macro_Expressions,
            Update_Medication,
            Update_Multimedia,
            Update_Multimedia_Categories,
            Update_Note_Codes,
            Update_Note_Guides,
            Update_Note_Type,
            Update_Order_Guides,
            Update_Organism,
            Update_Patient,
            Update_Patient_AlcoholUse,
            Update_Patient_Allergy,
            Update_Patient_Amendment,
            Update_Patient_CarePlan,
            Update_Patient_CarePlanEducation,
            Update_Patient_CarePlanInstruction,
            Update_Patient_CarePlanProvider,
            Update_Patient_CarePlanReferral,
            Update_Patient_Chief_Complaint,
            Update_Patient_Clinical_Assessment,
            Update_Patient_Clinical_Encounter,
            Update_Patient_Diet,
            Update_Patient_DrugUse,
            Update_Patient_Exercise,
            Update_Patient_FamilyMember,
            Update_Patient_FamilyMemberCondition,
            Update_Patient_HM,
            Update_Patient_Immunization,
            Update_Patient_Implantable_Devices,
            Update_Patient_Lab,
            Update_Patient_Letter,
            Update_Patient_MaritalEmployeeStatus,
            Update_Patient_Medication,
            Update_Patient_Multimedia,
            Update_Patient_Notes,
            Update_Patient_Order,
            Update_Patient_PastIllness,
            Update_Patient_PastSurgery,
            Update_Patient_Problem,
            Update_Patient_TeleHealth,
            Update_Patient_Text_Lab,
            Update_Patient_TobaccoUse,
            Update_Patient_Vital,
            Update_Patient_Warning,
            Update_Pharmacy,
            Update_Print_Layouts,
            Update_Procedure_Categories,
            Update_Procedure_Code,
            Update_Provider,
            Update_Referring_Physician,
            Update_Review_of_Systems,
            Update_RiskAssessment,
            Update_Schedule,
            Update_Schedule_Reasons,
            Update_Schedule_Resources,
            Update_Schedule_Room,
            Update_Schedule_Status,
            Update_School,
            Update_Specimen_Source,
            Update_Tasks,
            Update_Text_Lab_Categories,
            Update_TransactionType,
            Update_User,
            Update_User_Group,
            Update_Work_Flow,
            Updox_Faxing,
            Updox_Log,
            Updox_Portal,
            Updox_Settings,
            Updox_Sync,
            Value_Mapping,
            View_Patient_Letter,
            View_Patient_Notes,
            Edit_Provider_Signature_Required,
            // Operations of the general modules (schedule, task and membership screens); their item names are the member names.
            AMScheduleStatusAdd,
            AMScheduleStatusDelete,
            AMScheduleStatusEdit,
            Administration_Schedule_CanInsert,
            Administration_Schedule_CanUpdate,
            Administration_Schedule_CanView,
            Delete,
            EDIT_MEMBERSHIP_SETTING,
            Read,
            SCHEDULE_ADMIN,
            SCHEDULE_EDIT,
            Task_Create,
            Task_Delete,
            Task_Retrieve,
            Task_Update,
            Write,
        }
        #endregion

        #region Tasks Enumeration
        
        /// <summary>
        /// Each member needs a matching case in ItemName(Task), because that switch throws
        /// ArgumentException for any value it does not list. Task names are checked with
        /// operationsOnly set to false, unlike Operation names.
        /// </summary>
        public enum Task
        {
            Age_Range_Format,
            Allergy_Management,
            Archive_or_Unarchive_Patients,
            Attorneys_Management,
            Category_1_Management,
            Category_2_Management,
            CC,
            CCDA,
            Chart_Summary_Management,
            ChartTabs,
            ChiefComplaint_Management,
            /// <summary>
            /// The stored name for this task uses spaces instead of underscores; see
            /// ItemName(Task).
            /// </summary>
            Clinical_Assessment_System,
            ClinicalAssessment,
            ClinicalEncounter_Type,
            Common_Medication_List_Management,
            Configuration,
            Custom,
            Custom_Fields,
            Dashboard_Management,
            Default_Patients,
            Defaults,
            Diagnosis_Categories_Management,
            Diagnosis_Codes_Management,
            Dictionaries,
            DrFirst,
            Electronic_Superbill_Management,
            Employers_Management,
            Facilities_Management,
            FHIRUsers,
            Flow_Charts,
            Guarantors_Management,
            Guides,
            Help,
            HL7,
            HL7_Connection,
            HM_Guides,
            HM_Items,
            HM_Management,
            HPI,
            Immunization,
            Immunization_Location,
            Immunization_Management,
            Insurances_Management,
            Lab_AbnormalFlag,
            Lab_Category,
            Lab_Data_Types,
            Lab_Facilities_Management,
            Lab_Guides,
            Lab_Management,
            Lab_Names,
            Lab_ReportName,
            Layouts,
            Letter_Guides,
            Letter_Management,
            Letter_Type,
            Locations_Management,
            Lytec,
            Macro_Expressions,
            Medication_Management,
            Multimedia,
            Multimedia_Categories,
            Note_Codes,
            Note_Guides,
            Note_Management,
            Note_Type,
            Notes_Configuration,
            Order_Guides,
            Organism,
            Patient_AlcoholUse,
            Patient_Allergy,
            Patient_Amendment,
            Patient_CarePlan,
            Patient_CarePlanEducation,
            Patient_CarePlanInstruction,
            Patient_CarePlanProvider,
            Patient_CarePlanReferral,
            Patient_Chief_Complaint,
            Patient_Clinical_Assessment,
            Patient_Clinical_Encounter,
            Patient_Diet,
            Patient_DrugUse,
            Patient_Exercise,
            Patient_FamilyHistory,
            Patient_General,
            Patient_HM,
            Patient_Immunization,
            Patient_Implantable_Devices_Management,
            Patient_Lab,
            Patient_Letter,
            Patient_Management,
            Patient_Medication,
            Patient_Multimedia,
            Patient_Notes,
            Patient_Order,
            Patient_PastIllness,
            Patient_PastSurgery,
            Patient_Problem,
            Patient_SocalHistory,
            Patient_TeleHealth,
            Patient_Text_Lab,
            Patient_TobaccoUse,
            Patient_Vital,
            Patient_Warning,
            Pharmacies_Management,
            Practice,
            CyreVel,
            Print_Layouts,
            Procedure_Categories_Management,
            Procedure_Codes_Management,
            Providers_Management,
            Recycle_Bin_Management,
            Referring_Physicians_Management,
            Reports,
            Review_of_Systems,
            RiskAssessment_Management,
            Schedule_Reason_Management,
            Schedule_Resources_Management,
            Schedule_Room,
            Schedule_Status_Management,
            Schedules_Management,
            Schools_Management,
            Specimen_Source,
            Tasks_Management,
            Text_Lab_Categories,
            Tools,
            TransactionType_Management,
            Updox,
            User_Group_Management,
            User_Management,
            WorkFlow,
        }
        
        #endregion
        
        /// <summary>
        /// This shared instance exists only so the static GetItemName can reach the instance
        /// ItemName switch. That lookup never reads mStorage or windowsIdentity, so the connection
        /// string given here has no effect on the names returned.
        /// </summary>
        private static readonly CheckAccessHelper _instance = new CheckAccessHelper(string.Empty);
        
        /// <summary>
        /// An auxiliary method to retrieve Operations item name using an instance of CheckAccessHelper.
        /// </summary>
        /// <param name="operation">An Operation mnemonic name.</param>
        /// <returns>A string value containing the Operation item name.</returns>
        public static string GetItemName(Operation operation)
        {
            // This goes through the instance's virtual ItemName(Operation). Because _instance is
            // always a plain CheckAccessHelper, a subclass override of ItemName is never used
            // here, and this result can differ from what an overriding instance would check.
            return _instance.ItemName(operation);
        }

        #region Constructor
        
        /// <summary>
        /// Create a new instance of CheckAccessHelper using the storage connection string and a Windows identity.
        /// </summary>
        /// <param name="storageConnectionString">The SQL Server storage connection string.</param>
        /// <param name="windowsIdentity">A WindowsIdentity object reference.</param>
        public CheckAccessHelper(string storageConnectionString, WindowsIdentity windowsIdentity)
        {
            // This constructor is the one to use for the current-user CheckAccess and
            // GetAuthorizationType overloads, since only it fills windowsIdentity. The identity
            // reference is kept as given, so the caller decides how long it stays valid.
            mStorage = new SqlAzManStorage(storageConnectionString);
            this.windowsIdentity = windowsIdentity;
        }
        
        /// <summary>
        /// Create a new instance of CheckAccessHelper using the storage connection string.
        /// </summary>
        /// <param name="storageConnectionString">The SQL Server storage connection string.</param>
        public CheckAccessHelper(string storageConnectionString)
        {
            // windowsIdentity stays unset here. Only the overloads that take a database user name
            // or an IAzManSid get a subject from their own arguments.
            mStorage = new SqlAzManStorage(storageConnectionString);
        }
        #endregion
        
        /// <summary>
        /// Gets the storage access implementation.
        /// </summary>
        public virtual IAzManStorage Storage { get { return mStorage; } }

        /// <summary>
        /// An auxiliary method that call OpenConnection method of Storage object.
        /// It is a shorthand to be used when multiple calls are made.
        /// Note that you have to call CloseConnection before the object is disposed.
        /// </summary>
        public virtual void OpenConnection()
        {
            // Pair each call with CloseConnection. Checks made between the two share the opened
            // connection instead of each managing its own.
            mStorage.OpenConnection();
        }

        /// <summary>
        /// An auxiliary method that call CloseConnection method of Storage object.
        /// </summary>
        public virtual void CloseConnection()
        {
            // Call this after the matching OpenConnection, including when a check in between
            // throws.
            mStorage.CloseConnection();
        }
        
        /// <summary>
        /// An auxiliary method to retrieve Tasks item name.
        /// </summary>
        /// <param name="task">An Task mnemonic name.</param>
        /// <returns>A string value containing the Task item name.</returns>
        public virtual string ItemName(Task task)
        {
            // Most cases return the member name unchanged. The returned strings must stay equal to
            // the item names in the store, so a task renamed in the store must be changed here,
            // not in the enum.
            switch (task)
            {
                case Task.Age_Range_Format: 
                    return "Age_Range_Format";
                case Task.Allergy_Management: 
                    return "Allergy_Management";
                case Task.Archive_or_Unarchive_Patients: 
                    return "Archive_or_Unarchive_Patients";
                case Task.Attorneys_Management: 
                    return "Attorneys_Management";
                case Task.Category_1_Management: 
                    return "Category_1_Management";
                case Task.Category_2_Management: 
                    return "Category_2_Management";
                case Task.CC: 
                    return "CC";
                case Task.CCDA: 
                    return "CCDA";
                case Task.Chart_Summary_Management: 
                    return "Chart_Summary_Management";
                case Task.ChartTabs: 
                    return "ChartTabs";
                case Task.ChiefComplaint_Management: 
                    return "ChiefComplaint_Management";
                // The stored name has spaces, e.g. Task.Clinical_Assessment_System is checked as
                // "Clinical Assessment System". Do not normalise this to underscores unless the
                // store item is renamed too.
                case Task.Clinical_Assessment_System: 
                    return "Clinical Assessment System";
                case Task.ClinicalAssessment: 
                    return "ClinicalAssessment";
                case Task.ClinicalEncounter_Type: 
                    return "ClinicalEncounter_Type";
                case Task.Common_Medication_List_Management: 
                    return "Common_Medication_List_Management";
                case Task.Configuration: 
                    return "Configuration";
                case Task.Custom: 
                    return "Custom";
                case Task.Custom_Fields: 
                    return "Custom_Fields";
                case Task.Dashboard_Management: 
                    return "Dashboard_Management";
                case Task.Default_Patients: 
                    return "Default_Patients";
                case Task.Defaults: 
                    return "Defaults";
                case Task.Diagnosis_Categories_Management: 
                    return "Diagnosis_Categories_Management";
                case Task.Diagnosis_Codes_Management: 
                    return "Diagnosis_Codes_Management";
                case Task.Dictionaries: 
                    return "Dictionaries";
                case Task.DrFirst: 
                    return "DrFirst";
                case Task.Electronic_Superbill_Management: 
                    return "Electronic_Superbill_Management";
                case Task.Employers_Management: 
                    return "Employers_Management";
                case Task.Facilities_Management: 
                    return "Facilities_Management";
                case Task.FHIRUsers: 
                    return "FHIRUsers";
                case Task.Flow_Charts: 
                    return "Flow_Charts";
                case Task.Guarantors_Management: 
                    return "Guarantors_Management";
                case Task.Guides: 
                    return "Guides";
                case Task.Help: 
                    return "Help";
                case Task.HL7: 
                    return "HL7";
                case Task.HL7_Connection: 
                    return "HL7_Connection";
                case Task.HM_Guides: 
                    return "HM_Guides";
                case Task.HM_Items: 
                    return "HM_Items";
                case Task.HM_Management: 
                    return "HM_Management";
                case Task.HPI: 
                    return "HPI";
                case Task.Immunization: 
                    return "Immunization";
                case Task.Immunization_Location: 
                    return "Immunization_Location";
                case Task.Immunization_Management: 
                    return "Immunization_Management";
                case Task.Insurances_Management: 
                    return "Insurances_Management";
                case Task.Lab_AbnormalFlag: 
                    return "Lab_AbnormalFlag";
                case Task.Lab_Category: 
                    return "Lab_Category";
                case Task.Lab_Data_Types: 
                    return "Lab_Data_Types";
                case Task.Lab_Facilities_Management: 
                    return "Lab_Facilities_Management";
                case Task.Lab_Guides: 
                    return "Lab_Guides";
                case Task.Lab_Management: 
                    return "Lab_Management";
                case Task.Lab_Names: 
                    return "Lab_Names";
                case Task.Lab_ReportName: 
                    return "Lab_ReportName";
                case Task.Layouts: 
                    return "Layouts";
                case Task.Letter_Guides: 
                    return "Letter_Guides";
                case Task.Letter_Management: 
                    return "Letter_Management";
                case Task.Letter_Type: 
                    return "Letter_Type";
                case Task.Locations_Management: 
                    return "Locations_Management";
                case Task.Lytec: 
                    return "Lytec";
                case Task.Macro_Expressions: 
                    return "Macro_Expressions";
                case Task.Medication_Management: 
                    return "Medication_Management";
                case Task.Multimedia: 
                    return "Multimedia";
                case Task.Multimedia_Categories: 
                    return "Multimedia_Categories";
                case Task.Note_Codes: 
                    return "Note_Codes";
                case Task.Note_Guides: 
                    return "Note_Guides";
                case Task.Note_Management: 
                    return "Note_Management";
                case Task.Note_Type: 
                    return "Note_Type";
                case Task.Notes_Configuration: 
                    return "Notes_Configuration";
                case Task.Order_Guides: 
                    return "Order_Guides";
                case Task.Organism: 
                    return "Organism";
                case Task.Patient_AlcoholUse: 
                    return "Patient_AlcoholUse";
                case Task.Patient_Allergy: 
                    return "Patient_Allergy";
                case Task.Patient_Amendment: 
                    return "Patient_Amendment";
                case Task.Patient_CarePlan: 
                    return "Patient_CarePlan";
                case Task.Patient_CarePlanEducation: 
                    return "Patient_CarePlanEducation";
                case Task.Patient_CarePlanInstruction: 
                    return "Patient_CarePlanInstruction";
                case Task.Patient_CarePlanProvider: 
                    return "Patient_CarePlanProvider";
                case Task.Patient_CarePlanReferral: 
                    return "Patient_CarePlanReferral";
                case Task.Patient_Chief_Complaint: 
                    return "Patient_Chief_Complaint";
                case Task.Patient_Clinical_Assessment: 
                    return "Patient_Clinical_Assessment";
                case Task.Patient_Clinical_Encounter: 
                    return "Patient_Clinical_Encounter";
                case Task.Patient_Diet: 
                    return "Patient_Diet";
                case Task.Patient_DrugUse: 
                    return "Patient_DrugUse";
                case Task.Patient_Exercise: 
                    return "Patient_Exercise";
                case Task.Patient_FamilyHistory: 
                    return "Patient_FamilyHistory";
                case Task.Patient_General: 
                    return "Patient_General";
                case Task.Patient_HM: 
                    return "Patient_HM";
                case Task.Patient_Immunization: 
                    return "Patient_Immunization";
                case Task.Patient_Implantable_Devices_Management: 
                    return "Patient_Implantable_Devices_Management";
                case Task.Patient_Lab: 
                    return "Patient_Lab";
                case Task.Patient_Letter: 
                    return "Patient_Letter";
                case Task.Patient_Management: 
                    return "Patient_Management";
                case Task.Patient_Medication: 
                    return "Patient_Medication";
                case Task.Patient_Multimedia: 
                    return "Patient_Multimedia";
                case Task.Patient_Notes: 
                    return "Patient_Notes";
                case Task.Patient_Order: 
                    return "Patient_Order";
                case Task.Patient_PastIllness: 
                    return "Patient_PastIllness";
                case Task.Patient_PastSurgery: 
                    return "Patient_PastSurgery";
                case Task.Patient_Problem: 
                    return "Patient_Problem";
                case Task.Patient_SocalHistory: 
                    return "Patient_SocalHistory";
                case Task.Patient_TeleHealth: 
                    return "Patient_TeleHealth";
                case Task.Patient_Text_Lab: 
                    return "Patient_Text_Lab";
                case Task.Patient_TobaccoUse: 
                    return "Patient_TobaccoUse";
                case Task.Patient_Vital: 
                    return "Patient_Vital";
                case Task.Patient_Warning: 
                    return "Patient_Warning";
                case Task.Pharmacies_Management: 
                    return "Pharmacies_Management";
                case Task.Practice: 
                    return "Practice";
                case Task.CyreVel: 
                    return "CyreVel";
                case Task.Print_Layouts: 
                    return "Print_Layouts";
                case Task.Procedure_Categories_Management: 
                    return "Procedure_Categories_Management";
                case Task.Procedure_Codes_Management: 
                    return "Procedure_Codes_Management";
                case Task.Providers_Management: 
                    return "Providers_Management";
                case Task.Recycle_Bin_Management: 
                    return "Recycle_Bin_Management";
                case Task.Referring_Physicians_Management: 
                    return "Referring_Physicians_Management";
                case Task.Reports: 
                    return "Reports";
                case Task.Review_of_Systems: 
                    return "Review_of_Systems";
                case Task.RiskAssessment_Management: 
                    return "RiskAssessment_Management";
                case Task.Schedule_Reason_Management: 
                    return "Schedule_Reason_Management";
                case Task.Schedule_Resources_Management: 
                    return "Schedule_Resources_Management";
                case Task.Schedule_Room: 
                    return "Schedule_Room";
                case Task.Schedule_Status_Management: 
                    return "Schedule_Status_Management";
                case Task.Schedules_Management: 
                    return "Schedules_Management";
                case Task.Schools_Management: 
                    return "Schools_Management";
                case Task.Specimen_Source: 
                    return "Specimen_Source";
                case Task.Tasks_Management: 
                    return "Tasks_Management";
                case Task.Text_Lab_Categories: 
                    return "Text_Lab_Categories";
                case Task.Tools: 
                    return "Tools";
                case Task.TransactionType_Management: 
                    return "TransactionType_Management";
                case Task.Updox: 
                    return "Updox";
                case Task.User_Group_Management: 
                    return "User_Group_Management";
                case Task.User_Management: 
                    return "User_Management";
                case Task.WorkFlow: 
                    return "WorkFlow";
                // This is reached only for values outside the listed members, such as an int cast
                // to Task or a member added without a case. No storage call is made in that case.
                default:
                    throw new System.ArgumentException("Unknown Task name", "task");
            }
        }
        
        /// <summary>
        /// An auxiliary method to retrieve Operations item name.
        /// </summary>
        /// <param name="operation">An Operation mnemonic name.</param>
        /// <returns>A string value containing the Operation item name.</returns>
        public virtual string ItemName(Operation operation)
        {
            // The strings returned here are the item names sent to NetSqlAzMan. A few differ from
            // their enum member by spaces or a slash, and those must keep matching the store
            // exactly.
            switch (operation)
            {
                // The stored name contains a slash and spaces and is spelled as returned, e.g.
                // Adopted_Family_History_Unknow is checked as "Adopted/Family History Unknow".
                // Changing the spelling here alone would point the check at an item that does not
                // exist.
                case Operation.Adopted_Family_History_Unknow: 
                    return "Adopted/Family History Unknow";
                case Operation.Archive_Patients: 
                    return "Archive_Patients";
                case Operation.Audit_Patient_Letter: 
                    return "Audit_Patient_Letter";
                case Operation.Audit_Patient_Notes: 
                    return "Audit_Patient_Notes";
                case Operation.Audit_Trail: 
                    return "Audit_Trail";
                case Operation.Audit_Trail_Report: 
                    return "Audit_Trail_Report";
                case Operation.Automated_Quality_Calculation: 
                    return "Automated_Quality_Calculation";
                case Operation.Backup_Database: 
                    return "Backup_Database";
                case Operation.Backup_Settings: 
                    return "Backup_Settings";
                case Operation.Bulk_Image_Import: 
                    return "Bulk_Image_Import";
                case Operation.Change_User_Password: 
                    return "Change_User_Password";
                case Operation.Chart_Access_Management: 
                    return "Chart_Access_Management";
                case Operation.Chart_Summary: 
                    return "Chart_Summary";
                case Operation.Clinical_Quality_Measures_Report: 
                    return "Clinical_Quality_Measures_Report";
                // The stored names for the Clinical Assessment System operations use spaces; the
                // Create, Delete, Retrieve and Update cases all follow this form.
                case Operation.Create_Clinical_Assessment_System: 
                    return "Create Clinical Assessment System";
                case Operation.Create_Age_Range_Format: 
                    return "Create_Age_Range_Format";
                case Operation.Create_Allergy: 
                    return "Create_Allergy";
                case Operation.Create_Attorney: 
                    return "Create_Attorney";
                case Operation.Create_Category_1: 
                    return "Create_Category_1";
                case Operation.Create_Category_2: 
                    return "Create_Category_2";
                case Operation.Create_Chart_Summary: 
                    return "Create_Chart_Summary";
                case Operation.Create_ChartTab: 
                    return "Create_ChartTab";
                case Operation.Create_ChiefComplaint: 
                    return "Create_ChiefComplaint";
                case Operation.Create_ClinicalAssessment: 
                    return "Create_ClinicalAssessment";
                case Operation.Create_ClinicalEncounter_Type: 
                    return "Create_ClinicalEncounter_Type";
                case Operation.Create_Common_Medication_List: 
                    return "Create_Common_Medication_List";
                case Operation.Create_Dashboard: 
                    return "Create_Dashboard";
                case Operation.Create_Diagnosis_Categories: 
                    return "Create_Diagnosis_Categories";
                case Operation.Create_Diagnosis_Code: 
                    return "Create_Diagnosis_Code";
                case Operation.Create_Electronic_Superbill: 
                    return "Create_Electronic_Superbill";
                case Operation.Create_Employer: 
                    return "Create_Employer";
                case Operation.Create_Facility: 
                    return "Create_Facility";
                case Operation.Create_FHIRUser: 
                    return "Create_FHIRUser";
                case Operation.Create_Flow_Charts: 
                    return "Create_Flow_Charts";
                case Operation.Create_Guarantor: 
                    return "Create_Guarantor";
                case Operation.Create_HL7_Connection: 
                    return "Create_HL7_Connection";
                case Operation.Create_HM_Guides: 
                    return "Create_HM_Guides";
                case Operation.Create_HM_Items: 
                    return "Create_HM_Items";
                case Operation.Create_HPI: 
                    return "Create_HPI";
                case Operation.Create_Immunization: 
                    return "Create_Immunization";
                case Operation.Create_Immunization_Location: 
                    return "Create_Immunization_Location";
                case Operation.Create_Insurance_Company: 
                    return "Create_Insurance_Company";
                case Operation.Create_Lab: 
                    return "Create_Lab";
                case Operation.Create_Lab_AbnormalFlag: 
                    return "Create_Lab_AbnormalFlag";
                case Operation.Create_Lab_Category: 
                    return "Create_Lab_Category";
                case Operation.Create_Lab_Data_Type: 
                    return "Create_Lab_Data_Type";
                case Operation.Create_Lab_Facilities: 
                    return "Create_Lab_Facilities";
                case Operation.Create_Lab_Guides: 
                    return "Create_Lab_Guides";
                case Operation.Create_Lab_Name: 
                    return "Create_Lab_Name";
                case Operation.Create_Lab_ReportName: 
                    return "Create_Lab_ReportName";
                case Operation.Create_Letter: 
                    return "Create_Letter";
                case Operation.Create_Letter_Type: 
                    return "Create_Letter_Type";
                case Operation.Create_Location: 
                    return "Create_Location";
                case Operation.Create_Macro_Expressions: 
                    return "Create_Macro_Expressions";
                case Operation.Create_Medication: 
                    return "Create_Medication";
                case Operation.Create_Multimedia: 
                    return "Create_Multimedia";
                case Operation.Create_Multimedia_Categories: 
                    return "Create_Multimedia_Categories";
                case Operation.Create_Note_Codes: 
                    return "Create_Note_Codes";
                case Operation.Create_Note_Guides: 
                    return "Create_Note_Guides";
                case Operation.Create_Note_Type: 
                    return "Create_Note_Type";
                case Operation.Create_Order_Guides: 
                    return "Create_Order_Guides";
                case Operation.Create_Organism: 
                    return "Create_Organism";
                case Operation.Create_Patient: 
                    return "Create_Patient";
                case Operation.Create_Patient_AlcoholUse: 
                    return "Create_Patient_AlcoholUse";
                case Operation.Create_Patient_Allergy: 
                    return "Create_Patient_Allergy";
                case Operation.Create_Patient_Amendment: 
                    return "Create_Patient_Amendment";
                case Operation.Create_Patient_CarePlan: 
                    return "Create_Patient_CarePlan";
                case Operation.Create_Patient_CarePlanEducation: 
                    return "Create_Patient_CarePlanEducation";
                case Operation.Create_Patient_CarePlanInstruction: 
                    return "Create_Patient_CarePlanInstruction";
                case Operation.Create_Patient_CarePlanProvider: 
                    return "Create_Patient_CarePlanProvider";
                case Operation.Create_Patient_CarePlanReferral: 
                    return "Create_Patient_CarePlanReferral";
                case Operation.Create_Patient_Chief_Complaint: 
                    return "Create_Patient_Chief_Complaint";
                case Operation.Create_Patient_Clinical_Assessment: 
                    return "Create_Patient_Clinical_Assessment";
                case Operation.Create_Patient_Clinical_Encounter: 
                    return "Create_Patient_Clinical_Encounter";
                case Operation.Create_Patient_Diet: 
                    return "Create_Patient_Diet";
                case Operation.Create_Patient_DrugUse: 
                    return "Create_Patient_DrugUse";
                case Operation.Create_Patient_Exercise: 
                    return "Create_Patient_Exercise";
                case Operation.Create_Patient_FamilyMember: 
                    return "Create_Patient_FamilyMember";
                case Operation.Create_Patient_FamilyMemberCondition: 
                    return "Create_Patient_FamilyMemberCondition";
                case Operation.Create_Patient_HM: 
                    return "Create_Patient_HM";
                case Operation.Create_Patient_Immunization: 
                    return "Create_Patient_Immunization";
                case Operation.Create_Patient_Implantable_Devices: 
                    return "Create_Patient_Implantable_Devices";
                case Operation.Create_Patient_Lab: 
                    return "Create_Patient_Lab";
                case Operation.Create_Patient_Letter: 
                    return "Create_Patient_Letter";
                case Operation.Create_Patient_Medication: 
                    return "Create_Patient_Medication";
                case Operation.Create_Patient_Multimedia: 
                    return "Create_Patient_Multimedia";
                case Operation.Create_Patient_Notes: 
                    return "Create_Patient_Notes";
                case Operation.Create_Patient_Order: 
                    return "Create_Patient_Order";
                case Operation.Create_Patient_PastIllness: 
                    return "Create_Patient_PastIllness";
                case Operation.Create_Patient_PastSurgery: 
                    return "Create_Patient_PastSurgery";
                case Operation.Create_Patient_Problem: 
                    return "Create_Patient_Problem";
                case Operation.Create_Patient_TeleHealth: 
                    return "Create_Patient_TeleHealth";
                case Operation.Create_Patient_Text_Lab: 
                    return "Create_Patient_Text_Lab";
                case Operation.Create_Patient_TobaccoUse: 
                    return "Create_Patient_TobaccoUse";
                case Operation.Create_Patient_Vital: 
                    return "Create_Patient_Vital";
                case Operation.Create_Patient_Warning: 
                    return "Create_Patient_Warning";
                case Operation.Create_Pharmacy: 
                    return "Create_Pharmacy";
                case Operation.Create_Print_Layouts: 
                    return "Create_Print_Layouts";
                case Operation.Create_Procedure_Categories: 
                    return "Create_Procedure_Categories";
                case Operation.Create_Procedure_Code: 
                    return "Create_Procedure_Code";
                case Operation.Create_Provider: 
                    return "Create_Provider";
                case Operation.Create_Referring_Physician: 
                    return "Create_Referring_Physician";
                case Operation.Create_Review_of_Systems: 
                    return "Create_Review_of_Systems";
                case Operation.Create_RiskAssessment: 
                    return "Create_RiskAssessment";
                case Operation.Create_Schedule: 
                    return "Create_Schedule";
                case Operation.Create_Schedule_Reasons: 
                    return "Create_Schedule_Reasons";
                case Operation.Create_Schedule_Resources: 
                    return "Create_Schedule_Resources";
                case Operation.Create_Schedule_Room: 
                    return "Create_Schedule_Room";
                case Operation.Create_Schedule_Status: 
                    return "Create_Schedule_Status";
                case Operation.Create_School: 
                    return "Create_School";
                case Operation.Create_Specimen_Source: 
                    return "Create_Specimen_Source";
                case Operation.Create_Tasks: 
                    return "Create_Tasks";
                case Operation.Create_Text_Lab_Categories: 
                    return "Create_Text_Lab_Categories";
                case Operation.Create_TransactionType: 
                    return "Create_TransactionType";
                case Operation.Create_User: 
                    return "Create_User";
                case Operation.Create_User_Group: 
                    return "Create_User_Group";
                case Operation.Create_Work_Flow: 
                    return "Create_Work_Flow";
                case Operation.Custom_Shortcuts: 
                    return "Custom_Shortcuts";
                case Operation.Default_Allergy: 
                    return "Default_Allergy";
                case Operation.Default_Demographic: 
                    return "Default_Demographic";
                case Operation.Default_Immunization: 
                    return "Default_Immunization";
                case Operation.Default_Prescription: 
                    return "Default_Prescription";
                case Operation.Default_Problem: 
                    return "Default_Problem";
                case Operation.Default_Social_History: 
                    return "Default_Social_History";
                case Operation.Default_Vital: 
                    return "Default_Vital";
                case Operation.Delete_Clinical_Assessment_System: 
                    return "Delete Clinical Assessment System";
                case Operation.Delete_Age_Range_Format: 
                    return "Delete_Age_Range_Format";
                case Operation.Delete_Allergy: 
                    return "Delete_Allergy";
                case Operation.Delete_Attorney: 
                    return "Delete_Attorney";
                case Operation.Delete_Category_1: 
                    return "Delete_Category_1";
                case Operation.Delete_Category_2: 
                    return "Delete_Category_2";
                case Operation.Delete_Chart_Summary: 
                    return "Delete_Chart_Summary";
                case Operation.Delete_ChartTab: 
                    return "Delete_ChartTab";
                case Operation.Delete_ChiefComplaint: 
                    return "Delete_ChiefComplaint";
                case Operation.Delete_ClinicalAssessment: 
                    return "Delete_ClinicalAssessment";
                case Operation.Delete_ClinicalEncounter_Type: 
                    return "Delete_ClinicalEncounter_Type";
                case Operation.Delete_Common_Medication_List: 
                    return "Delete_Common_Medication_List";
                case Operation.Delete_Dashboard: 
                    return "Delete_Dashboard";
                case Operation.Delete_Diagnosis_Categories: 
                    return "Delete_Diagnosis_Categories";
                case Operation.Delete_Diagnosis_Code: 
                    return "Delete_Diagnosis_Code";
                case Operation.Delete_Electronic_Superbill: 
                    return "Delete_Electronic_Superbill";
                case Operation.Delete_Employer: 
                    return "Delete_Employer";
                case Operation.Delete_Facility: 
                    return "Delete_Facility";
                case Operation.Delete_FHIRUser: 
                    return "Delete_FHIRUser";
                case Operation.Delete_Flow_Charts: 
                    return "Delete_Flow_Charts";
                case Operation.Delete_Guarantor: 
                    return "Delete_Guarantor";
                case Operation.Delete_HL7_Connection: 
                    return "Delete_HL7_Connection";
                case Operation.Delete_HM_Guides: 
                    return "Delete_HM_Guides";
                case Operation.Delete_HM_Items: 
                    return "Delete_HM_Items";
                case Operation.Delete_HPI: 
                    return "Delete_HPI";
                case Operation.Delete_Immunization: 
                    return "Delete_Immunization";
                case Operation.Delete_Immunization_Location: 
                    return "Delete_Immunization_Location";
                case Operation.Delete_Insurance_Company: 
                    return "Delete_Insurance_Company";
                case Operation.Delete_Lab: 
                    return "Delete_Lab";
                case Operation.Delete_Lab_AbnormalFlag: 
                    return "Delete_Lab_AbnormalFlag";
                case Operation.Delete_Lab_Category: 
                    return "Delete_Lab_Category";
                case Operation.Delete_Lab_Data_Type: 
                    return "Delete_Lab_Data_Type";
                case Operation.Delete_Lab_Facilities: 
                    return "Delete_Lab_Facilities";
                case Operation.Delete_Lab_Guides: 
                    return "Delete_Lab_Guides";
                case Operation.Delete_Lab_Name: 
                    return "Delete_Lab_Name";
                case Operation.Delete_Lab_ReportName: 
                    return "Delete_Lab_ReportName";
                case Operation.Delete_Letter: 
                    return "Delete_Letter";
                case Operation.Delete_Letter_Type: 
                    return "Delete_Letter_Type";
                case Operation.Delete_Location: 
                    return "Delete_Location";
                case Operation.Delete_Macro_Expressions: 
                    return "Delete_Macro_Expressions";
                case Operation.Delete_Medication: 
                    return "Delete_Medication";
                case Operation.Delete_Multimedia: 
                    return "Delete_Multimedia";
                case Operation.Delete_Multimedia_Categories: 
                    return "Delete_Multimedia_Categories";
                case Operation.Delete_Note_Codes: 
                    return "Delete_Note_Codes";
                case Operation.Delete_Note_Guides: 
                    return "Delete_Note_Guides";
                case Operation.Delete_Note_Type: 
                    return "Delete_Note_Type";
                case Operation.Delete_Order_Guides: 
                    return "Delete_Order_Guides";
                case Operation.Delete_Organism: 
                    return "Delete_Organism";
                case Operation.Delete_Patient: 
                    return "Delete_Patient";
                case Operation.Delete_Patient_AlcoholUse: 
                    return "Delete_Patient_AlcoholUse";
                case Operation.Delete_Patient_Allergy: 
                    return "Delete_Patient_Allergy";
                case Operation.Delete_Patient_Amendment: 
                    return "Delete_Patient_Amendment";
                case Operation.Delete_Patient_CarePlan: 
                    return "Delete_Patient_CarePlan";
                case Operation.Delete_Patient_CarePlanEducation: 
                    return "Delete_Patient_CarePlanEducation";
                case Operation.Delete_Patient_CarePlanInstruction: 
                    return "Delete_Patient_CarePlanInstruction";
                case Operation.Delete_Patient_CarePlanProvider: 
                    return "Delete_Patient_CarePlanProvider";
                case Operation.Delete_Patient_CarePlanReferral: 
                    return "Delete_Patient_CarePlanReferral";
                case Operation.Delete_Patient_Chief_Complaint: 
                    return "Delete_Patient_Chief_Complaint";
                case Operation.Delete_Patient_Clinical_Assessment: 
                    return "Delete_Patient_Clinical_Assessment";
                case Operation.Delete_Patient_Clinical_Encounter: 
                    return "Delete_Patient_Clinical_Encounter";
                case Operation.Delete_Patient_Diet: 
                    return "Delete_Patient_Diet";
                case Operation.Delete_Patient_DrugUse: 
                    return "Delete_Patient_DrugUse";
                case Operation.Delete_Patient_Exercise: 
                    return "Delete_Patient_Exercise";
                case Operation.Delete_Patient_FamilyMember: 
                    return "Delete_Patient_FamilyMember";
                case Operation.Delete_Patient_FamilyMemberCondition: 
                    return "Delete_Patient_FamilyMemberCondition";
                case Operation.Delete_Patient_HM: 
                    return "Delete_Patient_HM";
                case Operation.Delete_Patient_Immunization: 
                    return "Delete_Patient_Immunization";
                case Operation.Delete_Patient_Implantable_Devices: 
                    return "Delete_Patient_Implantable_Devices";
                case Operation.Delete_Patient_Lab: 
                    return "Delete_Patient_Lab";
                case Operation.Delete_Patient_Letter: 
                    return "Delete_Patient_Letter";
                case Operation.Delete_Patient_Medication: 
                    return "Delete_Patient_Medication";
                case Operation.Delete_Patient_Multimedia: 
                    return "Delete_Patient_Multimedia";
                case Operation.Delete_Patient_Notes: 
                    return "Delete_Patient_Notes";
                case Operation.Delete_Patient_Order: 
                    return "Delete_Patient_Order";
                case Operation.Delete_Patient_PastIllness: 
                    return "Delete_Patient_PastIllness";
                case Operation.Delete_Patient_PastSurgery: 
                    return "Delete_Patient_PastSurgery";
                case Operation.Delete_Patient_Problem: 
                    return "Delete_Patient_Problem";
                case Operation.Delete_Patient_TeleHealth: 
                    return "Delete_Patient_TeleHealth";
                case Operation.Delete_Patient_Text_Lab: 
                    return "Delete_Patient_Text_Lab";
                case Operation.Delete_Patient_TobaccoUse: 
                    return "Delete_Patient_TobaccoUse";
                case Operation.Delete_Patient_Vital: 
                    return "Delete_Patient_Vital";
                case Operation.Delete_Patient_Warning: 
                    return "Delete_Patient_Warning";
                case Operation.Delete_Pharmacy: 
                    return "Delete_Pharmacy";
                case Operation.Delete_Print_Layouts: 
                    return "Delete_Print_Layouts";
                case Operation.Delete_Procedure_Categories: 
                    return "Delete_Procedure_Categories";
                case Operation.Delete_Procedure_Code: 
                    return "Delete_Procedure_Code";
                case Operation.Delete_Provider: 
                    return "Delete_Provider";
                case Operation.Delete_Referring_Physician: 
                    return "Delete_Referring_Physician";
                case Operation.Delete_Review_of_Systems: 
                    return "Delete_Review_of_Systems";
                case Operation.Delete_RiskAssessment: 
                    return "Delete_RiskAssessment";
                case Operation.Delete_Schedule: 
                    return "Delete_Schedule";
                case Operation.Delete_Schedule_Reasons: 
                    return "Delete_Schedule_Reasons";
                case Operation.Delete_Schedule_Resources: 
                    return "Delete_Schedule_Resources";
                case Operation.Delete_Schedule_Room: 
                    return "Delete_Schedule_Room";
                case Operation.Delete_Schedule_Status: 
                    return "Delete_Schedule_Status";
                case Operation.Delete_School: 
                    return "Delete_School";
                case Operation.Delete_Specimen_Source: 
                    return "Delete_Specimen_Source";
                case Operation.Delete_Tasks: 
                    return "Delete_Tasks";
                case Operation.Delete_Text_Lab_Categories: 
                    return "Delete_Text_Lab_Categories";
                case Operation.Delete_TransactionType: 
                    return "Delete_TransactionType";
                case Operation.Delete_User: 
                    return "Delete_User";
                case Operation.Delete_User_Group: 
                    return "Delete_User_Group";
                case Operation.Delete_Work_Flow: 
                    return "Delete_Work_Flow";
                case Operation.Diagnosis_Custom_Fields: 
                    return "Diagnosis_Custom_Fields";
                case Operation.Discontinue_Patient_Medication: 
                    return "Discontinue_Patient_Medication";
                case Operation.DrFirst_ANS_Logs: 
                    return "DrFirst_ANS_Logs";
                case Operation.DrFirst_Data_Exchange: 
                    return "DrFirst_Data_Exchange";
                case Operation.DrFirst_Error_Logs: 
                    return "DrFirst_Error_Logs";
                case Operation.DrFirst_Setting: 
                    return "DrFirst_Setting";
                case Operation.DrFirst_Website: 
                    return "DrFirst_Website";
                case Operation.Employer_Custom_Fields: 
                    return "Employer_Custom_Fields";
                case Operation.Faxes: 
                    return "Faxes";
                case Operation.FHIRRequestLog: 
                    return "FHIRRequestLog";
                case Operation.Formatting: 
                    return "Formatting";
                case Operation.Generate_CCDA: 
                    return "Generate_CCDA";
                case Operation.HealthLanguage_Setting: 
                    return "HealthLanguage_Setting";
                // This stored name uses spaces, unlike the other HL7_ operations.
                case Operation.HL7_Error_Reconciliation: 
                    return "HL7 Error Reconciliation";
                case Operation.HL7_ConnectorSetting: 
                    return "HL7_ConnectorSetting";
                case Operation.HL7_Exporter: 
                    return "HL7_Exporter";
                case Operation.HL7_IntervalSetting: 
                    return "HL7_IntervalSetting";
                case Operation.Import_Patient: 
                    return "Import_Patient";
                case Operation.Inactive_Patient_HM: 
                    return "Inactive_Patient_HM";
                case Operation.Incomplete_Order_Report: 
                    return "Incomplete_Order_Report";
                case Operation.Insurance_Company_Custom_Fields: 
                    return "Insurance_Company_Custom_Fields";
                case Operation.Lab_Other_info: 
                    return "Lab_Other_info";
                case Operation.Location_Custom_Fields: 
                    return "Location_Custom_Fields";
                case Operation.Locked_Entities: 
                    return "Locked_Entities";
                case Operation.Log_Settings: 
                    return "Log_Settings";
                case Operation.Lytec_Scheduler: 
                    return "Lytec_Scheduler";
                case Operation.Merge_Patients: 
                    return "Merge_Patients";
                case Operation.Messages: 
                    return "Messages";
                case Operation.Messaging_Management: 
                    return "Messaging_Management";
                case Operation.Messaging_Management_Guides: 
                    return "Messaging_Management_Guides";
                case Operation.Move_Current_Patient_Lab: 
                    return "Move_Current_Patient_Lab";
                case Operation.Move_Patient_Implantable_Devices: 
                    return "Move_Patient_Implantable_Devices";
                case Operation.Move_Patient_Medication: 
                    return "Move_Patient_Medication";
                case Operation.Move_Patient_Problem: 
                    return "Move_Patient_Problem";
                case Operation.Multimedia_Storage_Setting: 
                    return "Multimedia_Storage_Setting";
                // This stored name uses spaces, while the neighbouring No_ operations keep their
                // underscores.
                case Operation.No_Active_Major_Problems: 
                    return "No Active Major Problems";
                case Operation.No_Current_Medications: 
                    return "No_Current_Medications";
                case Operation.No_Known_Drug_Allergies: 
                    return "No_Known_Drug_Allergies";
                case Operation.Note_Macros: 
                    return "Note_Macros";
                case Operation.Options: 
                    return "Options";
                case Operation.Parsing_CCDA: 
                    return "Parsing_CCDA";
                case Operation.Patient_Clinical_Custom_Fields: 
                    return "Patient_Clinical_Custom_Fields";
                case Operation.Patient_Data: 
                    return "Patient_Data";
                case Operation.Patient_Demographics_Custom_Fields: 
                    return "Patient_Demographics_Custom_Fields";
                case Operation.Patient_Lab_Graph: 
                    return "Patient_Lab_Graph";
                case Operation.Patient_List_Report: 
                    return "Patient_List_Report";
                case Operation.Patient_Order_Custom_Fields: 
                    return "Patient_Order_Custom_Fields";
                case Operation.Patient_Past_Illness_Custom_Fields: 
                    return "Patient_Past_Illness_Custom_Fields";
                case Operation.Patient_Past_MedicationHXOther_Custom_Fields: 
                    return "Patient_Past_MedicationHXOther_Custom_Fields";
                case Operation.Patient_Past_Surgery_Custom_Fields: 
                    return "Patient_Past_Surgery_Custom_Fields";
                case Operation.Patient_Social_History_Custom_Fields: 
                    return "Patient_Social_History_Custom_Fields";
                case Operation.Patient_Vital_Graph: 
                    return "Patient_Vital_Graph";
                case Operation.Practice_Setting: 
                    return "Practice_Setting";
                case Operation.CyreVel_Configuration: 
                    return "CyreVel_Configuration";
                case Operation.CyreVel_EndPointOAuth: 
                    return "CyreVel_EndPointOAuth";
                case Operation.CyreVel_Log: 
                    return "CyreVel_Log";
                case Operation.CyreVel_SchedulerTrigger: 
                    return "CyreVel_SchedulerTrigger";
                case Operation.CyreVel_Website: 
                    return "CyreVel_Website";
                case Operation.Preference: 
                    return "Preference";
                case Operation.Print_Full_Chart: 
                    return "Print_Full_Chart";
                case Operation.Print_Patient_Allergy: 
                    return "Print_Patient_Allergy";
                case Operation.Print_Patient_Amendment: 
                    return "Print_Patient_Amendment";
                case Operation.Print_Patient_CarePlan: 
                    return "Print_Patient_CarePlan";
                case Operation.Print_Patient_CarePlanEducation: 
                    return "Print_Patient_CarePlanEducation";
                case Operation.Print_Patient_CarePlanInstruction: 
                    return "Print_Patient_CarePlanInstruction";
                case Operation.Print_Patient_CarePlanProvider: 
                    return "Print_Patient_CarePlanProvider";
                case Operation.Print_Patient_CarePlanReferral: 
                    return "Print_Patient_CarePlanReferral";
                case Operation.Print_Patient_Chief_Complaint: 
                    return "Print_Patient_Chief_Complaint";
                case Operation.Print_Patient_Clinical_Encounter: 
                    return "Print_Patient_Clinical_Encounter";
                case Operation.Print_Patient_HM: 
                    return "Print_Patient_HM";
                case Operation.Print_Patient_Immunization: 
                    return "Print_Patient_Immunization";
                case Operation.Print_Patient_Implantable_Devices: 
                    return "Print_Patient_Implantable_Devices";
                case Operation.Print_Patient_Lab: 
                    return "Print_Patient_Lab";
                case Operation.Print_Patient_Letter: 
                    return "Print_Patient_Letter";
                case Operation.Print_Patient_Medication: 
                    return "Print_Patient_Medication";
                case Operation.Print_Patient_Notes: 
                    return "Print_Patient_Notes";
                case Operation.Print_Patient_Order: 
                    return "Print_Patient_Order";
                case Operation.Print_Patient_Problem: 
                    return "Print_Patient_Problem";
                case Operation.Print_Patient_Text_Lab: 
                    return "Print_Patient_Text_Lab";
                case Operation.Print_Patient_Vital: 
                    return "Print_Patient_Vital";
                case Operation.Print_Schedule: 
                    return "Print_Schedule";
                case Operation.Procedure_Custom_Fields: 
                    return "Procedure_Custom_Fields";
                case Operation.Profile_Storage_Setting: 
                    return "Profile_Storage_Setting";
                case Operation.Provider_Custom_Fields: 
                    return "Provider_Custom_Fields";
                case Operation.Referring_Physician_Custom_Fields: 
                    return "Referring_Physician_Custom_Fields";
                case Operation.RefillRequests: 
                    return "RefillRequests";
                case Operation.Restore_Recycle_Bin: 
                    return "Restore_Recycle_Bin";
                case Operation.Retrieve_Clinical_Assessment_System: 
                    return "Retrieve Clinical Assessment System";
                case Operation.Retrieve_Accounting: 
                    return "Retrieve_Accounting";
                case Operation.Retrieve_Age_Range_Format: 
                    return "Retrieve_Age_Range_Format";
                case Operation.Retrieve_Allergy: 
                    return "Retrieve_Allergy";
                case Operation.Retrieve_Attorney: 
                    return "Retrieve_Attorney";
                case Operation.Retrieve_Category_1: 
                    return "Retrieve_Category_1";
                case Operation.Retrieve_Category_2: 
                    return "Retrieve_Category_2";
                case Operation.Retrieve_Chart_Summary: 
                    return "Retrieve_Chart_Summary";
                case Operation.Retrieve_ChartTab: 
                    return "Retrieve_ChartTab";
                case Operation.Retrieve_ChiefComplaint: 
                    return "Retrieve_ChiefComplaint";
                case Operation.Retrieve_ClinicalAssessment: 
                    return "Retrieve_ClinicalAssessment";
                case Operation.Retrieve_ClinicalEncounter_Type: 
                    return "Retrieve_ClinicalEncounter_Type";
                case Operation.Retrieve_Common_Medication_List: 
                    return "Retrieve_Common_Medication_List";
                case Operation.Retrieve_Dashboard: 
                    return "Retrieve_Dashboard";
                case Operation.Retrieve_Diagnosis_Categories: 
                    return "Retrieve_Diagnosis_Categories";
                case Operation.Retrieve_Diagnosis_Code: 
                    return "Retrieve_Diagnosis_Code";
                case Operation.Retrieve_Electronic_Superbill: 
                    return "Retrieve_Electronic_Superbill";
                case Operation.Retrieve_Employer: 
                    return "Retrieve_Employer";
                case Operation.Retrieve_Facility: 
                    return "Retrieve_Facility";
                case Operation.FHIRSetting: 
                    return "FHIRSetting";
                case Operation.Retrieve_Flow_Charts: 
                    return "Retrieve_Flow_Charts";
                case Operation.Retrieve_Guarantor: 
                    return "Retrieve_Guarantor";
                case Operation.Retrieve_HL7_Connection: 
                    return "Retrieve_HL7_Connection";
                case Operation.Retrieve_HM_Guides: 
                    return "Retrieve_HM_Guides";
                case Operation.Retrieve_HM_Items: 
                    return "Retrieve_HM_Items";
                case Operation.Retrieve_HPI: 
                    return "Retrieve_HPI";
                case Operation.Retrieve_Immunization: 
                    return "Retrieve_Immunization";
                case Operation.Retrieve_Immunization_Location: 
                    return "Retrieve_Immunization_Location";
                case Operation.Retrieve_Implantable_Devices: 
                    return "Retrieve_Implantable_Devices";
                case Operation.Retrieve_Insurance_Company: 
                    return "Retrieve_Insurance_Company";
                case Operation.Retrieve_Lab: 
                    return "Retrieve_Lab";
                case Operation.Retrieve_Lab_AbnormalFlag: 
                    return "Retrieve_Lab_AbnormalFlag";
                case Operation.Retrieve_Lab_Category: 
                    return "Retrieve_Lab_Category";
                case Operation.Retrieve_Lab_Data_Type: 
                    return "Retrieve_Lab_Data_Type";
                case Operation.Retrieve_Lab_Facilities: 
                    return "Retrieve_Lab_Facilities";
                case Operation.Retrieve_Lab_Guides: 
                    return "Retrieve_Lab_Guides";
                case Operation.Retrieve_Lab_Name: 
                    return "Retrieve_Lab_Name";
                case Operation.Retrieve_Lab_ReportName: 
                    return "Retrieve_Lab_ReportName";
                case Operation.Retrieve_Letter: 
                    return "Retrieve_Letter";
                case Operation.Retrieve_Letter_Type: 
                    return "Retrieve_Letter_Type";
                case Operation.Retrieve_Location: 
                    return "Retrieve_Location";
                case Operation.Retrieve_Macro_Expressions: 
                    return "Retrieve_Macro_Expressions";
                case Operation.Retrieve_Medication: 
                    return "Retrieve_Medication";
                case Operation.Retrieve_Multimedia: 
                    return "Retrieve_Multimedia";
                case Operation.Retrieve_Multimedia_Categories: 
                    return "Retrieve_Multimedia_Categories";
                case Operation.Retrieve_Note_Codes: 
                    return "Retrieve_Note_Codes";
                case Operation.Retrieve_Note_Guides: 
                    return "Retrieve_Note_Guides";
                case Operation.Retrieve_Note_Type: 
                    return "Retrieve_Note_Type";
                case Operation.Retrieve_Order_Guides: 
                    return "Retrieve_Order_Guides";
                case Operation.Retrieve_Organism: 
                    return "Retrieve_Organism";
                case Operation.Retrieve_Patient: 
                    return "Retrieve_Patient";
                case Operation.Retrieve_Patient_Allergy: 
                    return "Retrieve_Patient_Allergy";
                case Operation.Retrieve_Patient_Amendment: 
                    return "Retrieve_Patient_Amendment";
                case Operation.Retrieve_Patient_CarePlan: 
                    return "Retrieve_Patient_CarePlan";
                case Operation.Retrieve_Patient_CarePlanEducation: 
                    return "Retrieve_Patient_CarePlanEducation";
                case Operation.Retrieve_Patient_CarePlanInstruction: 
                    return "Retrieve_Patient_CarePlanInstruction";
                case Operation.Retrieve_Patient_CarePlanProvider: 
                    return "Retrieve_Patient_CarePlanProvider";
                case Operation.Retrieve_Patient_CarePlanReferral: 
                    return "Retrieve_Patient_CarePlanReferral";
                case Operation.Retrieve_Patient_Chief_Complaint: 
                    return "Retrieve_Patient_Chief_Complaint";
                case Operation.Retrieve_Patient_Clinical_Assessment: 
                    return "Retrieve_Patient_Clinical_Assessment";
                case Operation.Retrieve_Patient_Clinical_Encounter: 
                    return "Retrieve_Patient_Clinical_Encounter";
                case Operation.Retrieve_Patient_HM: 
                    return "Retrieve_Patient_HM";
                case Operation.Retrieve_Patient_Immunization: 
                    return "Retrieve_Patient_Immunization";
                case Operation.Retrieve_Patient_Lab: 
                    return "Retrieve_Patient_Lab";
                case Operation.Retrieve_Patient_Letter: 
                    return "Retrieve_Patient_Letter";
                case Operation.Retrieve_Patient_Medication: 
                    return "Retrieve_Patient_Medication";
                case Operation.Retrieve_Patient_Multimedia: 
                    return "Retrieve_Patient_Multimedia";
                case Operation.Retrieve_Patient_Order: 
                    return "Retrieve_Patient_Order";
                case Operation.Retrieve_Patient_Problem: 
                    return "Retrieve_Patient_Problem";
                case Operation.Retrieve_Patient_TeleHealth: 
                    return "Retrieve_Patient_TeleHealth";
                case Operation.Retrieve_Patient_Vital: 
                    return "Retrieve_Patient_Vital";
                case Operation.Retrieve_Patient_Warning: 
                    return "Retrieve_Patient_Warning";
                case Operation.Retrieve_Pharmacy: 
                    return "Retrieve_Pharmacy";
                case Operation.Retrieve_Print_Layouts: 
                    return "Retrieve_Print_Layouts";
                case Operation.Retrieve_Procedure_Categories: 
                    return "Retrieve_Procedure_Categories";
                case Operation.Retrieve_Procedure_Code: 
                    return "Retrieve_Procedure_Code";
                case Operation.Retrieve_Provider: 
                    return "Retrieve_Provider";
                case Operation.Retrieve_Recycle_Bin: 
                    return "Retrieve_Recycle_Bin";
                case Operation.Retrieve_Referring_Physician: 
                    return "Retrieve_Referring_Physician";
                case Operation.Retrieve_Review_of_Systems: 
                    return "Retrieve_Review_of_Systems";
                case Operation.Retrieve_RiskAssessment: 
                    return "Retrieve_RiskAssessment";
                case Operation.Retrieve_Schedule: 
                    return "Retrieve_Schedule";
                case Operation.Retrieve_Schedule_Reasons: 
                    return "Retrieve_Schedule_Reasons";
                case Operation.Retrieve_Schedule_Resources: 
                    return "Retrieve_Schedule_Resources";
                case Operation.Retrieve_Schedule_Room: 
                    return "Retrieve_Schedule_Room";
                case Operation.Retrieve_Schedule_Status: 
                    return "Retrieve_Schedule_Status";
                case Operation.Retrieve_School: 
                    return "Retrieve_School";
                case Operation.Retrieve_Specimen_Source: 
                    return "Retrieve_Specimen_Source";
                case Operation.Retrieve_Tasks: 
                    return "Retrieve_Tasks";
                case Operation.Retrieve_Text_Lab_Categories: 
                    return "Retrieve_Text_Lab_Categories";
                case Operation.Retrieve_TransactionType: 
                    return "Retrieve_TransactionType";
                case Operation.Retrieve_User: 
                    return "Retrieve_User";
                case Operation.Retrieve_User_Group: 
                    return "Retrieve_User_Group";
                case Operation.Retrieve_Work_Flow: 
                    return "Retrieve_Work_Flow";
                case Operation.Review_Patient_AlcoholUse: 
                    return "Review_Patient_AlcoholUse";
                case Operation.Review_Patient_Allergy: 
                    return "Review_Patient_Allergy";
                case Operation.Review_Patient_CarePlan: 
                    return "Review_Patient_CarePlan";
                case Operation.Review_Patient_CarePlanEducation: 
                    return "Review_Patient_CarePlanEducation";
                case Operation.Review_Patient_CarePlanInstruction: 
                    return "Review_Patient_CarePlanInstruction";
                case Operation.Review_Patient_CarePlanProvider: 
                    return "Review_Patient_CarePlanProvider";
                case Operation.Review_Patient_CarePlanReferral: 
                    return "Review_Patient_CarePlanReferral";
                case Operation.Review_Patient_Diet: 
                    return "Review_Patient_Diet";
                case Operation.Review_Patient_DrugUse: 
                    return "Review_Patient_DrugUse";
                case Operation.Review_Patient_Exercise: 
                    return "Review_Patient_Exercise";
                case Operation.Review_Patient_FamilyMember: 
                    return "Review_Patient_FamilyMember";
                case Operation.Review_Patient_FamilyMemberCondition: 
                    return "Review_Patient_FamilyMemberCondition";
                case Operation.Review_Patient_Lab: 
                    return "Review_Patient_Lab";
                case Operation.Review_Patient_Medication: 
                    return "Review_Patient_Medication";
                case Operation.Review_Patient_PastIllness: 
                    return "Review_Patient_PastIllness";
                case Operation.Review_Patient_PastSurgery: 
                    return "Review_Patient_PastSurgery";
                case Operation.Review_Patient_Problem: 
                    return "Review_Patient_Problem";
                case Operation.Review_Patient_SocalHistory: 
                    return "Review_Patient_SocalHistory";
                case Operation.Review_Patient_TobaccoUse: 
                    return "Review_Patient_TobaccoUse";
                case Operation.Rx_Signature: 
                    return "Rx_Signature";
                case Operation.School_Custom_Fields: 
                    return "School_Custom_Fields";
                case Operation.Server_Setting: 
                    return "Server_Setting";
                case Operation.Show_Sign_Patient_Lab: 
                    return "Show_Sign_Patient_Lab";
                case Operation.Show_Sign_Patient_Notes: 
                    return "Show_Sign_Patient_Notes";
                case Operation.Show_Sign_Patient_Text_Lab: 
                    return "Show_Sign_Patient_Text_Lab";
                case Operation.Shrink_Database: 
                    return "Shrink_Database";
                case Operation.Speech_Recognition: 
                    return "Speech_Recognition";
                case Operation.Super_Bill_Report: 
                    return "Super_Bill_Report";
                // This stored name uses a space, not an underscore.
                case Operation.Sync_Settings: 
                    return "Sync Settings";
                case Operation.Template_Data: 
                    return "Template_Data";
                case Operation.Unarchive_Patients: 
                    return "Unarchive_Patients";
                case Operation.UnReconciled_Labs: 
                    return "UnReconciled_Labs";
                case Operation.Unreviewed_Labs: 
                    return "Unreviewed_Labs";
                case Operation.Unsigned_Notes: 
                    return "Unsigned_Notes";
                case Operation.Update_Clinical_Assessment_System: 
                    return "Update Clinical Assessment System";
                case Operation.Update_Age_Range_Format: 
                    return "Update_Age_Range_Format";
                case Operation.Update_Allergy: 
                    return "Update_Allergy";
                case Operation.Update_Attorney: 
                    return "Update_Attorney";
                case Operation.Update_Category_1: 
                    return "Update_Category_1";
                case Operation.Update_Category_2: 
                    return "Update_Category_2";
                case Operation.Update_Chart_Summary: 
                    return "Update_Chart_Summary";
                case Operation.Update_ChartTab: 
                    return "Update_ChartTab";
                case Operation.Update_ChiefComplaint: 
                    return "Update_ChiefComplaint";
                case Operation.Update_ClinicalAssessment: 
                    return "Update_ClinicalAssessment";
                case Operation.Update_ClinicalEncounter_Type: 
                    return "Update_ClinicalEncounter_Type";
                case Operation.Update_Common_Medication_List: 
                    return "Update_Common_Medication_List";
                case Operation.Update_Dashboard: 
                    return "Update_Dashboard";
                case Operation.Update_Diagnosis_Categories: 
                    return "Update_Diagnosis_Categories";
                case Operation.Update_Diagnosis_Code: 
                    return "Update_Diagnosis_Code";
                case Operation.Update_Electronic_Superbill: 
                    return "Update_Electronic_Superbill";
                case Operation.Update_Employer: 
                    return "Update_Employer";
                case Operation.Update_Facility: 
                    return "Update_Facility";
                case Operation.Update_FHIRUser: 
                    return "Update_FHIRUser";
                case Operation.Update_Flow_Charts: 
                    return "Update_Flow_Charts";
                case Operation.Update_Guarantor: 
                    return "Update_Guarantor";
                case Operation.Update_HL7_Connection: 
                    return "Update_HL7_Connection";
                case Operation.Update_HM_Guides: 
                    return "Update_HM_Guides";
                case Operation.Update_HM_Items: 
                    return "Update_HM_Items";
                case Operation.Update_HPI: 
                    return "Update_HPI";
                case Operation.Update_Immunization: 
                    return "Update_Immunization";
                case Operation.Update_Immunization_Location: 
                    return "Update_Immunization_Location";
                case Operation.Update_Insurance_Company: 
                    return "Update_Insurance_Company";
                case Operation.Update_Lab: 
                    return "Update_Lab";
                case Operation.Update_Lab_AbnormalFlag: 
                    return "Update_Lab_AbnormalFlag";
                case Operation.Update_Lab_Category: 
                    return "Update_Lab_Category";
                case Operation.Update_Lab_Data_Type: 
                    return "Update_Lab_Data_Type";
                case Operation.Update_Lab_Facilities: 
                    return "Update_Lab_Facilities";
                case Operation.Update_Lab_Guides: 
                    return "Update_Lab_Guides";
                case Operation.Update_Lab_Name: 
                    return "Update_Lab_Name";
                case Operation.Update_Lab_ReportName: 
                    return "Update_Lab_ReportName";
                case Operation.Update_Letter: 
                    return "Update_Letter";
                case Operation.Update_Letter_Type: 
                    return "Update_Letter_Type";
                case Operation.Update_Location: 
                    return "Update_Location";
                case Operation.Update_Macro_Expressions: 
                    return "Update_Macro_Expressions";
                case Operation.Update_Medication: 
                    return "Update_Medication";
                case Operation.Update_Multimedia: 
                    return "Update_Multimedia";
                case Operation.Update_Multimedia_Categories: 
                    return "Update_Multimedia_Categories";
                case Operation.Update_Note_Codes: 
                    return "Update_Note_Codes";
                case Operation.Update_Note_Guides: 
                    return "Update_Note_Guides";
                case Operation.Update_Note_Type: 
                    return "Update_Note_Type";
                case Operation.Update_Order_Guides: 
                    return "Update_Order_Guides";
                case Operation.Update_Organism: 
                    return "Update_Organism";
                case Operation.Update_Patient: 
                    return "Update_Patient";
                case Operation.Update_Patient_AlcoholUse: 
                    return "Update_Patient_AlcoholUse";
                case Operation.Update_Patient_Allergy: 
                    return "Update_Patient_Allergy";
                case Operation.Update_Patient_Amendment: 
                    return "Update_Patient_Amendment";
                case Operation.Update_Patient_CarePlan: 
                    return "Update_Patient_CarePlan";
                case Operation.Update_Patient_CarePlanEducation: 
                    return "Update_Patient_CarePlanEducation";
                case Operation.Update_Patient_CarePlanInstruction: 
                    return "Update_Patient_CarePlanInstruction";
                case Operation.Update_Patient_CarePlanProvider: 
                    return "Update_Patient_CarePlanProvider";
                case Operation.Update_Patient_CarePlanReferral: 
                    return "Update_Patient_CarePlanReferral";
                case Operation.Update_Patient_Chief_Complaint: 
                    return "Update_Patient_Chief_Complaint";
                case Operation.Update_Patient_Clinical_Assessment: 
                    return "Update_Patient_Clinical_Assessment";
                case Operation.Update_Patient_Clinical_Encounter: 
                    return "Update_Patient_Clinical_Encounter";
                case Operation.Update_Patient_Diet: 
                    return "Update_Patient_Diet";
                case Operation.Update_Patient_DrugUse: 
                    return "Update_Patient_DrugUse";
                case Operation.Update_Patient_Exercise: 
                    return "Update_Patient_Exercise";
                case Operation.Update_Patient_FamilyMember: 
                    return "Update_Patient_FamilyMember";
                case Operation.Update_Patient_FamilyMemberCondition: 
                    return "Update_Patient_FamilyMemberCondition";
                case Operation.Update_Patient_HM: 
                    return "Update_Patient_HM";
                case Operation.Update_Patient_Immunization: 
                    return "Update_Patient_Immunization";
                case Operation.Update_Patient_Implantable_Devices: 
                    return "Update_Patient_Implantable_Devices";
                case Operation.Update_Patient_Lab: 
                    return "Update_Patient_Lab";
                case Operation.Update_Patient_Letter: 
                    return "Update_Patient_Letter";
                case Operation.Update_Patient_MaritalEmployeeStatus: 
                    return "Update_Patient_MaritalEmployeeStatus";
                case Operation.Update_Patient_Medication: 
                    return "Update_Patient_Medication";
                case Operation.Update_Patient_Multimedia: 
                    return "Update_Patient_Multimedia";
                case Operation.Update_Patient_Notes: 
                    return "Update_Patient_Notes";
                case Operation.Update_Patient_Order: 
                    return "Update_Patient_Order";
                case Operation.Update_Patient_PastIllness: 
                    return "Update_Patient_PastIllness";
                case Operation.Update_Patient_PastSurgery: 
                    return "Update_Patient_PastSurgery";
                case Operation.Update_Patient_Problem: 
                    return "Update_Patient_Problem";
                case Operation.Update_Patient_TeleHealth: 
                    return "Update_Patient_TeleHealth";
                case Operation.Update_Patient_Text_Lab: 
                    return "Update_Patient_Text_Lab";
                case Operation.Update_Patient_TobaccoUse: 
                    return "Update_Patient_TobaccoUse";
                case Operation.Update_Patient_Vital: 
                    return "Update_Patient_Vital";
                case Operation.Update_Patient_Warning: 
                    return "Update_Patient_Warning";
                case Operation.Update_Pharmacy: 
                    return "Update_Pharmacy";
                case Operation.Update_Print_Layouts: 
                    return "Update_Print_Layouts";
                case Operation.Update_Procedure_Categories: 
                    return "Update_Procedure_Categories";
                case Operation.Update_Procedure_Code: 
                    return "Update_Procedure_Code";
                case Operation.Update_Provider: 
                    return "Update_Provider";
                case Operation.Update_Referring_Physician: 
                    return "Update_Referring_Physician";
                case Operation.Update_Review_of_Systems: 
                    return "Update_Review_of_Systems";
                case Operation.Update_RiskAssessment: 
                    return "Update_RiskAssessment";
                case Operation.Update_Schedule: 
                    return "Update_Schedule";
                case Operation.Update_Schedule_Reasons: 
                    return "Update_Schedule_Reasons";
                case Operation.Update_Schedule_Resources: 
                    return "Update_Schedule_Resources";
                case Operation.Update_Schedule_Room: 
                    return "Update_Schedule_Room";
                case Operation.Update_Schedule_Status: 
                    return "Update_Schedule_Status";
                case Operation.Update_School: 
                    return "Update_School";
                case Operation.Update_Specimen_Source: 
                    return "Update_Specimen_Source";
                case Operation.Update_Tasks: 
                    return "Update_Tasks";
                case Operation.Update_Text_Lab_Categories: 
                    return "Update_Text_Lab_Categories";
                case Operation.Update_TransactionType: 
                    return "Update_TransactionType";
                case Operation.Update_User: 
                    return "Update_User";
                case Operation.Update_User_Group: 
                    return "Update_User_Group";
                case Operation.Update_Work_Flow: 
                    return "Update_Work_Flow";
                case Operation.Updox_Faxing: 
                    return "Updox_Faxing";
                case Operation.Updox_Log: 
                    return "Updox_Log";
                case Operation.Updox_Portal: 
                    return "Updox_Portal";
                case Operation.Updox_Settings: 
                    return "Updox_Settings";
                case Operation.Updox_Sync: 
                    return "Updox_Sync";
                // This stored name uses a space, not an underscore.
                case Operation.Value_Mapping: 
                    return "Value Mapping";
                case Operation.View_Patient_Letter: 
                    return "View_Patient_Letter";
                case Operation.View_Patient_Notes: 
                    return "View_Patient_Notes";
                case Operation.Edit_Provider_Signature_Required: 
                    return "Edit_Provider_Signature_Required";
                // This is reached only for values outside the listed members. It throws before any
                // storage call, so callers see ArgumentException, not a Deny.
                case Operation.AMScheduleStatusAdd:
                case Operation.AMScheduleStatusDelete:
                case Operation.AMScheduleStatusEdit:
                case Operation.Administration_Schedule_CanInsert:
                case Operation.Administration_Schedule_CanUpdate:
                case Operation.Administration_Schedule_CanView:
                case Operation.Delete:
                case Operation.EDIT_MEMBERSHIP_SETTING:
                case Operation.Read:
                case Operation.SCHEDULE_ADMIN:
                case Operation.SCHEDULE_EDIT:
                case Operation.Task_Create:
                case Operation.Task_Delete:
                case Operation.Task_Retrieve:
                case Operation.Task_Update:
                case Operation.Write:
                    return operation.ToString();
                default:
                    throw new System.ArgumentException("Unknown Operation name", "operation");
            }
        }
        
        #region Check Access
        
        /// <summary>
        /// Check whether the current logged user has acces to specific item. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so.
        /// </summary>
        /// <param name="itemName">An item name.</param>
        /// <param name="operationsOnly">Check only operations items when true.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>An AuthorizationType enumeration item with the result of authorization.</returns>
        protected virtual AuthorizationType CheckAccess(string itemName, bool operationsOnly, params KeyValuePair<string, object>[] contextParameters)
        {
            // This checks against the identity given at construction. The time passed is
            // DateTime.Now, the local clock at the moment of the call, and it is used for any time
            // limits set on the authorization. operationsOnly comes from the caller: true for
            // Operation items, false for Task items.
            return mStorage.CheckAccess(CheckAccessHelper.STORE_NAME, CheckAccessHelper.APPLICATION_NAME, itemName, this.windowsIdentity, System.DateTime.Now, operationsOnly, contextParameters);
        }

        /// <summary>
        /// Check whether a database user has acces to specific item. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so.
        /// </summary>
        /// <param name="itemName">An item name.</param>
        /// <param name="dbUserName">A valid SQL Server database username configured inside NetSqlAzMan.</param>
        /// <param name="operationsOnly">Check only operations items when true.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>An AuthorizationType enumeration item with the result of authorization.</returns>
        protected virtual AuthorizationType CheckAccess(string itemName, string dbUserName, bool operationsOnly, params KeyValuePair<string, object>[] contextParameters)
        {
            // The database user is resolved by name through the storage on every call. There is no
            // caching, so a repeated check looks the user up again.
            return mStorage.CheckAccess(CheckAccessHelper.STORE_NAME, CheckAccessHelper.APPLICATION_NAME, itemName, this.mStorage.GetDBUser(dbUserName), System.DateTime.Now, operationsOnly, contextParameters);
        }

        /// <summary>
        /// Check whether a IAzManSid object has acces to specific item. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so.
        /// </summary>
        /// <param name="itemName">An item name.</param>
        /// <param name="customSID">An instance of a IAzManSid object.</param>
        /// <param name="operationsOnly">Check only operations items when true.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>An AuthorizationType enumeration item with the result of authorization.</returns>
        protected virtual AuthorizationType CheckAccess(string itemName, IAzManSid customSID, bool operationsOnly, params KeyValuePair<string, object>[] contextParameters)
        {
            // The IAzManSid is resolved to a database user through the storage before checking. It
            // is not used as a Windows identity.
            return this.mStorage.CheckAccess(CheckAccessHelper.STORE_NAME, CheckAccessHelper.APPLICATION_NAME, itemName, this.mStorage.GetDBUser(customSID), System.DateTime.Now, operationsOnly, contextParameters);
        }

        /// <summary>
        /// Check whether the current logged user has acces to specific item. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. Optionally returns the attributes assigned to the item, if any.
        /// </summary>
        /// <param name="itemName">An item name.</param>
        /// <param name="operationsOnly">Check only operations items when true.</param>
        /// <param name="attributes">Attributes assigned to the item, to be filled.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>An AuthorizationType enumeration item with the result of authorization.</returns>
        protected virtual AuthorizationType CheckAccess(string itemName, bool operationsOnly, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters)
        {
            // Same check as the current-user overload without attributes, but NetSqlAzMan also
            // fills the out list with the attributes assigned to the item.
            return mStorage.CheckAccess(CheckAccessHelper.STORE_NAME, CheckAccessHelper.APPLICATION_NAME, itemName, this.windowsIdentity, System.DateTime.Now, operationsOnly, out attributes, contextParameters);
        }

        /// <summary>
        /// Check whether a database user has acces to specific item. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. Optionally returns the attributes assigned to the item, if any.
        /// </summary>
        /// <param name="itemName">An item name.</param>
        /// <param name="dbUserName">A valid SQL Server database username configured inside NetSqlAzMan.</param>
        /// <param name="operationsOnly">Check only operations items when true.</param>
        /// <param name="attributes">Attributes assigned to the item, to be filled.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>An AuthorizationType enumeration item with the result of authorization.</returns>
        protected virtual AuthorizationType CheckAccess(string itemName, string dbUserName, bool operationsOnly, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters)
        {
            // The database user is resolved by name, as in the overload without attributes;
            // attributes are filled by the storage call.
            return mStorage.CheckAccess(CheckAccessHelper.STORE_NAME, CheckAccessHelper.APPLICATION_NAME, itemName, this.mStorage.GetDBUser(dbUserName), System.DateTime.Now, operationsOnly, out attributes, contextParameters);
        }

        /// <summary>
        /// Check whether a IAzManSid object has acces to specific item. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. Optionally returns the attributes assigned to the item, if any.
        /// </summary>
        /// <param name="itemName">An item name.</param>
        /// <param name="customSID">An instance of a IAzManSid object.</param>
        /// <param name="operationsOnly">Check only operations items when true.</param>
        /// <param name="attributes">Attributes assigned to the item, to be filled.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>An AuthorizationType enumeration item with the result of authorization.</returns>
        protected virtual AuthorizationType CheckAccess(string itemName, IAzManSid customSID, bool operationsOnly, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters)
        {
            // The IAzManSid is resolved to a database user, as in the overload without attributes;
            // attributes are filled by the storage call.
            return this.mStorage.CheckAccess(CheckAccessHelper.STORE_NAME, CheckAccessHelper.APPLICATION_NAME, itemName, this.mStorage.GetDBUser(customSID), System.DateTime.Now, operationsOnly, out attributes, contextParameters);
        }
        #endregion

        #region Authorization by item type
        
        #region Task related
        /// <summary>
        /// Check access to Task item for current logged user. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is an AuthorizationType enumeration item with Neutral, Allow, Deny or AllowWithDelegation values.
        /// </summary>
        /// <param name="task">A specific Task mnemonic name.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>An AuthorizationType item with the result of authorization.</returns>
        public virtual AuthorizationType GetAuthorizationType(Task task, params KeyValuePair<string, object>[] contextParameters)
        {
            // Tasks are checked with operationsOnly set to false. Passing true for a Task name
            // would restrict the check to operation items.
            return this.CheckAccess(ItemName(task), false, contextParameters);
        }

        /// <summary>
        /// Check access to Task item for a database logged user. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is an AuthorizationType enumeration item with Neutral, Allow, Deny or AllowWithDelegation values.
        /// </summary>
        /// <param name="task">A specific Task mnemonic name.</param>
        /// <param name="dbUserName">A valid SQL Server database username configured inside NetSqlAzMan.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>An AuthorizationType item with the result of authorization.</returns>
        public virtual AuthorizationType GetAuthorizationType(Task task, string dbUserName, params KeyValuePair<string, object>[] contextParameters)
        {
            // Tasks are checked with operationsOnly set to false, for the named database user.
            return this.CheckAccess(ItemName(task), dbUserName, false, contextParameters);
        }

        /// <summary>
        /// Check access to Task item for an IAzManSid. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is an AuthorizationType enumeration item with Neutral, Allow, Deny or AllowWithDelegation values.
        /// </summary>
        /// <param name="task">A specific Task mnemonic name.</param>
        /// <param name="customSID">A valid IAzManSid object.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>An AuthorizationType item with the result of authorization.</returns>
        public virtual AuthorizationType GetAuthorizationType(Task task, IAzManSid customSID, params KeyValuePair<string, object>[] contextParameters)
        {
            // Tasks are checked with operationsOnly set to false, for the given IAzManSid.
            return this.CheckAccess(ItemName(task), customSID, false, contextParameters);
        }
        
        /// <summary>
        /// Check access to Task item for current logged user. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is an AuthorizationType enumeration item with Neutral, Allow, Deny or AllowWithDelegation values. Optionally retrieves the attributes, if any, assigned to the operation.
        /// </summary>
        /// <param name="task">A specific Task mnemonic name.</param>
        /// <param name="attributes">Attributes assigned to the item, to be filled.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>An AuthorizationType item with the result of authorization.</returns>
        public virtual AuthorizationType GetAuthorizationType(Task task, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters)
        {
            // This is the Task check for the current user that also returns the item's attributes.
            return this.CheckAccess(ItemName(task), false, out attributes, contextParameters);
        }
        

        /// <summary>
        /// Check access to Task item for a database logged user. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is an AuthorizationType enumeration item with Neutral, Allow, Deny or AllowWithDelegation values. Optionally retrieves the attributes, if any, assigned to the operation.
        /// </summary>
        /// <param name="task">A specific Task mnemonic name.</param>
        /// <param name="dbUserName">A valid SQL Server database username configured inside NetSqlAzMan.</param>
        /// <param name="attributes">Attributes assigned to the item, to be filled.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>An AuthorizationType item with the result of authorization.</returns>
        public virtual AuthorizationType GetAuthorizationType(Task task, string dbUserName, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters)
        {
            // This is the Task check for a database user that also returns the item's attributes.
            return this.CheckAccess(ItemName(task), dbUserName, false, out attributes, contextParameters);
        }

        /// <summary>
        /// Check access to Task item for an IAzManSid. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is an AuthorizationType enumeration item with Neutral, Allow, Deny or AllowWithDelegation values. Optionally retrieves the attributes, if any, assigned to the operation.
        /// </summary>
        /// <param name="task">A specific Task mnemonic name.</param>
        /// <param name="customSID">A valid IAzManSid object.</param>
        /// <param name="attributes">Attributes assigned to the item, to be filled.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>An AuthorizationType item with the result of authorization.</returns>
        public virtual AuthorizationType GetAuthorizationType(Task task, IAzManSid customSID, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters)
        {
            // This is the Task check for an IAzManSid that also returns the item's attributes.
            return this.CheckAccess(ItemName(task), customSID, false, out attributes, contextParameters);
        }
        #endregion

        #region Operation related
        /// <summary>
        /// Check access to Operation item for current logged user. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is an AuthorizationType enumeration item with Neutral, Allow, Deny or AllowWithDelegation values.
        /// </summary>
        /// <param name="operation">A specific Operation mnemonic name.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>An AuthorizationType item with the result of authorization.</returns>
        public virtual AuthorizationType GetAuthorizationType(Operation operation, params KeyValuePair<string, object>[] contextParameters)
        {
            // Operations are checked with operationsOnly set to true, the opposite of Task checks.
            // An unknown enum value throws in ItemName before the store is queried.
            return this.CheckAccess(ItemName(operation), true, contextParameters);
        }

        /// <summary>
        /// Check access to Operation item for a database logged user. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is an AuthorizationType enumeration item with Neutral, Allow, Deny or AllowWithDelegation values.
        /// </summary>
        /// <param name="operation">A specific Operation mnemonic name.</param>
        /// <param name="dbUserName">A valid SQL Server database username configured inside NetSqlAzMan.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>An AuthorizationType item with the result of authorization.</returns>
        public virtual AuthorizationType GetAuthorizationType(Operation operation, string dbUserName, params KeyValuePair<string, object>[] contextParameters)
        {
            // Operations are checked with operationsOnly set to true, for the named database user.
            return this.CheckAccess(ItemName(operation), dbUserName, true, contextParameters);
        }

        /// <summary>
        /// Check access to Operation item for an IAzManSid. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is an AuthorizationType enumeration item with Neutral, Allow, Deny or AllowWithDelegation values.
        /// </summary>
        /// <param name="operation">A specific Operation mnemonic name.</param>
        /// <param name="customSID">A valid IAzManSid object.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>An AuthorizationType item with the result of authorization.</returns>
        public virtual AuthorizationType GetAuthorizationType(Operation operation, IAzManSid customSID, params KeyValuePair<string, object>[] contextParameters)
        {
            // Operations are checked with operationsOnly set to true, for the given IAzManSid.
            return this.CheckAccess(ItemName(operation), customSID, true, contextParameters);
        }
        
        /// <summary>
        /// Check access to Operation item for current logged user. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is an AuthorizationType enumeration item with Neutral, Allow, Deny or AllowWithDelegation values. Optionally retrieves the attributes, if any, assigned to the operation.
        /// </summary>
        /// <param name="operation">A specific Operation mnemonic name.</param>
        /// <param name="attributes">Attributes assigned to the item, to be filled.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>An AuthorizationType item with the result of authorization.</returns>
        public virtual AuthorizationType GetAuthorizationType(Operation operation, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters)
        {
            // This is the Operation check for the current user that also returns the item's
            // attributes.
            return this.CheckAccess(ItemName(operation), true, out attributes, contextParameters);
        }

        /// <summary>
        /// Check access to Operation item for a database logged user. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is an AuthorizationType enumeration item with Neutral, Allow, Deny or AllowWithDelegation values. Optionally retrieves the attributes, if any, assigned to the operation.
        /// </summary>
        /// <param name="operation">A specific Operation mnemonic name.</param>
        /// <param name="dbUserName">A valid SQL Server database username configured inside NetSqlAzMan.</param>
        /// <param name="attributes">Attributes assigned to the item, to be filled.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>An AuthorizationType item with the result of authorization.</returns>
        public virtual AuthorizationType GetAuthorizationType(Operation operation, string dbUserName, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters)
        {
            // This is the Operation check for a database user that also returns the item's
            // attributes.
            return this.CheckAccess(ItemName(operation), dbUserName, true, out attributes, contextParameters);
        }

        /// <summary>
        /// Check access to Operation item for an IAzManSid. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is an AuthorizationType enumeration item with Neutral, Allow, Deny or AllowWithDelegation values. Optionally retrieves the attributes, if any, assigned to the operation.
        /// </summary>
        /// <param name="operation">A specific Operation mnemonic name.</param>
        /// <param name="customSID">A valid IAzManSid object.</param>
        /// <param name="attributes">Attributes assigned to the item, to be filled.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>An AuthorizationType item with the result of authorization.</returns>
        public virtual AuthorizationType GetAuthorizationType(Operation operation, IAzManSid customSID, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters)
        {
            // This is the Operation check for an IAzManSid that also returns the item's
            // attributes.
            return this.CheckAccess(ItemName(operation), customSID, true, out attributes, contextParameters);
        }
        #endregion
        #endregion
        
        #region Check access (simple result) by item type
        
        #region Task related
        /// <summary>
        /// Check access to Task item for current logged user. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is a boolean expresses the result of the check. Neutral and Deny AuthorizationType will be converted to False.
        /// </summary>
        /// <param name="task">A specific Task mnemonic name.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>A boolean result.</returns>
        public virtual bool CheckAccess(Task task, params KeyValuePair<string, object>[] contextParameters)
        {
            // Only Allow and AllowWithDelegation count as access. Neutral, meaning no rule
            // applies, is treated the same as Deny and gives false.
            AuthorizationType at = this.GetAuthorizationType(task, contextParameters);
            return ((at == AuthorizationType.AllowWithDelegation) || (at == AuthorizationType.Allow));
        }

        /// <summary>
        /// Check access to Task item for a database logged user. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is a boolean expresses the result of the check. Neutral and Deny AuthorizationType will be converted to False.
        /// </summary>
        /// <param name="task">A specific Task mnemonic name.</param>
        /// <param name="dbUserName">A valid SQL Server database username configured inside NetSqlAzMan.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>A boolean result.</returns>
        public virtual bool CheckAccess(Task task, string dbUserName, params KeyValuePair<string, object>[] contextParameters)
        {
            // The same rule applies: Neutral and Deny both give false.
            AuthorizationType at = this.GetAuthorizationType(task, dbUserName, contextParameters);
            return ((at == AuthorizationType.AllowWithDelegation) || (at == AuthorizationType.Allow));
        }

        /// <summary>
        /// Check access to Task item for an IAzManSid. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is a boolean expresses the result of the check. Neutral and Deny AuthorizationType will be converted to False.
        /// </summary>
        /// <param name="task">A specific Task mnemonic name.</param>
        /// <param name="customSID">A valid IAzManSid object.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>A boolean result.</returns>
        public virtual bool CheckAccess(Task task, IAzManSid customSID, params KeyValuePair<string, object>[] contextParameters)
        {
            // The same rule applies: Neutral and Deny both give false.
            AuthorizationType at = GetAuthorizationType(task, customSID, contextParameters);
            return ((at == AuthorizationType.AllowWithDelegation) || (at == AuthorizationType.Allow));
        }

        /// <summary>
        /// Check access to Task item for current logged user. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is a boolean expresses the result of the check. Neutral and Deny AuthorizationType will be converted to False. Optionally retrieves the attributes, if any, assigned to the operation.
        /// </summary>
        /// <param name="task">A specific Task mnemonic name.</param>
        /// <param name="attributes">Attributes assigned to the item, to be filled.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>A boolean result.</returns>
        public virtual bool CheckAccess(Task task, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters)
        {
            // attributes is filled by the storage call whatever the result, so it comes back even
            // when this returns false.
            AuthorizationType at = this.GetAuthorizationType(task, out attributes, contextParameters);
            return ((at == AuthorizationType.AllowWithDelegation) || (at == AuthorizationType.Allow));
        }
        
        /// <summary>
        /// Check access to Task item for a database logged user. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is a boolean expresses the result of the check. Neutral and Deny AuthorizationType will be converted to False. Optionally retrieves the attributes, if any, assigned to the operation.
        /// </summary>
        /// <param name="task">A specific Task mnemonic name.</param>
        /// <param name="dbUserName">A valid SQL Server database username configured inside NetSqlAzMan.</param>
        /// <param name="attributes">Attributes assigned to the item, to be filled.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>A boolean result.</returns>
        public virtual bool CheckAccess(Task task, string dbUserName, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters)
        {
            // attributes is filled whatever the result. Only Allow and AllowWithDelegation give
            // true.
            AuthorizationType at = this.GetAuthorizationType(task, dbUserName, out attributes, contextParameters);
            return ((at == AuthorizationType.AllowWithDelegation) || (at == AuthorizationType.Allow));
        }

        /// <summary>
        /// Check access to Task item for an IAzManSid. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is a boolean expresses the result of the check. Neutral and Deny AuthorizationType will be converted to False. Optionally retrieves the attributes, if any, assigned to the operation.
        /// </summary>
        /// <param name="task">A specific Task mnemonic name.</param>
        /// <param name="customSID">A valid IAzManSid object.</param>
        /// <param name="attributes">Attributes assigned to the item, to be filled.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>A boolean result.</returns>
        public virtual bool CheckAccess(Task task, IAzManSid customSID, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters)
        {
            // attributes is filled whatever the result. Only Allow and AllowWithDelegation give
            // true.
            AuthorizationType at = this.GetAuthorizationType(task, customSID, out attributes, contextParameters);
            return ((at == AuthorizationType.AllowWithDelegation) || (at == AuthorizationType.Allow));
        }
        #endregion

        #region Operation related
        /// <summary>
        /// Check access to Operation item for current logged user. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is a boolean expresses the result of the check. Neutral and Deny AuthorizationType will be converted to False.
        /// </summary>
        /// <param name="operation">A specific Operation mnemonic name.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>A boolean result.</returns>
        public virtual bool CheckAccess(Operation operation, params KeyValuePair<string, object>[] contextParameters)
        {
            // Only Allow and AllowWithDelegation count as access. Neutral, meaning no rule
            // applies, gives false just as Deny does.
            AuthorizationType at = this.GetAuthorizationType(operation, contextParameters);
            return ((at == AuthorizationType.AllowWithDelegation) || (at == AuthorizationType.Allow));
        }

        /// <summary>
        /// Check access to Operation item for a database logged user. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is a boolean expresses the result of the check. Neutral and Deny AuthorizationType will be converted to False.
        /// </summary>
        /// <param name="operation">A specific Operation mnemonic name.</param>
        /// <param name="dbUserName">A valid SQL Server database username configured inside NetSqlAzMan.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>A boolean result.</returns>
        public virtual bool CheckAccess(Operation operation, string dbUserName, params KeyValuePair<string, object>[] contextParameters)
        {
            // The same rule applies: Neutral and Deny both give false.
            AuthorizationType at = this.GetAuthorizationType(operation, dbUserName, contextParameters);
            return ((at == AuthorizationType.AllowWithDelegation) || (at == AuthorizationType.Allow));
        }

        /// <summary>
        /// Check access to Operation item for an IAzManSid. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is a boolean expresses the result of the check. Neutral and Deny AuthorizationType will be converted to False.
        /// </summary>
        /// <param name="operation">A specific Operation mnemonic name.</param>
        /// <param name="customSID">A valid IAzManSid object.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>A boolean result.</returns>
        public virtual bool CheckAccess(Operation operation, IAzManSid customSID, params KeyValuePair<string, object>[] contextParameters)
        {
            // The same rule applies: Neutral and Deny both give false.
            AuthorizationType at = GetAuthorizationType(operation, customSID, contextParameters);
            return ((at == AuthorizationType.AllowWithDelegation) || (at == AuthorizationType.Allow));
        }

        /// <summary>
        /// Check access to Operation item for current logged user. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is a boolean expresses the result of the check. Neutral and Deny AuthorizationType will be converted to False. Optionally retrieves the attributes, if any, assigned to the operation.
        /// </summary>
        /// <param name="operation">A specific Operation mnemonic name.</param>
        /// <param name="attributes">Attributes assigned to the item, to be filled.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>A boolean result.</returns>
        public virtual bool CheckAccess(Operation operation, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters)
        {
            // attributes is filled by the storage call whatever the result, so it comes back even
            // when this returns false.
            AuthorizationType at = this.GetAuthorizationType(operation, out attributes, contextParameters);
            return ((at == AuthorizationType.AllowWithDelegation) || (at == AuthorizationType.Allow));
        }
        
        /// <summary>
        /// Check access to Operation item for a database logged user. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is a boolean expresses the result of the check. Neutral and Deny AuthorizationType will be converted to False. Optionally retrieves the attributes, if any, assigned to the operation.
        /// </summary>
        /// <param name="operation">A specific Operation mnemonic name.</param>
        /// <param name="dbUserName">A valid SQL Server database username configured inside NetSqlAzMan.</param>
        /// <param name="attributes">Attributes assigned to the item, to be filled.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>A boolean result.</returns>
        public virtual bool CheckAccess(Operation operation, string dbUserName, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters)
        {
            // attributes is filled whatever the result. Only Allow and AllowWithDelegation give
            // true.
            AuthorizationType at = this.GetAuthorizationType(operation, dbUserName, out attributes, contextParameters);
            return ((at == AuthorizationType.AllowWithDelegation) || (at == AuthorizationType.Allow));
        }

        /// <summary>
        /// Check access to Operation item for an IAzManSid. The caller can specify AzMan business context parameters that will be used in audit process, if application role is configured as so. The result is a boolean expresses the result of the check. Neutral and Deny AuthorizationType will be converted to False. Optionally retrieves the attributes, if any, assigned to the operation.
        /// </summary>
        /// <param name="operation">A specific Operation mnemonic name.</param>
        /// <param name="customSID">A valid IAzManSid object.</param>
        /// <param name="attributes">Attributes assigned to the item, to be filled.</param>
        /// <param name="contextParameters">An optional array of key/value business parameters.</param>
        /// <returns>A boolean result.</returns>
        public virtual bool CheckAccess(Operation operation, IAzManSid customSID, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters)
        {
            // attributes is filled whatever the result. Only Allow and AllowWithDelegation give
            // true.
            AuthorizationType at = this.GetAuthorizationType(operation, customSID, out attributes, contextParameters);
            return ((at == AuthorizationType.AllowWithDelegation) || (at == AuthorizationType.Allow));
        }
        #endregion
        
        #endregion
    }
}
