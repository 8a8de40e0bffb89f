/*
 * Keeps CyreVelEntityMap rows that link an external string psID to the integer ID of a local
 * entity, keyed by the entity type's short Type.Name with no namespace. Lookups first follow the
 * map and fall back to a search by code through the matching Mgr. Save keeps at most one mapping
 * per psID and per entity for each type, and GetEntityID and GetPsID translate in each direction.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.Objects;

namespace MelriRel.BussinessManager.Configuration
{
    public class CyreVelEntityMapMgr : BaseSimpleMgr
    {
        public static Guarantor GetGuarantor(IDataContextWrapper dc, string psID)
        {
            return GetEntity(dc, psID, GuarantorMgr.GetSingleByCode);
        }

        public static ReferringPhysician GetReferringPhysician(IDataContextWrapper dc, string psID)
        {
            return GetEntity(dc, psID, ReferringPhysicianMgr.GetSingleByCode);
        }

        public static Provider GetProvider(IDataContextWrapper dc, string psID)
        {
            return GetEntity(dc, psID, ProviderMgr.GetSingleByCode);
        }

        public static InsuranceCompany GetInsuranceCompany(IDataContextWrapper dc, string psID)
        {
            return GetEntity(dc, psID, InsuranceCompanyMgr.GetSingleByCode);
        }

        /// <summary>
        /// Example: if psID "A1" maps to Provider 5 and that row exists, it is returned. If the map
        /// is missing (GetEntityID gives 0) or Provider 5 no longer exists, the result is
        /// getByCode(dc, "A1"), which can be null.
        /// </summary>
        private static T GetEntity<T>(IDataContextWrapper dc, string psID, Func<IDataContextWrapper, string, T> getByCode) where T : class, IIDEntity
        {
            int entityID = GetEntityID(dc, psID, typeof(T));
            if (entityID > 0)
            {
                T entity = dc.GetEntities<T>().FirstOrDefault(x => x.ID.Equals(entityID));
                if (entity != null) return entity;
            }
            return getByCode(dc, psID);
        }

        /// <summary>
        /// Removes any map for the same entity and any map for the same psID of this type, submits
        /// those deletions, then inserts and submits the new row. Example: with X→3 and Y→7 stored,
        /// Save(X, 7) deletes both and leaves only X→7.
        /// </summary>
        public static void Save(IDataContextWrapper dc, string psID, int entityID, Type entityType)
        {
            DeleteDuplicateOrOrphan(dc, psID, entityID, entityType);

            dc.SubmitChanges();

            CyreVelEntityMap entity = new CyreVelEntityMap
            {
                PsID = psID,
                EntityID = entityID,
                CreatedDate = DateTime.Now,
                EntityType = entityType.Name
            };

            dc.InsertOnSubmit(entity);

            dc.SubmitChanges();
        }

        private static void DeleteDuplicateOrOrphan(IDataContextWrapper dc, string psID, int entityID, Type entityType)
        {
            var mapsOfEntity = dc.GetEntities<CyreVelEntityMap>().Where(x => x.EntityType == entityType.Name && x.EntityID == entityID);
            if (mapsOfEntity.Any())
            {
                dc.DeleteAllOnSubmit(mapsOfEntity);
            }

            var mapsOfPsID = dc.GetEntities<CyreVelEntityMap>().Where(x => x.PsID == psID && x.EntityType == entityType.Name);
            if (mapsOfPsID.Any())
            {
                dc.DeleteAllOnSubmit(mapsOfPsID);
            }
        }

        /// <summary>
        /// Returns 0 when no map exists, because FirstOrDefault on an int yields 0; GetEntity
        /// treats only values above 0 as found.
        /// </summary>
        public static int GetEntityID(IDataContextWrapper dc, string psID, Type entityType)
        {
            return dc.GetEntities<CyreVelEntityMap>().Where(x => x.EntityType == entityType.Name && x.PsID == psID)
                .Select(x => x.EntityID).FirstOrDefault();
        }

        /// <summary>
        /// A null or non-positive ID gives string.Empty, but a positive ID with no map gives null,
        /// so callers must handle both.
        /// </summary>
        public static string GetPsID(IDataContextWrapper dc, int? entityID, Type entityType)
        {
            if (!entityID.HasValue || entityID <= 0)
                return string.Empty;

            return dc.GetEntities<CyreVelEntityMap>().Where(x => x.EntityType == entityType.Name && x.EntityID == entityID)
                .Select(x => x.PsID).FirstOrDefault();
        }
    }
}
