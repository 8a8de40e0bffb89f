/*
 * Records a message attachment's file ID in the audit trail as the file's display name. The name
 * goes under an extra varchar FileName column registered for the attachment table.
 */
using Doddle.Linq.Audit.LinqToSql;
using System.Linq;
using Doddle.Linq.Audit;
using WinApp.UICommon;
using WinApp.GeneralModules.DataAccess.Entities;


namespace WinApp.GeneralModules.DataAccess.Entities
{
    public class MessageAttachmentAuditResolver : AuditPropertyResolver<MessageAttachment>
    {
        public MessageAttachmentAuditResolver(IAuditableDataContext dc)
            : base(dc)
        {
        }

        protected override void PrepareAuditableTables(IAuditableDataContext dc)
        {
            string tableName = TableHelper.GetTableNameWithoutSchema(typeof(MessageAttachment));
            AudMemoryData.AddAuditableTableResult(dc, tableName, "FileName", "varchar");
        }

        protected override void CustomizeProperties(IAuditableDataContext dc)
        {
            CustomizeProperty(
                p => p.FileID,
                id => GetFileName(dc, id),
                "FileName"
                );
        }

        /// <summary>
        /// Scans the Multimedia entities for the matching ID and returns ShowName, or null when
        /// none matches. The data context must implement IGetSequenceNumber, or the cast throws
        /// InvalidCastException.
        /// </summary>
        private string GetFileName(IAuditableDataContext dc, int id)
        {
            var file = ((IGetSequenceNumber)dc).GetEntities<Multimedia>().FirstOrDefault(p => p.ID == id);
            return file?.ShowName;
        }
    }
}
