/*
 * Reports whether an SSN is already stored by forwarding to SSNDAO, with no data context supplied
 * by the caller.
 */
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Common;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Interfaces;

namespace MelriRel.BussinessManager.Common
{
    public static class SSNMgr
    {
        public static bool IsSSNExists(string ssn)
        {
            return SSNDAO.IsSSNExists(ssn);
        }
    }
}
