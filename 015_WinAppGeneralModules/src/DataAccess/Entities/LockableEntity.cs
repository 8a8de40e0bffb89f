using System;
using WinApp.GeneralModules.DataAccess.Enums;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    // An entity that one user edits at a time; the lock state is filled by EntityAccessLockDAO.Lock, not stored with the row.
    public abstract class LockableEntity
    {
        public LockMode LockMode { get; set; }
        public string LockedBy { get; set; }
        public DateTime LockedDate { get; set; }
        public bool LockedByOther => LockMode == LockMode.LockedByOther;

        // The name shown in the "locked by" message; blank shows the entity's ID instead.
        public virtual string LockEntityName => null;
    }
}
