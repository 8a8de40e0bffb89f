using System.Collections.Generic;
using System.Linq;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using WinApp.Editors.DXUtil;

namespace WinApp.GeneralModules.DataAccess.AuditTrail
{
    // The field audit of the mapped tables of the module: every changed column, through the table's property resolver.
    public class ActualFieldAudit : AuditRecordFieldBuilderBase
    {
        public ActualFieldAudit(MainAuditedTable mainAuditedTable, IAuditableDataContext dc, AuditedEntity auditedEntity)
            : base(mainAuditedTable, dc, auditedEntity)
        {
        }
    }

    // A category is audited by what a user sees of it, not by its keys.
    public class MultimediaCategoryAudit : AuditRecordFieldBuilderBase
    {
        public MultimediaCategoryAudit(MainAuditedTable mainAuditedTable, IAuditableDataContext dc, AuditedEntity auditedEntity)
            : base(mainAuditedTable, dc, auditedEntity)
        {
        }

        protected override bool Include(ModifiedEntityProperty property) => property.MemberName != "ID";
    }

    // A message guide's content is HTML; the audit keeps its text.
    public class MessageGuideFieldAudit : AuditRecordFieldBuilderBase
    {
        public MessageGuideFieldAudit(MainAuditedTable mainAuditedTable, IAuditableDataContext dc, AuditedEntity auditedEntity)
            : base(mainAuditedTable, dc, auditedEntity)
        {
        }

        public override IList<AuditRecordField> Build()
        {
            var fields = base.Build();
            foreach (var field in fields.Where(f => f.MemberName == "Content"))
            {
                field.OldValue = field.OldValue == null ? null : DXHelper.ClearHtml(field.OldValue);
                field.NewValue = field.NewValue == null ? null : DXHelper.ClearHtml(field.NewValue);
            }
            return fields;
        }
    }
}
