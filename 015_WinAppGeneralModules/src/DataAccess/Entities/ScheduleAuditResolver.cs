/*
 * Converts a Schedule's stored keys, XML resource set and ID list into readable names for the
 * audit trail. PrepareAuditableTables registers extra varchar columns on the schedule table, and
 * CustomizeProperties binds ten of those names to a schedule property and a lookup. Most lookups
 * read entities through the data context cast to IGetSequenceNumber. Patient, provider and
 * location names come from helper objects instead. A null key gives null rather than an exception
 * in every lookup that checks for it.
 */
namespace WinApp.GeneralModules.DataAccess.Entities
{
    using Doddle.Linq.Audit;
    using Doddle.Linq.Audit.LinqToSql;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using WinApp.DataHelpers;
    using WinApp.GeneralModules.DataAccess.Enums;
    using WinApp.GeneralModules.Interfaces;
    using WinApp.UICommon;

    public class ScheduleAuditResolver : AuditPropertyResolver<Schedule>
    {
        public ScheduleAuditResolver(IAuditableDataContext dc)
            : base(dc)
        {
        }

        protected override void PrepareAuditableTables(IAuditableDataContext dc)
        {
            string tableName = TableHelper.GetTableNameWithoutSchema(typeof(Schedule));
            AudMemoryData.AddAuditableTableResult(dc, tableName, "Status", "varchar");
            AudMemoryData.AddAuditableTableResult(dc, tableName, "Patient", "varchar");
            AudMemoryData.AddAuditableTableResult(dc, tableName, "Provider", "varchar");
            AudMemoryData.AddAuditableTableResult(dc, tableName, "Reason", "varchar");
            AudMemoryData.AddAuditableTableResult(dc, tableName, "Resource", "varchar");
            AudMemoryData.AddAuditableTableResult(dc, tableName, "FieldType", "varchar");
            AudMemoryData.AddAuditableTableResult(dc, tableName, "Location", "varchar");
            AudMemoryData.AddAuditableTableResult(dc, tableName, "User", "varchar");
            AudMemoryData.AddAuditableTableResult(dc, tableName, "HL7Unique", "varchar");
            AudMemoryData.AddAuditableTableResult(dc, tableName, "CustomFieldRoom", "varchar");
            AudMemoryData.AddAuditableTableResult(dc, tableName, "CustomFieldWorkflowInstance", "varchar");
        }

        protected override void CustomizeProperties(IAuditableDataContext dc)
        {
            CustomizeProperty(
                p => p.CustomFieldWorkflowInstanceIDs,
                id => GetWorkFlow(dc, id),
                "CustomFieldWorkflowInstance"
                );
            CustomizeProperty(
                p => p.CustomFieldStatusID,
                id => GetStatusName(dc, id),
                "Status"
                );
            CustomizeProperty(
                p => p.CustomFieldEntityID,
                id => GetPatientName(dc, id),
                "Patient"
                );
            CustomizeProperty(
                p => p.CustomFieldProviderID,
                id => GetProviderName(dc, id),
                "Provider"
                );
            CustomizeProperty(
                p => p.CustomFieldReasonID,
                id => GetReasonName(dc, id),
                "Reason"
                );
            CustomizeProperty(
                p => p.ResourceSet,
                id => GetResourceName(dc, id),
                "Resource");
            CustomizeProperty(
                p => p.CustomFieldTypeID,
                id => GetFieldTypeName(id),
                "FieldType");
            CustomizeProperty(
                p => p.Location,
                id => GetLocationName(dc, id),
                "Location");
            // HL7UniqueID is already text and is recorded as is.
            CustomizeProperty(
               p => p.HL7UniqueID,
               id => id,
               "HL7Unique");
            CustomizeProperty(
                p => p.CustomFieldRoomID,
                id => GetCustomFieldRoomName(dc, id),
                "CustomFieldRoom");
        }

        /// <summary>
        /// Parses the ID list with CollectionHelper.GetIDCollection, keeps the WorkflowInstance
        /// rows whose ID is in it, and joins their WorkFlowName values with commas. Names follow
        /// the order the entities come back in, not the order of the IDs. A repeated ID adds no
        /// extra name, and no match gives an empty string.
        /// </summary>
        private string GetWorkFlow(IAuditableDataContext dc, string flowInstanceIDs)
        {
            var flowIDs = CollectionHelper.GetIDCollection(flowInstanceIDs).ToArray();
            string[] flowNames = ((IGetSequenceNumber)dc).GetEntities<WorkflowInstance>().Where(x => flowIDs.Contains(x.ID)).Select(x => x.WorkFlowName).ToArray();
            return string.Join(",", flowNames);
        }

