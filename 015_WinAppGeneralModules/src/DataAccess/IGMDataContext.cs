/*
 * Defines the data context used by the general modules. It offers queryable tables for custom tabs
 * and fields, multimedia, schedules, settings, messages and workflows, along with three
 * SubmitChanges overloads, a lock stored procedure and raw SQL readers. Callers get one from
 * IGMDataContextWrapperFactory and dispose it through IDisposable.
 */
using Doddle.Linq.Audit.LinqToSql;
using System;
using System.Data.Common;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using WinApp.Enums;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.DataAccess
{
    public interface IGMDataContextWrapper : IAuditableDataContextWrapper, IWinAppDataContextWrapper, IGetSequenceNumber, IDisposable
    {
        void SubmitChanges(bool isAudit);

        void SubmitChanges(ConflictMode failOnFirstConflict, ValidationMessageType validationMessageType);

        void SubmitChanges(ValidationMessageType validationMessageType);


        IQueryable<CustomFieldData> CustomFieldDatas { get; }
        IQueryable<CustomTabField> CustomTabFields { get; }
        IQueryable<CustomTab> CustomTabs { get; }
        IQueryable<Multimedia> Multimedias { get; }
        IQueryable<MultimediaCategory> MultimediaCategories { get; }
        IQueryable<MultimediaContent> MultimediaContents { get; }
        IQueryable<Schedule> Schedules { get; }
        /// <summary>
        /// Write-only: callers can set it but can't read it back through this interface.
        /// </summary>
        MainAuditedTable MainAuditedTable { set; }
        IQueryable<ScheduleReason> ScheduleReasons { get; }
        IQueryable<ScheduleRoom> ScheduleRooms { get; }
        IQueryable<Setting> Settings { get; }

        //Generated

        IQueryable<CustomFieldListData> CustomFieldListDatas { get; }
        IQueryable<ScanSetting> ScanSettings { get; }
        IQueryable<ScheduleResource> ScheduleResources { get; }
        IQueryable<ScheduleResourceBlackDate> ScheduleResourceBlackDates { get; }
        IQueryable<ScheduleStatus> ScheduleStatuses { get; }
        IQueryable<MessageTemplate> MessageTemplates { get; }
        IQueryable<WorkflowInstance> WorkflowInstances { get; }
        IQueryable<Message> Messages { get; }
        IQueryable<MessageAttachment> MessageAttachments { get; }
        IQueryable<Workflow> Workflows { get; }
        IQueryable<ScheduleReasonWorkflowMapping> ScheduleReasonWorkflowMappings { get; }
        IQueryable<UserMessage> UserMessages { get; }
        IQueryable<UserMessageFolder> UserMessageFolders { get; }

        // Functions
        bool? funIsScheduleResourceExist(int id);

        /// <summary>
        /// Calls a stored procedure with an entity ID, an entity type ID and a user name, and
        /// returns its rows as a LINQ to SQL single result.
        /// </summary>
        ISingleResult<spLockEntityResult> spLockEntity(int entityID, int entityTypeID, string userName);

        DbDataReader ExecuteReader(string sql);

        bool HasChanges();

        /// <summary>
        /// This overload takes SqlParameter values, so parameters are passed apart from the SQL
        /// text.
        /// </summary>
        DbDataReader ExecuteReader(string sql, params SqlParameter[] @params);
    }

    public interface IGMDataContextWrapperFactory
    {
        IGMDataContextWrapper Create(string connectionString);

        IGMDataContextWrapper Create();

        /// <summary>
        /// UserProfileStorageControl calls this overload with true for isAudit.
        /// </summary>
        IGMDataContextWrapper Create(bool isAudit);
    }
}
