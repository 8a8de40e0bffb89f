// Providers, referring physicians, schools and procedure codes looked up by ID or code.
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;

namespace MelriRel.BussinessManager.Dictionaries
{
    public static partial class ProviderMgr
    {
        /// <summary>
        /// Returns null when no provider has this code. The query sets no order, so if several
        /// providers share the code, the database decides which one comes back.
        /// </summary>
        public static Provider GetSingleByCode(IDataContextWrapper dc, string code)
        {
            return dc.Providers.FirstOrDefault(x => x.Code == code);
        }
    }

    public static partial class ReferringPhysicianMgr
    {
        /// <summary>
        /// Returns null when no referring physician has this ID. The lookup uses the caller's
        /// context.
        /// </summary>
        public static ReferringPhysician GetSingle(IDataContextWrapper dc, int id)
        {
            return dc.ReferringPhysicians.FirstOrDefault(x => x.ID == id);
        }

        /// <summary>
        /// Returns null when there is no match. As with providers, a code shared by several rows
        /// gives whichever row the database returns first.
        /// </summary>
        public static ReferringPhysician GetSingleByCode(IDataContextWrapper dc, string code)
        {
            return dc.ReferringPhysicians.FirstOrDefault(x => x.Code == code);
        }
    }

    public static partial class SchoolMgr
    {
        public static School GetSingle(IDataContextWrapper dc, int id)
        {
            return dc.Schools.FirstOrDefault(x => x.ID == id);
        }
    }
}

namespace MelriRel.BussinessManager.Dictionaries
{
    using MelriRel.DataAccess.Accessor.Dictionaries;

    public static partial class ProcedureCodeMgr
    {
        /// <summary>
        /// Hands the lookup to the shared ProcedureCodeDAO instance, passing the caller's context
        /// along with the ID.
        /// </summary>
        public static ProcedureCode GetSingle(IDataContextWrapper dc, int id)
        {
            return ProcedureCodeDAO.Instance.GetSingle(dc, id);
        }
    }
}
