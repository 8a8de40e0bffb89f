/*
 * Saves and reads Lytec value mappings; SaveOrUpdate works like the column-map save, updating rows
 * with a positive ID and adding the rest, all in one TransactionHelper scope closed by a single
 * SubmitChanges.
 */
using System;
using System.Collections.Generic;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.LytecSyncs;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.DataAccess;
namespace MelriRel.BussinessManager.LytecSyncs
{
    public static class LytecValueMappingMgr
    {
        public static void SaveOrUpdate(IDataContextWrapper dc, IList<LytecValueMapping> mappings)
        {
            TransactionHelper.ExecuteTransactionScope(() =>
            {
                foreach (var mapping in mappings)
                {
                    // Mappings with a null or empty LytecValue are skipped entirely, neither added
                    // nor updated, so a blank row is never stored and never overwrites a stored
                    // one.
                    if (!String.IsNullOrEmpty(mapping.LytecValue))
                        if (mapping.ID > 0)
                            LytecValueMappingDAO.Update(dc, mapping);
                        else LytecValueMappingDAO.Add(dc, mapping);
                }
                dc.SubmitChanges();
            });
          
        }

        /// <summary>
        /// includeNotMappedRows is only passed on; the filtering it controls happens in
        /// LytecValueMappingDAO.
        /// </summary>
        public static List<LytecValueMapping> GetList(IDataContextWrapper dc,Boolean includeNotMappedRows)
        {
            return LytecValueMappingDAO.GetList(dc, includeNotMappedRows);
        }
    }

}
