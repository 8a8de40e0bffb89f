// Note codes: the latest row of each key is the one in force.
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;

namespace MelriRel.BussinessManager.Configuration
{
    public static class NoteCodeMgr
    {
        // One entry per key, ordered by key.
        public static List<NoteCodeWithoutExpression> GetList(IDataContextWrapper dc)
        {
            var codes = dc.GetEntities<NoteCode>();
            return codes.Where(x => x.ID == codes.Where(y => y.Keys == x.Keys).Max(y => y.ID))
                .OrderBy(x => x.Keys)
                .Select(x => new NoteCodeWithoutExpression { ID = x.ID, Keys = x.Keys, Description = x.Description })
                .ToList();
        }

        public static NoteCode GetSingleByKey(string keys)
        {
            return new DataContextWrapper(false).GetEntities<NoteCode>().Where(x => x.Keys == keys)
                .OrderByDescending(x => x.ID).FirstOrDefault();
        }
    }
}
