/*
 * Reads and writes the single HL7 interval record through its data accessor. Each write puts an
 * audit descriptor (table type, action and entity) on the context, then submits.
 */
using System;

using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.HL7;
using MelriRel.DataAccess.Entities;
using Doddle.Linq.Audit.LinqToSql;

namespace MelriRel.BussinessManager.HL7
{
    public static class HL7IntervalMgr
    {
        public static HL7Interval GetSingle(IDataContextWrapper dc)
        {
            return HL7IntervalDAO.GetSingle(dc);
        }

        public static void Add(IDataContextWrapper dc, HL7Interval entity)
        {
            HL7IntervalDAO.Add(dc, entity);
            // The descriptor is set after the accessor call and before SubmitChanges, so the
            // submit that persists the row carries it.
            dc.MainAuditedTable = new MainAuditedTable() { TableType = typeof(HL7Interval), Action = Doddle.Linq.Audit.AuditAction.Add, Entity = entity };
            dc.SubmitChanges();
        }

        public static void Update(IDataContextWrapper dc, HL7Interval entity)
        {
            HL7IntervalDAO.Update(dc, entity);
            dc.MainAuditedTable = new MainAuditedTable() { TableType = typeof(HL7Interval), Action = Doddle.Linq.Audit.AuditAction.Change, Entity = entity };
            dc.SubmitChanges();
        }

        public static void Update(string connectionIDs)
        {
            // Uses a context created here instead of one passed in by the caller, so this overload
            // submits on its own.
            DataContextWrapper dc = new DataContextWrapper(true);
 
            var entity = HL7IntervalDAO.GetSingle(dc);
            // When no row exists, nothing is inserted and the call does nothing.
            if (entity != null)
            {
                entity.ConnectionIDs = connectionIDs;
                dc.MainAuditedTable = new MainAuditedTable() { TableType = typeof(HL7Interval), Action = Doddle.Linq.Audit.AuditAction.Change, Entity = entity };
                dc.SubmitChanges();
            }
        }
    }
}
