// The list, add and update calls the Lytec sync makes on providers, referring physicians, procedure codes and preferred languages.
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor;
using MelriRel.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;

namespace MelriRel.BussinessManager.Dictionaries
{
    public static partial class ProviderMgr
    {
        public static IList<Provider> GetList(IDataContextWrapper dc, int[] entityIDs)
        {
            // A null or empty ID array returns an empty list without a query; IDs with no row are
            // simply missing from the result.
            return entityIDs == null || entityIDs.Length == 0 ? new List<Provider>() : dc.Providers.Where(x => entityIDs.Contains(x.ID)).ToList();
        }

        // Saves the provider with its person record, licence and custom field values; returns its ID.
        public static int Add(IDataContextWrapper dc, Provider entity, IList<CustomFieldData> datas, bool isCopy)
        {
            // The ID comes back from DAOHelper.Add, and the custom field values are saved against
            // it, so the entity must be added first; isCopy is passed through unchanged.
            int id = DAOHelper.Add(dc, entity, isCopy);
            LytecSyncCustomFields.Save(dc, datas, id);
            return id;
        }

        /// <summary>
        /// Returns whatever DAOHelper.Update returns for the entity.
        /// </summary>
        public static int Update(IDataContextWrapper dc, Provider entity)
        {
            return DAOHelper.Update(dc, entity);
        }
    }

    public static partial class ReferringPhysicianMgr
    {
        public static IList<ReferringPhysician> GetList(IDataContextWrapper dc, int[] entityIDs)
        {
            return entityIDs == null || entityIDs.Length == 0 ? new List<ReferringPhysician>() : dc.ReferringPhysicians.Where(x => entityIDs.Contains(x.ID)).ToList();
        }
    }

    public static partial class ProcedureCodeMgr
    {
        public static IList<ProcedureCode> GetList(IDataContextWrapper dc, int[] entityIDs, bool includeInactive)
        {
            // A null or empty ID array gives an empty list and no query.
            if (entityIDs == null || entityIDs.Length == 0)
            {
                return new List<ProcedureCode>();
            }
            // Without includeInactive, codes marked Inactive are left out even when their ID was
            // asked for.
            return dc.GetEntities<ProcedureCode>().Where(x => entityIDs.Contains(x.ID) && (includeInactive || !x.Inactive)).ToList();
        }

        public static int Add(IDataContextWrapper dc, ProcedureCode entity, IList<CustomFieldData> datas, bool isCopy)
        {
            int id = DAOHelper.Add(dc, entity, isCopy);
            LytecSyncCustomFields.Save(dc, datas, id);
            return id;
        }

        public static int Update(IDataContextWrapper dc, ProcedureCode entity)
        {
            return DAOHelper.Update(dc, entity);
        }
    }

    public static partial class PreferredLanguageMgr
    {
        public static PreferredLanguage GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            // The name is matched with white space ignored through DAOHelper, uncached, unlike the
            // ISO code lookup used by the C-CDA import.
            return DAOHelper.GetSingleByWhiteSpaceInsensitive<PreferredLanguage>(dc, "Name", name);
        }
    }

    internal static class LytecSyncCustomFields
    {
        /// <summary>
        /// Shared by the provider and procedure code Add methods.
        /// </summary>
        public static void Save(IDataContextWrapper dc, IList<CustomFieldData> datas, int entityID)
        {
            // No values, or a null list, means nothing is saved.
            if (datas != null && datas.Count > 0)
            {
                CustomFieldDataDAO.SaveOrUpdate(dc, datas, entityID, true);
            }
        }
    }
}
