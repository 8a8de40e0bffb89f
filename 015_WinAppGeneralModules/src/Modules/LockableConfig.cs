/*
 * Holds the lock target for a lockable screen and releases that lock for the current user. The
 * target is made up of the entity object, its type as an int, its ID, and a display prefix taken
 * from the enum's description.
 */
using System;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Accessor;

namespace WinApp.GeneralModules.Modules
{
    public class LockableConfig
    {
        private readonly LockableEntity _lockableEntity;
        private readonly int _entityType;
        private readonly string _messagePrefix;
        private readonly int _entityID;

        /// <summary>
        /// The enum is read twice: its description becomes the message prefix, and its numeric
        /// value becomes the stored entity type.
        /// </summary>
        public LockableConfig(LockableEntity lockableEntity, Enum entityType, int entityID)
        {
            Guard.ArgumentNotNull(lockableEntity, "lockableEntity");

            _messagePrefix = EnumHelper.GetDescription(entityType);
            _lockableEntity = lockableEntity;
            _entityType = NumericHelper.GetInt(entityType);
            _entityID = entityID;
        }

        public LockableEntity LockableEntity
        {
            get
            {
                return _lockableEntity;
            }
        }

        public int EntityType
        {
            get
            {
                return _entityType;
            }
        }

        public int EntityID
        {
            get
            {
                return _entityID;
            }
        }

        public string MessagePrefix
        {
            get
            {
                return _messagePrefix;
            }
        }

        /// <summary>
        /// Accepts null. Nothing is released without an entity, for an ID of zero or less, or when
        /// another user holds the lock.
        /// </summary>
        public static void Unlock(LockableConfig lockableConfig)
        {
            var lockableEntity = lockableConfig?.LockableEntity;

            // The lock is released under the current App.UserName whenever LockedByOther is false
            // on this entity.
            if (lockableEntity != null
                && lockableConfig.EntityID > 0
                && !lockableEntity.LockedByOther)
            {
                EntityAccessLockDAO.UnLock(lockableConfig.EntityID
                    , lockableConfig.EntityType
                    , App.UserName);
            }
        }
    }
}
