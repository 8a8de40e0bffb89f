/*
 * Reads conditions through ConditionDAO, and adds new ones on the caller's context, saving them
 * through PatientDefaultDataMgr.
 */
using System.Linq;
using MelriRel.DataAccess.Accessor.Configuration;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp;

namespace MelriRel.BussinessManager.Configuration
{
    /// <summary>
    /// Convenient class to access Condition related information.
    /// </summary>
    public static class ConditionMgr
    {
        public static IQueryable<Condition> GetList(IDataContextWrapper dc)
        {
            return ConditionDAO.GetList(dc);
        }

        public static Condition GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string value)
        {
            return ConditionDAO.GetSingleByWhiteSpaceInsensitiveName(dc, value);
        }

        #region modification
        /// <summary>
        /// Accepts only an unsaved entity: null throws through Guard and a nonzero ID throws
        /// ArgumentException. If dc.Conditions already holds a row whose ID equals entity.ID,
        /// nothing is inserted and that ID is returned; otherwise the entity is queued,
        /// PatientDefaultDataMgr.Save(dc) is called, and entity.ID is read after that call.
        /// </summary>
        public static int Add(IDataContextWrapper dc, Condition entity)
        {
            Guard.ArgumentNotNull(entity, "entity");
            if (entity.ID != 0)
                throw new System.ArgumentException("entity.ID must be 0.");

            if (dc.Conditions.FirstOrDefault(x => x.ID == entity.ID) != null)
                return entity.ID;

            dc.InsertOnSubmit(entity);
            PatientDefaultDataMgr.Save(dc);
            return entity.ID;
        }
        #endregion
    }
}
