/*
 * Maps LINQ to SQL tables and database procedures and functions onto one auditable data context
 * for the general modules. A static constructor builds one shared mapping source and one shared
 * set of eager-load rules. Three constructors take the configured or given connection string with
 * an audit flag and apply those load rules. The other four hand a connection and a mapping source
 * to the base and leave the load rules unset. Table properties return the context's table for each
 * entity type. The procedure and function methods pass their own attributes and arguments to
 * ExecuteMethodCall, and the base class asks GetAuditFactory for the field-audit factory it uses.
 */
using WinApp.DataAccess.Connection;
using Doddle.Linq.Audit.LinqToSql;
using System.Data.Linq;
using Doddle.Linq.Audit.LinqToSql.Attributes;
using System.Data.SqlClient;
using System;
using System.Data;
using System.Data.Linq.Mapping;
using System.Reflection;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.DataAccess
{
    [Database(Name = "BraririaDev")]
    public class GMDataContext : AuditableDataContext
    {
        /// <summary>
        /// Shared by every instance that assigns it. LINQ to SQL freezes load options once they are
        /// given to a context, so they must be fully set up here, before any constructor runs.
        /// </summary>
        private static readonly DataLoadOptions loadOptions;
        /// <summary>
        /// Read only by the constructors that do not receive their own mapping source. Its mappings
        /// come from the attributes on the entity classes.
        /// </summary>
        private static MappingSource mappingSource;
        static GMDataContext()
        {
            mappingSource = new AttributeMappingSource();
            loadOptions = new DataLoadOptions();
            // Loading a CustomTab also loads its CustomTabFields in the same query, and the next
            // rule loads each field's CustomFieldListDatas too. As a result, a tab arrives with
            // its fields and their list data already filled in.
            loadOptions.LoadWith<CustomTab>(e => e.CustomTabFields);
            loadOptions.LoadWith<CustomTabField>(e => e.CustomFieldListDatas);
        }

        public GMDataContext(bool isAudit)
            : base(ConfigHelper.ConnString, isAudit)
        {
            // LoadOptions must be set before the context runs any query. Setting it in the
            // constructor meets that rule.
            LoadOptions = loadOptions;
        }

        /// <summary>
        /// Uses ConfigHelper.ConnString and the base's default audit setting.
        /// </summary>
        public GMDataContext()
            : base(ConfigHelper.ConnString)
        {
            LoadOptions = loadOptions;
        }

        /// <summary>
        /// A call with only a string does not reach this overload. C# prefers the single-string
        /// constructor below, because it needs no default value filled in. So new
        /// GMDataContext("...") gets no eager-load rules.
        /// </summary>
        public GMDataContext(string connectionString, bool isAudit = false)
            : base(connectionString, isAudit)
        {
            LoadOptions = loadOptions;
        }

        /// <summary>
        /// Unlike the three constructors above, this one and the three that follow do not set
        /// LoadOptions. Related rows on contexts made this way load on demand instead of with their
        /// parent.
        /// </summary>
        public GMDataContext(string connection) : base(connection, mappingSource)
        {
        }

        public GMDataContext(IDbConnection connection) : base(connection, mappingSource)
        {
        }

        /// <summary>
        /// The mappingSource parameter hides the static field, so the caller's mapping source is
        /// used.
        /// </summary>
        public GMDataContext(string connection, MappingSource mappingSource) : base(connection, mappingSource)
        {
        }

        public GMDataContext(IDbConnection connection, MappingSource mappingSource) : base(connection, mappingSource)
        {
        }

        /// <summary>
        /// Returns a new GeneralFieldAuditFactory on every call. The auditing base class uses the
        /// factory it gets here to record field changes.
        /// </summary>
        protected override IFieldAuditFactory GetAuditFactory()
        {
            return new GeneralFieldAuditFactory();
        }

        /// <summary>
        /// Each table property returns the context's Table for its entity type. Queries built on it
        /// run against the database mapped by the entity's attributes.
        /// </summary>
        public Table<CustomTabField> CustomTabFields
        {
            get { return GetTable<CustomTabField>(); }
        }

        public Table<ScanSetting> ScanSettings
        {
            get { return GetTable<ScanSetting>(); }
        }

        public Table<GridLayout> GridLayouts
        {
          get { return GetTable<GridLayout>(); }
        }

        public Table<PrintLayout> PrintLayout
        {
            get { return GetTable<PrintLayout>(); }
        }

        public Table<Multimedia> Multimedias
        {
            get { return GetTable<Multimedia>(); }
        }

        /// <summary>
        /// The wrapper class exposes this table as its Settings property.
        /// </summary>
        public Table<Setting> _Settings
        {
            get { return GetTable<Setting>(); }
        }

        public Table<VersionHistory> VersionHistories
        {
            get { return GetTable<VersionHistory>(); }
        }

        public Table<MultimediaContent> MultimediaContents
        {
            get { return GetTable<MultimediaContent>(); }
        }

        #region Scheduler
        public Table<ScheduleResource> ScheduleResources
        {
            get { return GetTable<ScheduleResource>(); }
        }

        public Table<ScheduleStatus> ScheduleStatus
        {
            get { return GetTable<ScheduleStatus>(); }
        }
        #endregion

        #region Mailbox
        public Table<Message> Messages
        {
            get { return GetTable<Message>(); }
        }

        public Table<MessageAttachment> MessageAttachments
        {
            get { return GetTable<MessageAttachment>(); }
        }

        public Table<UserMessage> UserMessages
        {
            get { return GetTable<UserMessage>(); }
        }

        public Table<UserMessageFolder> UserMessageFolders
        {
            get { return GetTable<UserMessageFolder>(); }
        }

        #endregion

        public Table<ScheduleRoom> ScheduleRooms
        {
            get { return GetTable<ScheduleRoom>(); }
        }

        public Table<TaskUser> TaskUsers
        {
            get { return GetTable<TaskUser>(); }
        }

        public Table<DomainUser> DomainUsers
        {
            get { return GetTable<DomainUser>(); }
        }

        #region Custom Tab
        public Table<CustomFieldData> CustomFieldDatas
        {
            get { return GetTable<CustomFieldData>(); }
        }

        public Table<CustomFieldAccessLock> CustomFieldAccessLocks
        {
            get { return GetTable<CustomFieldAccessLock>(); }
        }

        public Table<CustomTab> CustomTabs
        {
            get { return GetTable<CustomTab>(); }
        }

        public Table<MultimediaCategory> MultimediaCategories
        {
            get { return GetTable<MultimediaCategory>(); }
        }
        #endregion

        #region WorkFlow

        public Table<Workflow> Workflows
        {
            get { return GetTable<Workflow>(); }
        }
        public Table<WorkflowInstance> WorkflowInstances
        {
            get { return GetTable<WorkflowInstance>(); }
        }
        public Table<WorkflowInstanceTask> WorkflowInstanceTasks
        {
            get { return GetTable<WorkflowInstanceTask>(); }
        }
        public Table<WinApp.GeneralModules.DataAccess.Entities.Task> Tasks
        {
            get { return GetTable<WinApp.GeneralModules.DataAccess.Entities.Task>(); }
        }
        public Table<WorkflowTask> WorkflowTasks
        {
            get { return GetTable<WorkflowTask>(); }
        }


        public Table<VersionCurrentApplication> VersionCurrentApplications
        {
            get { return GetTable<VersionCurrentApplication>(); }
        }
        #endregion WorkFlow

        public Table<CustomFieldListData> CustomFieldListDatas
        {
            get { return GetTable<CustomFieldListData>(); }
        }

        public Table<MessageTemplate> MessageTemplates
        {
            get { return GetTable<MessageTemplate>(); }
        }

        public Table<ScheduleReasonWorkflowMapping> ScheduleReasonWorkflowMappings
        {
            get { return GetTable<ScheduleReasonWorkflowMapping>(); }
        }

        public Table<vCustomFieldData> vCustomFieldDatas
        {
            get { return GetTable<vCustomFieldData>(); }
        }

        public Table<vMultimedia> vMultimedias
        {
            get { return GetTable<vMultimedia>(); }
        }

        public Table<EntityAccessLock> EntityAccessLocks
        {
            get { return GetTable<EntityAccessLock>(); }
        }

        public Table<vMessageMultimedia> vMessageMultimedias
        {
            get { return GetTable<vMessageMultimedia>(); }
        }

        public Table<ScheduleReason> ScheduleReasons
        {
            get { return GetTable<ScheduleReason>(); }
        }

        public Table<Schedule> Schedules
        {
            get { return GetTable<Schedule>(); }
        }

        public Table<ScheduleResourceBlackDate> ScheduleResourceBlackDates
        {
            get { return GetTable<ScheduleResourceBlackDate>(); }
        }

        /// <summary>
        /// ExecuteMethodCall reads this method's Function and Parameter attributes, found through
        /// GetCurrentMethod, to build the procedure call. The argument order must therefore match
        /// the declared parameter order. The returned int is the procedure's return value.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.sp_UpdateEntityMultimedia")]
        public int sp_UpdateEntityMultimedia([global::System.Data.Linq.Mapping.ParameterAttribute(Name = "EntityID", DbType = "Int")] System.Nullable<int> entityID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "TableName", DbType = "VarChar(200)")] string tableName)
        {
            IExecuteResult result = base.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), entityID, tableName);
            return ((int)(result.ReturnValue));
        }

        /// <summary>
        /// IsComposable marks a database function rather than a procedure. It can be used inside a
        /// LINQ query that is translated to SQL, as well as called directly as here. A database
        /// NULL comes back as a null bool?.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.funIsScheduleResourceExist", IsComposable = true)]
        public System.Nullable<bool> funIsScheduleResourceExist([global::System.Data.Linq.Mapping.ParameterAttribute(Name = "ResourceID", DbType = "Int")] System.Nullable<int> resourceID)
        {
            IExecuteResult result = base.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), resourceID);
            return ((System.Nullable<bool>)(result.ReturnValue));
        }

        /// <summary>
        /// Takes the same four key values as spLockCustomFieldEntity, which adds LockedBy. The int
        /// result is the procedure's return value.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.spUnLockCustomFieldEntity")]
        public int spUnLockCustomFieldEntity([global::System.Data.Linq.Mapping.ParameterAttribute(Name = "EntityID", DbType = "Int")] System.Nullable<int> entityID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "EntityTypeID", DbType = "Int")] System.Nullable<int> entityTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "TabID", DbType = "Int")] System.Nullable<int> tabID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "RowID", DbType = "Int")] System.Nullable<int> rowID)
        {
            IExecuteResult result = base.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), entityID, entityTypeID, tabID, rowID);
            return ((int)(result.ReturnValue));
        }

        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.spLockCustomFieldEntity")]
        public int spLockCustomFieldEntity([global::System.Data.Linq.Mapping.ParameterAttribute(Name = "EntityID", DbType = "Int")] System.Nullable<int> entityID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "EntityTypeID", DbType = "Int")] System.Nullable<int> entityTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "TabID", DbType = "Int")] System.Nullable<int> tabID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "RowID", DbType = "Int")] System.Nullable<int> rowID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "LockedBy", DbType = "VarChar(50)")] string lockedBy)
        {
            IExecuteResult result = base.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), entityID, entityTypeID, tabID, rowID, lockedBy);
            return ((int)(result.ReturnValue));
        }

        /// <summary>
        /// The parameter has no Name in its attribute, so LINQ to SQL takes the name from the
        /// method parameter, userGID.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.sp_Task")]
        public ISingleResult<sp_TaskResult> sp_Task([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] System.Nullable<System.Guid> userGID)
        {
            // The returned ISingleResult is the procedure's row set mapped to sp_TaskResult. It
            // can be enumerated only once.
            IExecuteResult result = base.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), userGID);
            return ((ISingleResult<sp_TaskResult>)(result.ReturnValue));
        }

        /// <summary>
        /// Returns rows mapped to spLockEntityResult rather than a return code. The wrapper's
        /// spLockEntity fills in clientIP and applicationSessionID for callers.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.Splockentity")]
        public ISingleResult<spLockEntityResult> spLockEntity([global::System.Data.Linq.Mapping.ParameterAttribute(Name = "EntityID", DbType = "Int")] System.Nullable<int> entityID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "EntityTypeID", DbType = "Int")] System.Nullable<int> entityTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "LockedBy", DbType = "VarChar(50)")] string lockedBy, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "ClientIP", DbType = "VarChar(50)")] string clientIP, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "ApplicationSessionID", DbType = "UniqueIdentifier")] System.Nullable<System.Guid> applicationSessionID)
        {
            IExecuteResult result = base.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), entityID, entityTypeID, lockedBy, clientIP, applicationSessionID);
            return ((ISingleResult<spLockEntityResult>)(result.ReturnValue));
        }

        /// <summary>
        /// The session parameter's Name is what is sent to the procedure, so it must match the
        /// procedure's parameter name as written.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.Spunlockentity")]
        public int spUnlockEntity([global::System.Data.Linq.Mapping.ParameterAttribute(Name = "EntityID", DbType = "Int")] System.Nullable<int> entityID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "EntityTypeID", DbType = "Int")] System.Nullable<int> entityTypeID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "LockedBy", DbType = "VarChar(50)")] string lockedBy, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "ApplicationSesssionID", DbType = "UniqueIdentifier")] System.Nullable<System.Guid> applicationSesssionID)
        {
            IExecuteResult result = base.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), entityID, entityTypeID, lockedBy, applicationSesssionID);
            return ((int)(result.ReturnValue));
        }
    }
}
