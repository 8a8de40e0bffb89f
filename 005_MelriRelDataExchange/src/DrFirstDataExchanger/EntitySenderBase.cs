/*
 * Upload pipeline for DrFirst senders. Send first splits the given entities by Validate, logging
 * and notifying each invalid one, and stops with an Invalid result if no valid entity remains.
 * Otherwise the base request sends the XML that the subclass builds from the valid entities. The
 * outcome then updates the changed-entity records: on success the IDs the service accepted are
 * removed, and on failure the valid entities are added.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.DrFirstTool;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.BizEntities.DrFirstEntities;
using MelriRel.DataAccess.BizEntities.DrFirstXmls;
using MelriRel.DataAccess.DrFirstTool;
using MelriRel.DataAccess.Enums;
using WinApp;
using WinApp.UICommon;

namespace MelriRel.DataExchange.DrFirstDataExchanger
{
	public abstract class EntitySenderBase<TDrFirstEntity> : EngineRequester where TDrFirstEntity : DrFirstEntity, IGetPatientID
	{
		protected readonly IList<TDrFirstEntity> _drFistEntities;

		protected EntitySenderBase(IList<TDrFirstEntity> drFistEntities)
		{
			_drFistEntities = drFistEntities;
		}

		public override ANSConnectionResult Send(string connectionString)
		{
			List<TDrFirstEntity> valids;
			List<int> invalidIDs;
			var result = DoValidation(connectionString, out valids, out invalidIDs);
			if (result != null)
			{
				return result;
			}

			result = base.Send(connectionString);

			if (result.Status == ANSConnectionStatus.Success)
			{
				var sendSucceedRids = result.ResponseEntities.ValidEntityIDs.ToList();
				// External IDs of invalid entities are excluded, so their changed-entity records
				// stay even if the response lists them as valid.
				sendSucceedRids = sendSucceedRids.Except(invalidIDs).ToList();
				RcopiaChangedEntityDAO.Delete(connectionString, EntityType, sendSucceedRids);
			}
			else
			{
				// On any non-success status, the valid entities are written through
				// RcopiaChangedEntityDAO.Add.
				RcopiaChangedEntityDAO.Add(connectionString, EntityType, valids);
			}

			result.ExistsInvalidRequestDrEntities = invalidIDs.Any();
			result.RequestEntityIDs = _drFistEntities.Select(x => x.ExternalID_X).ToList();

			return result;
		}


		protected sealed override string GenerateRequestXml(IDataContextWrapper dc)
		{
			// Validate runs again here, so it must give the same answers as in DoValidation for
			// the sent list to match valids.
			return GenerateUploadRequestXml(dc, _drFistEntities.Where(x => x.Validate()).ToList());
		}

		private ANSConnectionResult DoValidation(string connectionString, out List<TDrFirstEntity> valids, out List<int> invalidIDs)
		{
			valids = null;
			invalidIDs = null;

			var invalids = _drFistEntities.Where(x => !x.Validate()).ToList();
			invalidIDs = invalids.Select(x => x.ExternalID_X).ToList();

			var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString, true);
			foreach (var invalid in invalids)
			{
				invalid.LogThenNotify(dc, true);
			}

			valids = _drFistEntities.Where(x => x.Validate()).Select(x => x).ToList();

			if (valids.Count == 0)
			{
				// A non-null result makes Send return before contacting the service.
				return new ANSConnectionResult(ANSConnectionStatus.Invalid, "No Entity can be sent.", "")
				{
					ExistsInvalidRequestDrEntities = invalidIDs.Any(),
					RequestEntityIDs = _drFistEntities.Select(x => x.ExternalID_X).ToList(),
				};
			}
			else
			{
				return null;
			}
		}

		public abstract DrFirstEntityType EntityType { get; }

		public override DrFirstDataDirection DataDirection
		{
			get { return DrFirstDataDirection.Send; }
		}

		protected abstract string GenerateUploadRequestXml(IDataContextWrapper dc, IList<TDrFirstEntity> validEntities);

		/// <summary>
		/// Sends through PatientSender those patients in patientIDs that RcopiaEntityDAO reports as
		/// not uploaded before; a null or empty list does nothing.
		/// </summary>
		protected static void EnsurePatientUploaded(string connectionString, IList<int> patientIDs)
		{
			if (patientIDs != null && patientIDs.Count > 0)
			{
				var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString, true);
				var wasUploadBefores = RcopiaEntityDAO.GetRcopiaEntityExistences(dc, DrFirstEntityType.Patient, patientIDs.ToArray());

				if (wasUploadBefores.Any(x => !x.WasUploadedBefore))
				{
					PatientSender.Send(connectionString, wasUploadBefores.Where(x => !x.WasUploadedBefore).Select(x => x.EntityID).ToList(), null);
				}
			}
		}

	}
}
