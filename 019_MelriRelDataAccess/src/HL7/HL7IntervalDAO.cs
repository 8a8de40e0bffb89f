// Reads and saves the practice's HL7 interval row (there is at most one).
using System;
using System.Linq;
using MelriRel.DataAccess.Entities;
using WinApp;

namespace MelriRel.DataAccess.Accessor.HL7
{
    public static class HL7IntervalDAO
    {
        public static HL7Interval GetSingle(IDataContextWrapper dc)
        {
            // The lowest ID wins if more than one row exists; null when there is none.
            return dc.HL7Intervals.OrderBy(x => x.ID).FirstOrDefault();
        }

        public static void Add(IDataContextWrapper dc, HL7Interval entity)
        {
            // Only queues the insert; the caller submits.
            dc.InsertOnSubmit(entity);
        }

        public static void Update(IDataContextWrapper dc, HL7Interval entity)
        {
            // Only restamps the tracked entity; the row is written when the caller submits.
            entity.ModifiedDate = DateTime.Now;
            entity.ModifiedBy = App.UserName;
        }
    }
}
