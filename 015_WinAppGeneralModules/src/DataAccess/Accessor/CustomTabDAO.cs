/*
 * Reads and writes custom tab definitions and their fields through a data context wrapper, and
 * deletes tabs together with their dependent rows. Saving maps a caller's detached CustomTab onto
 * a tracked entity, either new or loaded by ID. It then reconciles the field list by ID into
 * deletes, updates and inserts, submits, and copies generated IDs back onto the caller's objects.
 * Audit details reach the context by setting its MainAuditedTable before SubmitChanges. Methods
 * either join a context the caller passes in or create their own through the factory resolved from
 * L.
 */
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using WinApp.DataAccess;
using WinApp.DataHelpers;
using WinApp.Exceptions;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
	/// <summary>
	/// Holds no state. A method that takes dc adds its work to that context's pending changes, so
	/// several calls can be submitted together.
	/// </summary>
	public static class CustomTabDAO
	{		
		public static IList<CustomTab> GetList(IGMDataContextWrapper dc)
		{
			return dc.CustomTabs.ToList();
		}
		
		/// <summary>
		/// A null array returns an empty list without querying. An empty array still runs a query,
		/// and that query matches no rows.
		/// </summary>
		public static List<CustomTab> GetList(IGMDataContextWrapper dc, int[] customEntityTypeIDs)
		{
			if (customEntityTypeIDs == null)
			{
				return new List<CustomTab>();
			}
			return dc.CustomTabs.Where(entity => customEntityTypeIDs.Contains(entity.EntityTypeID)).ToList();
		}
				
		/// <summary>
		/// Returns an unexecuted query bound to dc, so callers can add filters before it runs.
		/// </summary>
		public static IQueryable<CustomTab> GetList(IGMDataContextWrapper dc, int customEntityTypeID)
		{
			return dc.CustomTabs.Where(entity => entity.EntityTypeID == customEntityTypeID);
		}
		
		/// <summary>
		/// The context is created here and not kept, and the query runs only when it is enumerated.
		/// </summary>
		public static IQueryable<CustomTab> GetList(int customEntityTypeID)
		{
			return GetList(L.Get<IGMDataContextWrapperFactory>().Create(), customEntityTypeID);
		}
		
		public static CustomTab GetSingle(IGMDataContextWrapper dc, int customEntityTypeID, int entityID)
		{
			return dc.CustomTabs.FirstOrDefault(entity => entity.EntityTypeID == customEntityTypeID && entity.EntityID == entityID);
		}
		
		public static IQueryable<CustomTab> GetList(IGMDataContextWrapper dc, int customEntityTypeID, int entityID)
		{
			return dc.CustomTabs.Where(entity => entity.EntityTypeID == customEntityTypeID && entity.EntityID == entityID);
		}

        /// <summary>
        /// Filters the type's tabs down to those whose DisplayWayID equals 2.
        /// </summary>
        public static IQueryable<CustomTab> GetGridList(IGMDataContextWrapper dc, int customEntityTypeID)
        {
            return dc.CustomTabs.Where(entity => entity.EntityTypeID == customEntityTypeID).Where(entity => entity.DisplayWayID == 2);
        }
		
		/// <summary>
		/// No ordering is applied, so when a type has several tabs, which one is returned is up to
		/// the database.
		/// </summary>
		public static CustomTab GetSingleByEntityType(IGMDataContextWrapper dc, int customEntityTypeID)
		{
			return GetList(dc, customEntityTypeID).FirstOrDefault();
		}

		public static CustomTab GetSingle(IGMDataContextWrapper dc, int id)
		{
			return dc.CustomTabs.FirstOrDefault(entity => entity.ID == id);
		}
		
		public static CustomTab GetSingleByCode(int customEntityTypeID, string code)
		{
			return GetList(customEntityTypeID).FirstOrDefault(entity => entity.Code == code);
		}
		
		/// <summary>
		/// A null tab returns null and leaves dc untouched. SaveOrUpdateCore already submits and
		/// syncs IDs with its defaults. The extra SubmitChanges flushes anything else pending on
		/// dc, and both submits run inside the one transaction scope delegate.
		/// </summary>
		public static CustomTab SaveOrUpdate(IGMDataContextWrapper dc, CustomTab currentTab, IList<CustomTabField> currentFields)
		{
			if (currentTab == null)
			{
				return null;
			}

			CustomTab tab = null;

			TransactionHelper.ExecuteTransactionScope(() =>
			{
                tab = SaveOrUpdateCore(dc, currentTab, currentFields);

				dc.SubmitChanges();
			});
			return tab;
		}

        /// <summary>
        /// Null entries are skipped. Entries whose FieldID matches no field are also skipped. ID 0
        /// is treated as a new entry. A nonzero ID copies Name and IsPrivate onto the stored row,
        /// or does nothing if that row is gone. One SubmitChanges at the end saves all entries
        /// together.
        /// </summary>
        public static void SaveCustomFieldListDatas(IList<SlimCustomFieldListData> fieldListDatas)
        {
            if (fieldListDatas == null)
            {
                return;
            }

            IGMDataContextWrapper dc = L.Get<IGMDataContextWrapperFactory>().Create(true);
            foreach (SlimCustomFieldListData slimFieldListData in fieldListDatas.Where(x => x != null))
            {
                CustomTabField field = dc.CustomTabFields.FirstOrDefault(x => x.ID == slimFieldListData.FieldID);
                if (field != null)
                {
                    if (slimFieldListData.ID == 0)
                    {
                        CustomFieldListData fieldListData = new CustomFieldListData
                        {
                            CustomTabField = field,
                            Name = slimFieldListData.Name,
                            IsPrivate = slimFieldListData.IsPrivate
                        };
                    }
                    else
                    {
                        CustomFieldListData fieldListData = dc.CustomFieldListDatas.FirstOrDefault(x => x.ID == slimFieldListData.ID);
                        if (fieldListData != null)
                        {
                            fieldListData.Name = slimFieldListData.Name;
                            fieldListData.IsPrivate = slimFieldListData.IsPrivate;
                        }
                    }
                    // This is reassigned on every matched entry, so the tab of the last matched
                    // field becomes the audit target.
                    dc.MainAuditedTable = MainAuditedTable.CreateInstance(field.CustomTab);
                }
            }
            dc.SubmitChanges();
        }

        /// <summary>
        /// Non-positive IDs return early, since only stored entries can be deleted. The attachment
        /// check throws before anything is removed, so nothing is submitted in that case.
        /// </summary>
        public static void DeleteCustomFieldListData(SlimCustomFieldListData slimFieldListData)
        {
            if (slimFieldListData == null || slimFieldListData.ID <= 0)
            {
                return;
            }

            IGMDataContextWrapper dc = L.Get<IGMDataContextWrapperFactory>().Create(true);
            CustomTabField field = dc.CustomTabFields.FirstOrDefault(x => x.ID == slimFieldListData.FieldID);
            if (field != null)
            {
                CustomFieldListData fieldListData = dc.CustomFieldListDatas.FirstOrDefault(x => x.ID == slimFieldListData.ID);
                if (fieldListData != null)
                {
                    if (fieldListData.HasAttached(dc))
                    {
                        throw new DeleteAttachedEntityException(fieldListData.Name, fieldListData.ID, string.Empty);
                    }

                    field.CustomFieldListDatas.Remove(fieldListData);
                }
                // The audit target is set and SubmitChanges still runs even when the list entry
                // was not found.
                dc.MainAuditedTable = MainAuditedTable.CreateInstance(field.CustomTab);
            }
            dc.SubmitChanges();
        }
		
		/// <summary>
		/// Links a caller-side field to the tracked entity made from it, so the database-generated
		/// ID can be copied back after submit.
		/// </summary>
		private class PairField
		{
			private readonly CustomTabField Field;
			private readonly CustomTabField DBField;
			
			public PairField(CustomTabField field, CustomTabField dbField)
			{
				Field = field;
				DBField = dbField;
			}
			
			public void SyncID()
			{
				Field.ID = DBField.ID;
			}
		}

        /// <summary>
        /// isAudit is passed straight to the factory's Create.
        /// </summary>
        public static CustomTab SaveOrUpdate(CustomTab currentTab, IList<CustomTabField> currentFields, bool isAudit)
        {
            return SaveOrUpdate(L.Get<IGMDataContextWrapperFactory>().Create(isAudit), currentTab, currentFields);
        }

        /// <summary>
        /// With audit false, no MainAuditedTable is set. With submitChanges false, all work stays
        /// pending on dc and IDs are not synced, so currentTab.ID keeps its old value until the
        /// caller submits. The callbacks fire for each field added or removed here, before any
        /// submit.
        /// </summary>
        public static CustomTab SaveOrUpdateCore(IGMDataContextWrapper dc, CustomTab currentTab
            , IList<CustomTabField> currentFields
            , bool audit = true, bool submitChanges = true
            , Action<CustomTabField> onFieldCreated = null
            , Action<CustomTabField> onFieldDeleted = null)
        {
            // Mapping happens before the branch, so both the insert and the update paths start
            // from the caller's values on dbTab.
            CustomTab dbTab = GetDBMapped(dc, currentTab);

            IList<PairField> pairFields = new List<PairField>();
            // For a new tab, every field in currentFields becomes a fresh row whatever its own ID
            // is.
            if (currentTab.ID <= 0)
            {
                if (audit)
                {
                    SetMainAuditedTable(dc, dbTab, AuditAction.Insert);
                }

                dc.InsertOnSubmit(dbTab);
                foreach (CustomTabField currentField in currentFields)
                {
                    CustomTabField dbField = new CustomTabField();
                    currentField.Map(dbField, dc);
                    dbTab.CustomTabFields.Add(dbField);
                    pairFields.Add(new PairField(currentField, dbField));

                    if (onFieldCreated != null)
                    {
                        onFieldCreated(dbField);
                    }
                }
            }
            else
            {
                // The calculator compares the stored field IDs with the caller's IDs. The loops
                // below remove IDs in ToBeDeletedSequence, remap positive IDs in
                // ToBeUpdatedSequence, and add rows for IDs in ToBeInsertedSequence plus any field
                // with ID 0.
                SequenceCalculator<int> cal = new SequenceCalculator<int>(dbTab.CustomTabFields.Select(x => x.ID).ToList(),
                    currentFields.Select(x => x.ID).ToList());

                foreach (int idToBeDeleted in cal.ToBeDeletedSequence)
                {
                    // IDs that no longer load are skipped, and onFieldDeleted is not called for
                    // them.
                    CustomTabField field = CustomTabFieldDAO.GetSingle(dc, idToBeDeleted);
                    if (field != null)
                    {
                        dbTab.CustomTabFields.Remove(field);

                        if (onFieldDeleted != null)
                        {
                            onFieldDeleted(field);
                        }
                    }
                }

                //指定对Field的修改
                foreach (int fieldID in cal.ToBeUpdatedSequence.Where(x => x > 0))
                {
                    // If the caller's list has no field with this ID, toCompareField is null and
                    // the stored field is left as it is.
                    CustomTabField toCompareField = currentFields.FirstOrDefault(x => x.ID == fieldID);
                    CustomTabField dbField = CustomTabFieldDAO.GetSingle(dc, fieldID);
                    if (dbField != null)
                    {
                        toCompareField?.Map(dbField, dc);
                    }
                }

                //不是对tab下的Field根据ID进行的匹配。
                foreach (CustomTabField field in currentFields.Where(x => cal.ToBeInsertedSequence.Contains(x.ID))
                    .Union(currentFields.Where(x => x.ID == 0)).Distinct().ToList())
                {
                    if (dbTab != currentTab) //目的当Field不属于当前CustomTab,却在本CustomTab中进行了修改:会导致数据库中的一个Field属于多个不同的Tab
                    {
                        // A new row is created even when the caller's field carries a nonzero ID.
                        // The union and Distinct keep a field matched by both queries from being
                        // added twice.
                        CustomTabField dbField = new CustomTabField();
                        field.Map(dbField, dc);
                        dbTab.CustomTabFields.Add(dbField);
                        pairFields.Add(new PairField(field, dbField));

                        if (onFieldCreated != null)
                        {
                            onFieldCreated(dbField);
                        }
                    }
                }

                if (audit)
                {
                    // The audit target is the tab alone, and it is set after the field changes are
                    // queued.
                    SetMainAuditedTable(dc, dbTab, AuditAction.Update);
                }
            }

            if (submitChanges)
            {
                // IDs generated by the insert exist only after this submit. Copying them back lets
                // the caller save the same objects again as updates rather than inserts.
                dc.SubmitChanges();

                foreach (PairField pairField in pairFields)
                {
                    pairField.SyncID();
                }
                currentTab.ID = dbTab.ID;
            }

            return dbTab;
        }
		
		#region SaveOrUpdate
        /// <summary>
        /// Returns a tracked entity carrying the caller's values, so the change tracker records the
        /// differences as updates.
        /// </summary>
        private static CustomTab GetDBMapped(IGMDataContextWrapper dc, CustomTab tab)
		{
			CustomTab dbTab = null;
			// An ID of 0 or below creates a new entity, matching how the save logic treats it as new.
			if (tab.ID <= 0)
			{
				dbTab = new CustomTab();
			}
			else
			{
				dbTab = GetSingle(dc, tab.ID);
			}
			tab.Map(dbTab, dc);
			
			return dbTab;
		}
		#endregion
		
		#region Delete
		/// <summary>
		/// A non-positive or unknown ID returns silently. The deletes are queued in this order:
		/// field data rows by TabID, list data joined through this tab's fields, the fields, then
		/// the tab. One SubmitChanges saves them all.
		/// </summary>
		public static void Delete(int id)
		{
            if (id <= 0)
            {
                return;
            }

            IGMDataContextWrapper dc = L.Get<IGMDataContextWrapperFactory>().Create(true);

            CustomTab entity = GetSingle(dc, id);
            if (entity == null)
            {
                return;
            }

			// The check throws before any delete is queued, so a refused delete changes nothing.
			if (entity.HasAttached(dc))
			{
				throw new DeleteAttachedEntityException(entity.Name, entity.ID, string.Empty);
			}

			SetMainAuditedTable(dc, entity, AuditAction.Delete);
			
			var fields = dc.CustomFieldDatas.Where(d => d.TabID == entity.ID);
			dc.DeleteAllOnSubmit(fields);
			
			var listDatas = from l in dc.CustomFieldListDatas
				join f in dc.CustomTabFields.Where(f => f.TabID == id) on l.FieldID equals f.ID
				select l;
			// Any() runs its own query to see whether there is list data before queuing the
			// delete.
			if (listDatas.Any())
			{
				dc.DeleteAllOnSubmit(listDatas);
			}
			
			if (entity.CustomTabFields.Any())
			{
				dc.DeleteAllOnSubmit(entity.CustomTabFields.AsQueryable());
			}
			
			dc.DeleteOnSubmit(entity);
			
			dc.SubmitChanges();
		}
		
		/// <summary>
		/// Replaces any earlier audit target on dc, so each submit records one main entity.
		/// </summary>
		private static void SetMainAuditedTable(IGMDataContextWrapper dc, CustomTab entity, AuditAction action)
		{
			dc.MainAuditedTable = new MainAuditedTable()
			{
				TableType = typeof(CustomTab),
				Action = action,
				Entity = entity
			};
		}
		#endregion
		
		#region Check Duplicate name
		
		//校验CustomTab,CustomField的重名:必须在整个的定制元素中唯一
		public static bool ExistsDuplicateCustomTabName(IGMDataContextWrapper dc, int editingID, string currentName, out string errorText)
		{
			errorText = string.Empty;
			// Only tabs whose entity types are in the service's unique-name set are compared.
			// Example: editingID 5 and one match with ID 5 gives false, because the tab is keeping
			// its own name. One match with ID 7 gives true. Two or more matches always give true.
			int[] entityTypes = L.Get<ICustomFieldService>().UniqueNameCustomEntityTypes.ToArray();
			List<CustomTab> tabs = dc.CustomTabs.Where(x => entityTypes.Contains(x.EntityTypeID))
				.Where(x => x.Name == currentName).ToList();
			int count = tabs.Count;
			if (count == 0)
			{
				return false;
			}
			
			if (count > 1)
			{
				errorText = "The name already exists in " + GetCustomFieldEntityTypeNames(tabs, editingID) + ".";
				return true;
			}
			
			bool exists = editingID != tabs.First().ID;
			if (exists)
			{
				errorText = "The name already exists in " + GetCustomFieldEntityTypeNames(tabs, editingID) + ".";
			}
			
			return exists;
		}
		
		/// <summary>
		/// When editingID is nonzero, the tab being edited is left out of the message. Example:
		/// matches with type A as ID 5 (edited) and type B as ID 7 give only B's name. Blank type
		/// names are skipped. Names are joined with a comma and no space, and two tabs of the same
		/// type repeat the name.
		/// </summary>
		private static string GetCustomFieldEntityTypeNames(IList<CustomTab> tabs, int editingID)
		{
			IList<string> names = new List<string>();
			
			IList<CustomTab> toCheckTabs = tabs.ToList();
            if (editingID != 0)
            {
                toCheckTabs = tabs.Where(x => x.ID != editingID).ToList();
            }
			foreach (int entityType in toCheckTabs.Select(x => x.EntityTypeID))
			{
				string name = L.Get<ICustomFieldService>().GetEntityTypeName(entityType);
				if (!StringHelper.IsBlank(name))
				{
					names.Add(name);
				}
			}
			
			return string.Join(",", names.ToArray());
		}
		#endregion
	}
}
