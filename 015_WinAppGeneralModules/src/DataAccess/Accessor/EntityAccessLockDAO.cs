/*
 * Handles whole-entity edit locks tied to a user name and an application session. Lock asks
 * spLockEntity to claim the entity, then reports whether the current user or someone else holds
 * it. GetEntityLock reports only locks held by another user. UnLock and DeleteAll release locks
 * for one entity or for a whole application session.
 */
using System;
using System.Data.Linq;
using System.Linq;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.UICommon;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    public static class EntityAccessLockDAO
    {
        #region Methods

        public static void UnLock(int entityID, int entityTypeID, string lockedBy)
        {
            // An entity ID of zero or less skips the procedure call.
            if (entityID <= 0)
            {
                return;
            }
            GMDataContext localDC = new GMDataContext();
            localDC.spUnlockEntity(entityID, entityTypeID, lockedBy, Entry.Instance.ApplicationSessionID);
        }

        public static EntityAccessLock GetEntityLock(int entityID, int entityTypeID)
        {
            if (entityID <= 0)
            {
                return null;
            }
            EntityAccessLock entityLock = L.Get<IGMDataContextWrapperFactory>().Create().GetEntities<EntityAccessLock>().Where(e => e.EntityID == entityID && e.EntityTypeID == entityTypeID).FirstOrDefault();

            // A lock owned by the current user, compared ignoring case, is reported as null, the
            // same as no lock.
            if (entityLock != null && !App.UserName.Equals(entityLock.LockedBy, StringComparison.InvariantCultureIgnoreCase))
            {
                return entityLock;
            }
            return null;
        }

        public static LockMode Lock(LockableEntity entity, int entityTypeID, int entityID)
        {
            if (entity == null || entityID <= 0)
            {
                return LockMode.NotLocked;
            }
            GMDataContext localDC = new GMDataContext();
            spLockEntityResult result = localDC.spLockEntity(entityID, entityTypeID, App.UserName, ComputerHelper.GetIPAddress(), Entry.Instance.ApplicationSessionID).FirstOrDefault();

            if (result == null)
            {
                return LockMode.NotLocked;
            }
            // A returned owner equal to this user, ignoring case, means LockedBySelf and leaves
            // the entity untouched.
            if (App.UserName.Equals(result.LockedBy, StringComparison.InvariantCultureIgnoreCase))
            {
                return LockMode.LockedBySelf;
            }

            // Otherwise the holder's name and lock date are copied onto the entity so the caller
            // can show who holds it.
            entity.LockMode = LockMode.LockedByOther;
            entity.LockedDate = result.LockedDate;
            entity.LockedBy = result.LockedBy;
            localDC.SubmitChanges();

            return LockMode.LockedByOther;
        }

        public static void DeleteAll(Guid applicationSessionID)
        {
            using (GMDataContextWrapper dc = new GMDataContextWrapper())
            {
                // Every lock row stamped with the given session ID is removed in one submit,
                // inside a wrapper that is disposed afterwards.
                dc.DeleteAllOnSubmit(dc.GetEntities<EntityAccessLock>().Where(x => x.ApplicationSessionID == applicationSessionID));
                dc.SubmitChanges();
            }
        }

        public static Table<EntityAccessLock> GetList()
        {
            GMDataContext dc = new GMDataContext();
            return dc.EntityAccessLocks;
        }

        #endregion
    }
}
