/*
 * Forwards general-module data access through a wrapper over GMDataContext. It exposes entity sets
 * as IQueryable, passes submit and audit settings on to the context, and adds machine and session
 * details to the entity-lock procedure. Every member reads the context through the GMDataContext
 * property. Some entity sets come from the base class's GetEntities, and the rest come straight
 * from the context's tables.
 */
using System.Linq;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.Objects;
using System.Data.SqlClient;
using System.Data.Linq;
using Doddle.Linq.Audit.LinqToSql;
using WinApp.Enums;
using System.Data.Common;
using WinApp.DataAccess;
using WinApp.DataAccess.Extensions;

namespace WinApp.GeneralModules.DataAccess
{
    // IGMDataContextWrapper is declared once, in IGMDataContext.cs (the two declarations were merged there).
    /// <summary>
    /// Wraps a GMDataContext so modules can work through IGMDataContextWrapper; the base class
    /// holds the context in _dc, which must always be a GMDataContext or the cast in GMDataContext
    /// throws.
    /// </summary>
    public class GMDataContextWrapper : AuditableDataContextWrapper, IGMDataContextWrapper
    {
        protected internal GMDataContext GMDataContext
        {
            get { return (GMDataContext)_dc; }
        }

        /// <summary>
        /// Uses the parameterless GMDataContext constructor. The context therefore gets the
        /// configured connection string and the shared eager-load rules.
        /// </summary>
        public GMDataContextWrapper()
            : this(new GMDataContext())
        {
        }

        public GMDataContextWrapper(GMDataContext dc)
            : base(dc)
        {
        }

        public void SubmitChanges(bool isAudit)
        {
            GMDataContext.SubmitChanges(isAudit);
        }

        public void SubmitChanges(ConflictMode conflictMode, WinApp.Enums.ValidationMessageType validationMessageType)
        {
            GMDataContext.SubmitChanges(conflictMode, validationMessageType);
        }

        /// <summary>
        /// Uses FailOnFirstConflict. Submission stops at the first concurrency conflict instead of
        /// collecting all of them.
        /// </summary>
        public void SubmitChanges(WinApp.Enums.ValidationMessageType validationMessageType)
        {
            GMDataContext.SubmitChanges(ConflictMode.FailOnFirstConflict, validationMessageType);
        }

        public IQueryable<ScanSetting> ScanSettings
        {
            get
            {
                // Reached through the base class's GetEntities, unlike the sets further down that
                // return the context table directly.
                return GetEntities<ScanSetting>();
            }
        }

        public IQueryable<ScheduleReason> ScheduleReasons
        {
            get
            {
                return GetEntities<ScheduleReason>();
            }
        }

        public IQueryable<ScheduleRoom> ScheduleRooms
        {
            get
            {
                return GetEntities<ScheduleRoom>();
            }
        }

        public IQueryable<ScheduleResource> ScheduleResources
        {
            get
            {
                return GMDataContext.ScheduleResources;
            }
        }

        public IQueryable<ScheduleResourceBlackDate> ScheduleResourceBlackDates
        {
            get { return GMDataContext.ScheduleResourceBlackDates; }
        }

        public IQueryable<WorkflowInstance> WorkflowInstances
        {
            get
            {
                return GMDataContext.WorkflowInstances;
            }
        }


        public IQueryable<Message> Messages
        {
            get
            {
                return GMDataContext.Messages;
            }
        }

        public IQueryable<MessageAttachment> MessageAttachments
        {
            get
            {
                return GMDataContext.MessageAttachments;
            }
        }

        public IQueryable<GridLayout> GridLayouts
        {
            get { return GMDataContext.GridLayouts; }
        }

        public IQueryable<Workflow> Workflows
        {
            get { return GMDataContext.Workflows; }
        }

        public IQueryable<ScheduleReasonWorkflowMapping> ScheduleReasonWorkflowMappings
        {
            get { return GMDataContext.ScheduleReasonWorkflowMappings; }
        }

