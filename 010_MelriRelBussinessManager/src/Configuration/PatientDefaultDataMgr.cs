// Saves pending changes to the practice's default data (pick lists), audited as one change.
using System.Linq;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using MelriRel.DataAccess;

namespace MelriRel.BussinessManager.Configuration
{
    public static class PatientDefaultDataMgr
    {
        // The first pending insert (else update) is the audited entity.
        public static void Save(IDataContextWrapper dc)
        {
            var changes = dc.GetChangeSet();
            var inserted = changes.Inserts.FirstOrDefault();
            var entity = inserted ?? changes.Updates.FirstOrDefault();
            if (entity != null)
            {
                dc.MainAuditedTable = MainAuditedTable.CreateInstance(entity, inserted != null ? AuditAction.Insert : AuditAction.Update);
            }
            dc.SubmitChanges();
        }
    }
}
