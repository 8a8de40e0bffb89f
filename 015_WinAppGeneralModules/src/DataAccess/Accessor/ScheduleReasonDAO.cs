/*
 * Data access for schedule reasons, normally used through the shared Instance: lists ordered by
 * name, lookups by ID or by a name compared without spaces, an audited add, and SaveOrUpdate.
 * SaveOrUpdate submits whatever the caller has already queued on the context. It first queues the
 * workflow mappings of each reason pending deletion for deletion too, then calls the base Audit
 * for mappings and then for reasons, and finally submits.
 */
using Doddle.Linq.Audit.LinqToSql;
using System.Collections.Generic;
using System.Linq;
using WinApp.DataAccess;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    public class ScheduleReasonDAO : BaseDAO
    {
        public IQueryable<ScheduleReason> GetList(IGMDataContextWrapper dc)
        {
            return dc.ScheduleReasons.OrderBy(x => x.Name);
        }

        public IList<ScheduleReason> GetList(IGMDataContextWrapper dc, int[] entityIDs)
        {
            return dc.ScheduleReasons.Where(x => entityIDs.Contains(x.ID)).OrderBy(x => x.Name).ToList();
        }

        public void SaveOrUpdate(IGMDataContextWrapper dc)
        {
            // ToList takes a snapshot of the pending reason deletes before more deletes are
            // queued. This way each reason's mappings are removed in the same submit as the reason
            // itself.
            foreach (var scheduleReason in dc.GetChangeSet().Deletes.OfType<ScheduleReason>().ToList())
            {
                foreach (var each in scheduleReason.ScheduleReasonWorkflowMappings.ToList())
                {
                    dc.DeleteOnSubmit(each);
                }
            }

            this.Audit<ScheduleReasonWorkflowMapping>(dc);
            this.Audit<ScheduleReason>(dc);
            dc.SubmitChanges();
        }

        public int Add(IGMDataContextWrapper dc, ScheduleReason entity)
        {
            // Unlike the other Add methods in these accessors, this one checks neither the ID nor
            // validation before inserting.
            dc.MainAuditedTable = new MainAuditedTable(typeof(ScheduleReason), Doddle.Linq.Audit.AuditAction.Add, entity);

            dc.InsertOnSubmit(entity);
            dc.SubmitChanges();
            return entity.ID;
        }

        public ScheduleReason GetSingle(IGMDataContextWrapper dc, int entityID)
        {
            return dc.ScheduleReasons.FirstOrDefault(c => c.ID == entityID);
        }

        public ScheduleReason GetSingleByWhiteSpaceInsensitiveName(IGMDataContextWrapper dc, string name)
        {
            // A null or blank name returns null without querying.
            var newName = name?.RemoveWhiteSpace();
            if (StringHelper.IsBlank(newName))
            {
                return null;
            }

            // Stored names are compared with only space characters removed and then trimmed, so a
            // stored "Follow Up" is compared as "FollowUp".
            return dc.ScheduleReasons.FirstOrDefault(entity => 
                       entity.Name != null
                       && entity.Name.Replace(" ", string.Empty).Trim() == newName);
        }

        /// <summary>
        /// Shared instance; the class holds no fields of its own.
        /// </summary>
        public static readonly ScheduleReasonDAO Instance = new ScheduleReasonDAO();
    }
}
