/*
 * Defines the message-template list row: the base template fields plus sender, recipients, send
 * time and the name of the linked entity. GetList creates a data context wrapper through a factory
 * and reads all templates not marked deleted, fetching only the needed columns. It then turns each
 * row into a MessageTemplateList and looks up the linked entity's name one row at a time.
 */
using System;

namespace WinApp.GeneralModules.DataAccess
{
    public class MessageTemplateList : MessageTemplateListBase
    {
        public string From { get; set; }
        public string To { get; set; }
        public string Cc { get; set; }
        public DateTime SentOn { get; set; }
        /// <summary>
        /// GetList never sets this, so rows it builds keep false.
        /// </summary>
        public bool HasAttachment { get; set; }

        public string EntityName { get; set; }

        // The message guides that are not deleted, with the name of the entity each is linked to.
        public static System.Collections.Generic.List<MessageTemplateList> GetList()
        {
            var dc = UICommon.L.Get<IGMDataContextWrapperFactory>().Create();
            var list = System.Linq.Enumerable.ToList(System.Linq.Queryable.Select(System.Linq.Queryable.Where(dc.MessageTemplates, t => !t.IsDeleted), t => new
            {
                t.ID, t.Code, t.Subject, t.PriorityID, t.ModifiedDate, t.CreatedBy, t.To, t.Cc, t.SentOn, t.EntityID
            }));
            // When this helper is null, every row gets a null EntityName.
            var helper = Entry.Instance.EntityDetailHelper;
            var result = new System.Collections.Generic.List<MessageTemplateList>();
            foreach (var t in list)
            {
                result.Add(new MessageTemplateList
                {
                    ID = t.ID, Code = t.Code, Subject = t.Subject, PriorityID = t.PriorityID, ModifiedDate = t.ModifiedDate,
                    From = t.CreatedBy, To = t.To, Cc = t.Cc, SentOn = t.SentOn ?? t.ModifiedDate,
                    EntityName = t.EntityID.HasValue && helper != null ? helper.GetEntityName(t.EntityID.Value) : null
                });
            }
            return result;
        }
    }
}