        /// <summary>
        /// A null ID, or one with no ScheduleRoom row, gives null.
        /// </summary>
        private string GetCustomFieldRoomName(IAuditableDataContext dc, int? id)
        {
            if (!id.HasValue)
            {
                return null;
            }
            var room = ((IGetSequenceNumber)dc).GetEntities<ScheduleRoom>().FirstOrDefault(p => p.ID == id);
            return room?.Name;
        }

        /// <summary>
        /// A null or empty location is recorded as null. Otherwise the text is converted with
        /// GetInt and resolved through ILocationHelper.
        /// </summary>
        private string GetLocationName(IAuditableDataContext dc, string id)
        {
            if (String.IsNullOrEmpty(id))
            {
                return null;
            }
            return L.Get<ILocationHelper>().GetLocationName(dc, id.GetInt());
        }

        /// <summary>
        /// Casts to ScheduleType and records the member name.
        /// </summary>
        private string GetFieldTypeName(int id)
        {
            return ((ScheduleType)id).ToString();
        }

        /// <summary>
        /// Reads a resource ID from the last attribute of each child element, then looks each ID up
        /// in one list of all ScheduleResource rows. Every child node is cast to XElement, so a
        /// text or comment child throws, and so does a child without attributes. Attribute values
        /// that don't parse as int are skipped. Names are appended as ",name" and the leading comma
        /// is trimmed: for IDs 4 and 7, where only 4 exists as "A", this gives ",A" and then "A".
        /// No usable ID, or no match, gives null.
        /// </summary>
        private string GetResourceName(IAuditableDataContext dc, XElement resourceSet)
        {
            if (resourceSet == null)
            {
                return null;
            }
            var listResource = new List<int>();
            foreach (XNode resource in resourceSet.Nodes())
            {
                int resourceId;
                if (Int32.TryParse(((XElement)resource).LastAttribute.Value, out resourceId))
                {
                    listResource.Add(resourceId);
                }
            }
            if (listResource.Count == 0)
            {
                return null;
            }
            string resources = null;
            // ToList loads all resources once, so the per-ID Any and FirstOrDefault checks below
            // run in memory.
            var allResources = ((IGetSequenceNumber)dc).GetEntities<ScheduleResource>().ToList();
            foreach (var iD in listResource)
            {
                if (allResources.Any(p => p.ID == iD))
                {
                    resources = resources + "," + allResources.FirstOrDefault(p => p.ID == iD)?.Name;
                }
            }
            return resources?.Trim(',');
        }

        /// <summary>
        /// A null ID, or one with no ScheduleReason row, gives null.
        /// </summary>
        private string GetReasonName(IAuditableDataContext dc, int? id)
        {
            if (!id.HasValue)
            {
                return null;
            }
            var reasons = ((IGetSequenceNumber)dc).GetEntities<ScheduleReason>();
            var reason = reasons.FirstOrDefault(p => p.ID == id);
            return reason?.Name;
        }

        /// <summary>
        /// Unlike the message resolver, an unset Entry.Instance.EntityDetailHelper raises an
        /// exception here. An ID of 0 is also looked up like any other value.
        /// </summary>
        private string GetPatientName(IAuditableDataContext dc, int? id)
        {
            if (!id.HasValue)
            {
                return null;
            }

            IEntityDetailHelper entityDetailHelper = Entry.Instance.EntityDetailHelper;
            if (entityDetailHelper == null)
            {
                throw new Exception("To use this method, the Entry.EntityDetailHelper must be set first.");
            }
            var names = entityDetailHelper.GetEntityNames(dc);
            var entity = names.FirstOrDefault(p => p.ID == id);
            return entity?.Name;
        }

        /// <summary>
        /// Names come from IProviderHelper.GetProviderNames and are matched on ID; a null ID or no
        /// match gives null.
        /// </summary>
        private string GetProviderName(IAuditableDataContext dc, int? id)
        {
            if (!id.HasValue)
            {
                return null;
            }
            var names = L.Get<IProviderHelper>().GetProviderNames(dc);
            var provider = names.FirstOrDefault(p => p.ID == id);
            return provider?.Name;
        }

        /// <summary>
        /// A null ID, or one with no ScheduleStatus row, gives null.
        /// </summary>
        private string GetStatusName(IAuditableDataContext dc, int? id)
        {
            if (!id.HasValue)
            {
                return null;
            }
            var statuses = ((IGetSequenceNumber)dc).GetEntities<ScheduleStatus>();
            var status = statuses.FirstOrDefault(p => p.ID == id);
            return status?.Name;
        }
    }
}
