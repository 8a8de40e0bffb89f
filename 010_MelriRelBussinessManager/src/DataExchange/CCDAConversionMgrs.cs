// What the C-CDA import asks of the managers while it builds records: new codes and providers added to the context (saved with the import), routes and reactions found by white-space-insensitive name, note types.
using System;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor;
using MelriRel.DataAccess.Entities;
using WinApp;

namespace MelriRel.BussinessManager.Dictionaries
{
    public static partial class ProcedureCodeMgr
    {
        // Queued for insert; saved with the next SubmitChanges.
        public static void Add(IDataContextWrapper dc, ProcedureCode entity)
        {
            entity.CreatedDate = entity.ModifiedDate = DateTime.Now;
            entity.CreatedBy = entity.ModifiedBy = App.UserName;
            dc.InsertOnSubmit(entity);
        }
    }

    public static partial class ProviderMgr
    {
        // Queued for insert with its PersOrg; saved with the next SubmitChanges.
        public static void AddWithoutSubmit(IDataContextWrapper dc, Provider provider)
        {
            provider.CreatedDate = provider.ModifiedDate = DateTime.Now;
            provider.CreatedBy = provider.ModifiedBy = App.UserName;
            if (provider.PersOrg != null)
            {
                provider.PersOrg.CreatedDate = provider.PersOrg.ModifiedDate = provider.CreatedDate;
                provider.PersOrg.CreatedBy = provider.PersOrg.ModifiedBy = provider.CreatedBy;
            }
            dc.InsertOnSubmit(provider);
        }
    }
}

namespace MelriRel.BussinessManager.Guides
{
    public static class RouteMgr
    {
        public static Route GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            string key = DAOHelper.RemoveWhiteSpace(name);
            return key.Length == 0 ? null : dc.GetEntities<Route>().AsEnumerable().FirstOrDefault(x => DAOHelper.RemoveWhiteSpace(x.Name) == key);
        }
    }

    public static class AllergyReactionMgr
    {
        public static AllergyReaction GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            string key = DAOHelper.RemoveWhiteSpace(name);
            return key.Length == 0 ? null : dc.GetEntities<AllergyReaction>().AsEnumerable().FirstOrDefault(x => DAOHelper.RemoveWhiteSpace(x.Name) == key);
        }
    }
}
