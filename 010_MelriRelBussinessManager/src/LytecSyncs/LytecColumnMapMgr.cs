/*
 * Persists and reads Lytec column mappings: SaveOrUpdate sends each mapping to update or add by
 * its ID inside TransactionHelper.ExecuteTransactionScope and then submits once, while GetList
 * hands straight to LytecColumnMapDAO.
 */
using System.Collections.Generic;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.LytecSyncs;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.DataAccess;
namespace MelriRel.BussinessManager.LytecSyncs
{
    public static class LytecColumnMapMgr
    {
        public static void SaveOrUpdate(DataContextWrapper dc, List<LytecColumnMap> mappings)
        {
            TransactionHelper.ExecuteTransactionScope(() =>
            {
                foreach (var mapping in mappings)
                {
                    // An ID above zero marks a stored row; an ID of zero or below is added as a
                    // new one.
                    if (mapping.ID > 0)
                        LytecColumnMapDAO.Update(dc, mapping);
                    else LytecColumnMapDAO.Add(dc, mapping);
                }
                // One SubmitChanges after the loop writes every queued change together.
                dc.SubmitChanges();
            });
          
        }

        public static List<LytecColumnMap> GetList(IDataContextWrapper dc)
        {
            return LytecColumnMapDAO.GetList(dc);
        }
    }

}