        public bool? funIsScheduleResourceExist(int id)
        {
            return GMDataContext.funIsScheduleResourceExist(id);
        }

        public ISingleResult<spLockEntityResult> spLockEntity(int entityID, int entityTypeID, string userName)
        {
            // The caller gives only the entity and the user. The client IP comes from
            // ComputerHelper.GetIPAddress and the session ID from Entry.Instance, so
            // Entry.Instance must be set before the first call.
            return GMDataContext.spLockEntity(entityID, entityTypeID, userName, ComputerHelper.GetIPAddress(), Entry.Instance.ApplicationSessionID);
        }

        public IQueryable<CustomFieldData> CustomFieldDatas
        {
            get { return GMDataContext.CustomFieldDatas.AsQueryable(); }
        }

        public IQueryable<CustomTabField> CustomTabFields
        {
            get { return GMDataContext.CustomTabFields.AsQueryable(); }
        }

        public IQueryable<CustomTab> CustomTabs
        {
            get { return GMDataContext.CustomTabs.AsQueryable(); }
        }

        public IQueryable<Multimedia> Multimedias
        {
            get { return GMDataContext.Multimedias.AsQueryable(); }
        }

        public IQueryable<MultimediaContent> MultimediaContents
        {
            get { return GMDataContext.MultimediaContents.AsQueryable(); }
        }

        public IQueryable<Schedule> Schedules
        {
            get { return GMDataContext.Schedules.AsQueryable(); }
        }

        /// <summary>
        /// Write-only. The value is stored on the context and read there during audited submits.
        /// </summary>
        public MainAuditedTable MainAuditedTable
        {
            set { GMDataContext.MainAuditedTable = value; }
        }

        /// <summary>
        /// Declared with new, so a call made through a reference typed as the base wrapper reaches
        /// the base member, not this one.
        /// </summary>
        public new void AddNestAuditEntity(WinApp.Objects.INestAuditEntity nestAuditEntity)
        {
            GMDataContext.AddNestAuditEntity(nestAuditEntity);
        }

        public bool IsToAudit
        {
            get { return GMDataContext.IsToAudit; }
            set { GMDataContext.IsToAudit = value; }
        }


        /// <summary>
        /// These explicit implementations can be reached only through an IGMDataContextWrapper
        /// reference. They pass the SQL, and any parameters, unchanged to the base ExecuteReader.
        /// </summary>
        DbDataReader IGMDataContextWrapper.ExecuteReader(string sql)
        {
            return base.ExecuteReader(sql);
        }

        DbDataReader IGMDataContextWrapper.ExecuteReader(string sql, SqlParameter[] @params)
        {
            return base.ExecuteReader(sql, @params);
        }

        public IQueryable<Setting> Settings
        {
            // Exposes the context's _Settings table under the name Settings.
            get { return GMDataContext._Settings.AsQueryable(); }
        }

        public IQueryable<CustomFieldListData> CustomFieldListDatas
        {
            get
            {
                return GMDataContext.CustomFieldListDatas;
            }
        }

        public IQueryable<ScheduleStatus> ScheduleStatuses
        {
            get
            {
                // The context's property is named ScheduleStatus, singular; this set returns it as
                // ScheduleStatuses.
                return GMDataContext.ScheduleStatus;
            }
        }

        public IQueryable<MessageTemplate> MessageTemplates
        {
            get { return GMDataContext.MessageTemplates; }
        }

        public IQueryable<UserMessage> UserMessages
        {
            get { return GMDataContext.UserMessages; }
        }

        public IQueryable<UserMessageFolder> UserMessageFolders
        {
            get { return GMDataContext.UserMessageFolders; }
        }

        public bool HasChanges()
        {
            return _dc.HasChanges();
        }

        public IQueryable<MultimediaCategory> MultimediaCategories
        {
            get
            {
                return GMDataContext.MultimediaCategories;
            }
        }
    }
}
