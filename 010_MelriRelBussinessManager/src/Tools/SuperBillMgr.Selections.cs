// The other half of SuperBillMgr: the diagnosis-to-procedure selections of a bill.
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;

namespace MelriRel.BussinessManager.Tools
{
    public partial class SuperBillMgr
    {
        // Selections hang off the bill's procedure rows.
        public static IList<SuperBillSelection> GetSuperBillSelections(IDataContextWrapper dc, int mainID)
        {
            return dc.GetEntities<SuperBillSelection>()
                .Join(dc.SuperBillProcedureCodes, s => s.SuperBillProcedureCodeID, p => (int?)p.ID, (s, p) => new { s, p })
                .Where(x => x.p.MainID == mainID)
                .Select(x => x.s).ToList();
        }
    }
}
