/*
 * Static business-layer front for PersOrg records. Reads, adds, updates and deletes are passed
 * straight to PersOrgDAO, which does all the work. Both Add overloads end in the same DAO call,
 * and so do both update methods; they differ only in the email and flag tuple they forward.
 * GetPersOrgContainer maps a PersOrgTypes value to the matching dictionary manager and loads the
 * IPersOrg container with the given ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlTypes;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Common;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Interfaces;

namespace MelriRel.BussinessManager.Common
{
    public static class PersOrgMgr
    {
        public static PersOrg GetSingle(IDataContextWrapper dc, int id)
        {
            return PersOrgDAO.Instance.GetSingle(dc, id);
        }

        public static PersOrg GetSingleForCopy(DataContextWrapper dc, int id)
        {
            return PersOrgDAO.GetSingleForCopy(dc, id);
        }

        /// <summary>
        /// GetSingleByCode, GetSingleByType and Delete take no data context, so any context they
        /// use is created inside PersOrgDAO.
        /// </summary>
        public static PersOrg GetSingleByCode(int typeID, string code)
        {
            return PersOrgDAO.GetSingleByCode(typeID, code);
        }

        /// <summary>
        /// Returns an int rather than an entity for the given type and ID.
        /// </summary>
        public static int GetSingleByType(PersOrgTypes type, int id)
        {
            return PersOrgDAO.GetSingleByType(type, id);
        }

        /// <summary>
        /// Same as the next overload, with string.Empty as the direct email.
        /// </summary>
        public static int Add(IDataContextWrapper dc, PersOrg persOrg, IPersOrg persOrgContainer,
            IList<WinApp.GeneralModules.DataAccess.Entities.CustomFieldData> datas, bool isCopy)
        {
            return PersOrgDAO.Instance.Add(dc, persOrg, persOrgContainer, datas, string.Empty, isCopy);
        }

        public static int Add(IDataContextWrapper dc, PersOrg persOrg, IPersOrg persOrgContainer,
            IList<WinApp.GeneralModules.DataAccess.Entities.CustomFieldData> datas, string directEmail, bool isCopy)
        {
            return PersOrgDAO.Instance.Add(dc, persOrg, persOrgContainer, datas, directEmail, isCopy);
        }

        /// <summary>
        /// Passes null custom field data and the tuple (false, empty string). Update passes (true,
        /// the given email) instead, and PersOrgDAO.Update decides what the tuple controls.
        /// </summary>
        public static void UpdateWithoutUpdatingReferringPhysicainDirectEmail(IDataContextWrapper dc, PersOrg entity)
        {
            PersOrgDAO.Instance.Update(dc, entity, null, new Tuple<bool, string>(false, string.Empty));
        }

        public static void Update(IDataContextWrapper dc, PersOrg entity, IList<WinApp.GeneralModules.DataAccess.Entities.CustomFieldData> datas, string referringPhysicianDirectEmail)
        {
            PersOrgDAO.Instance.Update(dc, entity, datas, new Tuple<bool, string>(true, referringPhysicianDirectEmail));
        }

        public static void Delete(PersOrgTypes persOrgType, int entityID)
        {
            PersOrgDAO.Delete(persOrgType, entityID);
        }

        public static IPersOrg GetPersOrgContainer(DataContextWrapper dc, PersOrgTypes type, int persOrgContainerID)
        {
            // Each listed type loads through its own manager with the same data context and ID.
            // Any other PersOrgTypes value returns null, so callers must handle null.
            switch (type)
            {
                case PersOrgTypes.Attorney:
                    return Dictionaries.AttorneyMgr.GetSingle(dc, persOrgContainerID);
                case PersOrgTypes.Employer:
                    return Dictionaries.EmployerMgr.GetSingle(dc, persOrgContainerID);
                case PersOrgTypes.Facility:
                    return Dictionaries.FacilityMgr.GetSingle(dc, persOrgContainerID);
                // RelatedProvider is served by ReferringPhysicianMgr, not by a manager named after
                // the type.
                case PersOrgTypes.RelatedProvider:
                    return Dictionaries.ReferringPhysicianMgr.GetSingle(dc, persOrgContainerID);
                case PersOrgTypes.Location:
                    return Dictionaries.LocationMgr.GetSingle(dc, persOrgContainerID);
                case PersOrgTypes.School:
                    return Dictionaries.SchoolMgr.GetSingle(dc, persOrgContainerID);
                case PersOrgTypes.LabFacility:
                    return Dictionaries.LabFacilityMgr.GetSingle(dc, persOrgContainerID);
                default:
                    return null;
            }
        }

        public static CustomFieldEntityType GetCustomFieldEntityType(PersOrgTypes persOrgType)
        {
            return PersOrgDAO.GetCustomFieldEntityType(persOrgType);
        }
    }
}
