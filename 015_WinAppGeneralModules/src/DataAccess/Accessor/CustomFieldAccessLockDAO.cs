/*
 * Manages row-level edit locks on custom-field tab rows. Each lock is keyed by entity ID, entity
 * type ID, tab ID and row ID, and goes through stored procedures and the CustomFieldAccessLocks
 * table. Check_n_Lock returns an existing lock record, or takes the lock for the current user and
 * returns null. UnLock releases a lock only when App.UserName owns it. Each call opens its own
 * GMDataContext, so calls share no state.
 */
using System.Collections.Generic;
using System.Linq;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
	public static class CustomFieldAccessLockDAO
	{
		/// <summary>
		/// Records App.UserName as owner; reached only from Check_n_Lock, after no existing lock
		/// row was found.
		/// </summary>
		private static void Lock(int entityID, int entityTypeID, int tabID, int rowID)
		{
			GMDataContext dc = new GMDataContext();
			dc.spLockCustomFieldEntity(entityID, entityTypeID, tabID, rowID, App.UserName);
		}

		public static void UnLock(int entityID, int entityTypeID, int tabID, int rowID)
		{
			CustomFieldAccessLock entity = CheckLock(entityID, entityTypeID, tabID, rowID);

			// The owner comparison ignores case, so a missing lock or one held by another user
			// makes this a no-op.
			if (entity == null || string.Compare(entity.LockedBy, App.UserName, true) != 0)
				return;


			GMDataContext dc = new GMDataContext();
			dc.spUnLockCustomFieldEntity(entityID, entityTypeID, tabID, rowID);
		}

		private static CustomFieldAccessLock CheckLock(int entityID, int entityTypeID, int tabID, int rowID)
		{
			// Any key part of zero or less counts as no lock and returns null without a query.
			if (entityID <= 0 || entityTypeID <= 0 || tabID <= 0 || rowID <= 0)
				return null;

			GMDataContext dc = new GMDataContext();
			CustomFieldAccessLock customFieldAccessLock =
				dc.CustomFieldAccessLocks.FirstOrDefault(
					e => e.EntityID == entityID && e.EntityTypeID == entityTypeID && e.TabID == tabID && e.RowID == rowID);

			return customFieldAccessLock;
		}

		public static CustomFieldAccessLock Check_n_Lock(int entityID, int entityTypeID, int tabID, int rowID)
		{
			if (entityID <= 0 || entityTypeID <= 0 || tabID <= 0 || rowID <= 0)
				return null;

			GMDataContext dc = new GMDataContext();

			CustomFieldAccessLock customFieldAccessLock =
				dc.CustomFieldAccessLocks.FirstOrDefault(
					e => e.EntityID == entityID && e.EntityTypeID == entityTypeID && e.TabID == tabID && e.RowID == rowID);

			// A null return means either a key part was not positive or the caller has just taken
			// the lock.
			if (customFieldAccessLock == null)
				Lock(entityID, entityTypeID, tabID, rowID);

			return customFieldAccessLock;
		}

		public static List<VirtualCustomFieldAccessLock> GetList()
		{
			GMDataContext dc = new GMDataContext();
			// Inner join on tab ID, so locks whose tab has no CustomTabs row are left out.
			List<VirtualCustomFieldAccessLock> _customFieldAccessLock =
				dc.CustomTabs.Join(dc.CustomFieldAccessLocks,
					t => t.ID,
					l => l.TabID,
					(t, l) => new VirtualCustomFieldAccessLock
					{
						EntityTypeID = l.EntityTypeID,
						EntityID = l.EntityID,
						TabID = l.TabID,
						TabName = t.Name,
						RowID = l.RowID,
						LockedBy = l.LockedBy,
						LockedDate = l.LockedDate
					}).ToList();

			return _customFieldAccessLock;
		}
	}
}
