/*
 * Chooses the field-level audit builder for an audited table, split between real tables and
 * virtual ones. Real tables are matched against a registry of entity types that the constructor
 * fills through an overridable method. Listed types get the generic ActualFieldAudit, and two
 * other types get dedicated builders. Any other case yields null. Subclasses can widen the
 * registry or supply builders for virtual tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using WinApp.GeneralModules.DataAccess.AuditTrail;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.DataAccess
{
    public class GeneralFieldAuditFactory : IFieldAuditFactory
    {
        /// <summary>
        /// Matching uses Type equality, so only the exact listed entity types count; a derived
        /// entity type would not match.
        /// </summary>
        protected readonly IList<Type> ActualTableRowTypes = new List<Type>();

        public GeneralFieldAuditFactory()
        {
            Init();
        }

        public AuditRecordFieldBuilderBase CreateFieldAudit(MainAuditedTable mainAuditedTable,
            IAuditableDataContext dc, AuditedEntity auditedEntity)
        {
            // IsTrueTable decides the branch; virtual tables never reach the registry lookup.
            if (mainAuditedTable.IsTrueTable)
            {
                return CreateActualFieldAudit(mainAuditedTable, dc, auditedEntity);
            }
            else
            {
                return CreateVirtualFieldAudit(mainAuditedTable, dc, auditedEntity);
            }
        }

        private void Init()
        {
            EnlistActualTableRowTypes();
        }

        /// <summary>
        /// Overriders can call the base to keep these types and then add their own, since the list
        /// is shared and only appended to.
        /// </summary>
        protected virtual void EnlistActualTableRowTypes()
        {
            ActualTableRowTypes.Add(typeof(Schedule));
            ActualTableRowTypes.Add(typeof(ScheduleReason));
            ActualTableRowTypes.Add(typeof(ScheduleResource));
            ActualTableRowTypes.Add(typeof(ScheduleStatus));
            ActualTableRowTypes.Add(typeof(Setting));
            ActualTableRowTypes.Add(typeof(ScheduleRoom));
            ActualTableRowTypes.Add(typeof(ScheduleReasonWorkflowMapping));
            ActualTableRowTypes.Add(typeof(CustomFieldData));
            ActualTableRowTypes.Add(typeof(CustomFieldListData));
            ActualTableRowTypes.Add(typeof(CustomTab));
            ActualTableRowTypes.Add(typeof(CustomTabField));
            ActualTableRowTypes.Add(typeof(Message));
            ActualTableRowTypes.Add(typeof(UserMessage)); ActualTableRowTypes.Add(typeof(MessageAttachment));
            ActualTableRowTypes.Add(typeof(MessageTemplate));
            ActualTableRowTypes.Add(typeof(Multimedia));
            ActualTableRowTypes.Add(typeof(PrintLayout));
            ActualTableRowTypes.Add(typeof(Entities.Task));
            ActualTableRowTypes.Add(typeof(Workflow));
            ActualTableRowTypes.Add(typeof(WorkflowTask));
            ActualTableRowTypes.Add(typeof(WorkflowInstance));
            ActualTableRowTypes.Add(typeof(WorkflowInstanceTask));
            ActualTableRowTypes.Add(typeof(AuditedTable));
        }

        protected virtual AuditRecordFieldBuilderBase CreateVirtualFieldAudit(MainAuditedTable mainAuditedTable,
            IAuditableDataContext dc, AuditedEntity auditedEntity)
        {
            // Virtual tables get no field builder here unless a subclass overrides this.
            return null;
        }

        protected virtual AuditRecordFieldBuilderBase CreateActualFieldAudit(MainAuditedTable mainAuditedTable,
            IAuditableDataContext dc, AuditedEntity auditedEntity)
        {
            var type = mainAuditedTable.TableType;
            // Checks run in a fixed order: registry membership first, then MultimediaCategory,
            // then MessageTemplate. A type found in the registry always gets ActualFieldAudit.
            if (ActualTableRowTypes.Contains(type))
            {
                return new ActualFieldAudit(mainAuditedTable, dc, auditedEntity);
            }
            if (type == typeof(MultimediaCategory))
            {
                return new MultimediaCategoryAudit(mainAuditedTable, dc, auditedEntity);
            }
            if (type == typeof(MessageTemplate))
            {
                return new MessageGuideFieldAudit(mainAuditedTable, dc, auditedEntity);
            }
            // A real table whose type matches none of the checks gets no field builder.
            return null;
        }
    }
}
