// The practice record of the practice database.
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;

namespace MelriRel.BussinessManager.Configuration
{
    public static partial class PracticeMgr
    {
        // A practice database holds one practice row; the first is taken.
        public static Practice GetSingle(IDataContextWrapper dc)
        {
            return dc.Practices.OrderBy(x => x.ID).FirstOrDefault();
        }
    }
}
