/*
 * Builds the user-facing text for an entity locked by someone else by formatting the
 * LOCKED_MESSAGE resource with an entity name, the lock holder and the lock date. Overloads accept
 * each kind of lock record, and a static helper queries the lock store and shows the message
 * itself.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.UICommon;
using WinApp.Objects;
using WinApp.GeneralModules.DataAccess;

namespace WinApp.GeneralModules.Modules
{
    public sealed class LockedMessage
    {
        /// <summary>
        /// The name is built by GetEntityName from the config before the lock fields are read.
        /// </summary>
        public LockedMessage(LockableConfig config)
            : this (GetEntityName(config), config.LockableEntity)
        {
        }

        public LockedMessage(string entityName, EntityAccessLock lockableEntity)
        {
            Message = string.Format(Resources.StringResources.LOCKED_MESSAGE, entityName, lockableEntity.LockedBy, lockableEntity.LockedDate);
        }

        public LockedMessage(string entityName, LockableEntity lockableEntity)
        {
            Message = string.Format(Resources.StringResources.LOCKED_MESSAGE, entityName, lockableEntity.LockedBy, lockableEntity.LockedDate);
        }

        public LockedMessage(string entityName, CustomFieldAccessLock lockableEntity)
        {
            Message = string.Format(Resources.StringResources.LOCKED_MESSAGE, entityName, lockableEntity.LockedBy, lockableEntity.LockedDate);
        }

        public static bool ShowMessageIfLocked<TEntity>(Form owner, int entityID, int entityType, string entityNamePrefix)
            where TEntity : LockableEntity,IIDEntity
        {
            // Any lock record found for this ID and type counts as locked. The entity is loaded
            // only to append its LockEntityName to the prefix, and the bare prefix is used when no
            // entity matches.
            EntityAccessLock lockableEntity = EntityAccessLockDAO.GetEntityLock(entityID, entityType);
            if (lockableEntity != null)
            {
                var dataContextWrapper = L.Get<IGMDataContextWrapperFactory>().Create();
                TEntity entity = dataContextWrapper.GetEntities<TEntity>().FirstOrDefault(x => x.ID.Equals(entityID));
                L.Get<IMessagerWrapper>().ShowOk(owner, new LockedMessage(entityNamePrefix + (entity != null ? entity.LockEntityName : string.Empty), lockableEntity).Message);
                // True tells the caller the message was shown; false means no lock record exists.
                return true;
            }
            return false;
        }

        private static string GetEntityName(LockableConfig config)
        {
            string message = config.MessagePrefix;
            // A blank name falls back to the numeric ID, so ID 42 gives the prefix followed by 42.
            if (StringHelper.IsBlank(config.LockableEntity.LockEntityName))
            {
                message += config.EntityID.ToString();
            }
            else
            {
                message += config.LockableEntity.LockEntityName;
            }

            return message;
        }

        public string Message { get; }

        public override string ToString()
        {
            return Message;
        }
    }
}
