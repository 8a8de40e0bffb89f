/*
 * Turns the raw IDs and text of a Message into readable values for the audit trail.
 * PrepareAuditableTables registers six varchar columns on the message table, and
 * CustomizeProperties pairs each of those names with a message property and a converter. The
 * converters look names up through the data context, the user and entity helpers, or enum member
 * names, so the audit shows names instead of keys. A lookup that finds no matching row yields
 * null.
 */
namespace WinApp.GeneralModules.DataAccess.Entities
{
    using Doddle.Linq.Audit;
    using Doddle.Linq.Audit.LinqToSql;
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq;
    using WinApp.Editors.DXUtil;
    using WinApp.Email;
    using WinApp.GeneralModules.DataAccess.Enums;
    using WinApp.GeneralModules.Interfaces;
    using WinApp.Objects;
    using WinApp.UICommon;

    public class MessageAuditResolver : AuditPropertyResolver<Message>
    {
        public MessageAuditResolver(IAuditableDataContext dc)
            : base(dc)
        {
        }

        protected override void PrepareAuditableTables(IAuditableDataContext dc)
        {
            string tableName = TableHelper.GetTableNameWithoutSchema(typeof(Message));
            AudMemoryData.AddAuditableTableResult(dc, tableName, "Priority", "varchar");
            AudMemoryData.AddAuditableTableResult(dc, tableName, "Sender", "varchar");
            AudMemoryData.AddAuditableTableResult(dc, tableName, "Patient", "varchar");
            AudMemoryData.AddAuditableTableResult(dc, tableName, "Content", "varchar");
            AudMemoryData.AddAuditableTableResult(dc, tableName, "UpdoxMessage", "varchar");
            AudMemoryData.AddAuditableTableResult(dc, tableName, "MessageTemplate", "varchar");
        }

        protected override void CustomizeProperties(IAuditableDataContext dc)
        {
            CustomizeProperty(
                p => p.PriorityID,
                id => GetEmailPriorities(id),
                "Priority"
                );
            CustomizeProperty(
                p => p.SenderID,
                id => GetUser(id, dc),
                "Sender"
                );
            CustomizeProperty(
                p => p.EntityID,
                id => GetPatient(dc, id),
                "Patient"
                );
            CustomizeProperty(
                p => p.Content,
                p => DXHelper.ClearHtml(p),
                "Content"
                );
            // A null message ID stays null; any other value becomes its decimal text, e.g. 42
            // becomes "42".
            CustomizeProperty(
                p => p.UpdoxMessageID,
                p => p.HasValue ? p.ToString() : null,
                "UpdoxMessage");
            CustomizeProperty(
                p => p.MessageTemplateID,
                id => GetTemplateName(dc, id),
                "MessageTemplate");
        }

        /// <summary>
        /// A missing template ID is recorded as an empty string, while an ID with no matching
        /// MessageTemplate row gives null.
        /// </summary>
        private string GetTemplateName(IAuditableDataContext dc, int? id)
        {
            if (!id.HasValue)
            {
                return string.Empty;
            }
            var template = ((IGetSequenceNumber)dc).GetEntities<MessageTemplate>().FirstOrDefault(p => p.ID == id.Value);
            return template?.Name;
        }

        /// <summary>
        /// Casts the stored integer to EmailPriorities and records the member name instead of the
        /// number.
        /// </summary>
        private string GetEmailPriorities(int id)
        {
            return ((EmailPriorities)id).ToString();
        }

        /// <summary>
        /// Both null and 0 mean no patient. If Entry.Instance.EntityDetailHelper is unset, the
        /// result is null rather than an exception, unlike GetPatientName in the schedule resolver.
        /// </summary>
        private string GetPatient(IAuditableDataContext dc, int? id)
        {
            if (!id.HasValue || id.Value == 0)
            {
                return null;
            }
            var names = Entry.Instance.EntityDetailHelper?.GetEntityNames(dc);
            if (names == null)
            {
                return null;
            }
            var entity = names.FirstOrDefault(p => p.ID == id);
            return entity?.Name;
        }

        /// <summary>
        /// Invokes the GetUserNames delegate with the data context cast to IGetSequenceNumber, then
        /// matches on the Guid. A null list or an unknown Guid both give null.
        /// </summary>
        private string GetUser(Guid id, IAuditableDataContext dc)
        {
            var names = L.Get<IUserDataHelper>().GetUserNames.Invoke((IGetSequenceNumber)dc);
            if (names == null)
            {
                return null;
            }
            var entity = names.FirstOrDefault(p => p.Guid == id);
            return entity?.Name;
        }
    }
}
