/*
 * Builds custom-field executors for every order in the shared patient field data. For each order
 * it picks the custom tabs of the order-custom-field entity type whose EntityID equals the order's
 * ID, then makes one executor per field on each tab. The results are collected in order of order,
 * then tab, then field.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.BizEntities;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.BussinessManager.Configuration;
using MelriRel.DataAccess.Enums;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.PatientNotes.FieldCommandExecutors
{
	internal class OrderCustomFieldCommandExecutorBuilder : CustomFieldCommandExecutorBuilder
	{
		public OrderCustomFieldCommandExecutorBuilder(PatientFieldData patientFieldData, IDataContextWrapper dc, int patientID)
			: base(patientFieldData, dc, patientID)
		{
		}

		protected override FieldCommandExecutorCollection CreateFieldCommandExecutors()
		{
			var objects = new List<CustomFieldCommandExecutor>();
			// An order with no matching tabs adds nothing.
			foreach (var order in _patientFieldData.PatientOrders)
			{
				objects.AddRange(GetCustomFieldOfAllTabs(order));
			}

			return new FieldCommandExecutorCollection(objects, _patientFieldData);
		}

		private IList<CustomFieldCommandExecutor> GetCustomFieldOfAllTabs(PatientOrder order)
		{
			var entityType = GetCustomEntityType(FieldGroupID.OrderCustomField);
			var customTabs = GetCustomFieldTab(entityType, order.ID);
			if (customTabs.Count == 0)
			{
				return new List<CustomFieldCommandExecutor>();
			}

			var objects = new List<CustomFieldCommandExecutor>();
			foreach (var customTab in customTabs)
			{
				objects.AddRange(CreateFieldByCustomTab(customTab, order));
			}
			return objects;
		}

		protected virtual List<SlimCustomTab> GetCustomFieldTab(CustomFieldEntityType entityType, int orderID)
		{
			// Tabs with a null EntityID never match. For example, a tab with EntityID 7 and the
			// right entity type belongs only to order 7. The cached CustomTabs list is filtered
			// into a new list and is not changed.
			return _patientFieldData.CustomTabs.Select(x => x).ToList()
				.Where(c => c.EntityTypeID == (int)entityType && c.EntityID.HasValue && c.EntityID.Value == orderID)
				.ToList();
		}

		/// <summary>
		/// ORDER需要实现遍历构造方法
		/// </summary>
		private IEnumerable<CustomFieldCommandExecutor> CreateFieldByCustomTab(SlimCustomTab tab, PatientOrder order)
		{
			// The executors are produced lazily, but AddRange in the caller consumes them at once.
			foreach (var customTabField in tab.Fields)
			{
				var customFieldCommandExecutor = new OrderCustomFieldCommandExecutor(Dc, PatientID, order, customTabField);
				yield return customFieldCommandExecutor;
			}
		}
	}
}
