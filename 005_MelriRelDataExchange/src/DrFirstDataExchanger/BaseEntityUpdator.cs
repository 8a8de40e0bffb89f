/*
 * Shared download pipeline for DrFirst updators. HandleResponseXml deserializes the response and
 * hands each non-null entity to the subclass's HandleDrFirstEntity. It then notifies the subclass
 * once with the collected patient IDs and stores the response's last update date for this entity
 * type. Subclasses supply EntityType, the per-entity handling and the notification, and the HM
 * alert data is built once per updator and reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.DrFirstTool;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.BizEntities.DrFirstEntities;
using MelriRel.DataAccess.BizEntities.DrFirstXmls;
using MelriRel.DataAccess.Accessor.Guides;
using MelriRel.DataAccess.DrFirstTool;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.BussinessManager;
using MelriRel.BussinessManager.Configuration;
using WinApp.UICommon;

namespace MelriRel.DataExchange.DrFirstDataExchanger
{
	/// <summary>
	/// Base for download updators: deserializes the service response, applies each entity, then
	/// records the last update date.
	/// </summary>
	public abstract class BaseEntityUpdator<TRCExtResponse, TUpdateReponse, TDrFirstEntity> : EngineRequester, IEntityUpdator
		where TRCExtResponse : UpdateRCExtResponseBase<TUpdateReponse, TDrFirstEntity>
		where TUpdateReponse : UpdateResponse<TDrFirstEntity> where TDrFirstEntity : DrFirstEntity
	{
		protected readonly bool _showHMAlert;
		
		protected BaseEntityUpdator(bool showHMAlert)
		{
			_showHMAlert = showHMAlert;
		}    

		public abstract DrFirstEntityType EntityType { get; }

		public sealed override DrFirstDataDirection DataDirection
		{
			get { return DrFirstDataDirection.Download; }
		}

		protected override IList<RcopiaEntityID> HandleResponseXml(string responseXml, string connectionString)
		{
			// A response without LastUpdateDate_X is treated as empty: no entity is applied and
			// the stored history date stays unchanged.
			var rcExtResponse = DeserializeResponseXml(responseXml);
			if (!rcExtResponse.LastUpdateDate_X.HasValue)
			{
				return new List<RcopiaEntityID>();//没有数据时返回这个数据
			}

			// The history date is stored only after every entity is applied, so a failure partway
			// through leaves it as it was and the next download asks for the same entities again.
			var entityIDs = HandleResponseEntities(rcExtResponse, connectionString);
			PreUpdating(connectionString, rcExtResponse.LastUpdateDate_X.Value, this.EntityType);

			return entityIDs;
		}

		protected virtual IList<RcopiaEntityID> HandleResponseEntities(TRCExtResponse rcExtResponse, string connectionString)
		{
			return HandleResponseEntitiesCore(rcExtResponse, connectionString);
		}

		private IList<RcopiaEntityID> HandleResponseEntitiesCore(TRCExtResponse rcExtResponse, string connectionString)
		{
			IList<long> ids = new List<long>();
			var patientIDs = new HashSet<int>();
			// Each non-null entity adds its out patient ID whatever the handler returns, so a
			// skipped entity adds 0 to the set.
			foreach (var drFirstEntity in rcExtResponse.Response.GetDrFirstEntities().Where(x => x != null))
			{
				int patientID;
				HandleDrFirstEntity(connectionString, ids, rcExtResponse.LastUpdateDate_X, drFirstEntity, out patientID);
				patientIDs.Add(patientID);
			}

			// The event fires when at least one real patient was touched; the set it receives may
			// still contain 0.
			if (patientIDs.Any(x => x > 0))
			{
				OnEntitiesUpdatedByDrFirst(patientIDs);
			}

			// The returned IDs are taken again from the full entity list, so they include entities
			// the handler skipped.
			return rcExtResponse.Response.GetDrFirstEntities().GetRcopiaEntityIDs();
		}

		/// <summary>
		/// Writes the response date as the last updated date for the type, then reads the stored
		/// value back.
		/// </summary>
		private static DateTime PreUpdating(string connectionString, DateTime xmlLastUpdatedDate, DrFirstEntityType type)
		{
			var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString, true);
			RcopiaEntityUpdateHistoryDAO.UpdateLastUpdatedDate(dc, type, xmlLastUpdatedDate);
			return RcopiaEntityUpdateHistoryDAO.GetLastUpdatedDate(dc, type);
		}

		protected static TRCExtResponse DeserializeResponseXml(string responseXml)
		{
			return SerializerHelper.Deserialize<TRCExtResponse>(responseXml, DrFirstHelper.RequestResponseTypes);
		}
		
		protected abstract bool HandleDrFirstEntity(string connectionString, IList<long> handledRcopiaIDs, DateTime? xmlLastUpdatedDate, TDrFirstEntity drFirstEntity, out int patientID);

		protected abstract void OnEntitiesUpdatedByDrFirst(HashSet<int> patientIDs);

		private HMAlertData _hmAlertData;
		/// <summary>
		/// The first caller's data context builds the cached instance. Later calls return that
		/// instance whatever context they pass, so it reflects the state at first use.
		/// </summary>
		protected HMAlertData GetHMAlertData(IDataContextWrapper dc)
		{
			if (_hmAlertData == null)
			{
				_hmAlertData = HMAlertData.CreateInstance(dc, UserGroupMgr.GetAdminRoles(dc));
			}
			return _hmAlertData;
		}
	}
}
