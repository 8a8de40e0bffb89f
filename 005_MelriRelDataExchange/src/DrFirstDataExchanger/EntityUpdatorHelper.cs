/*
 * Runs DrFirst downloads in one of two ways: as a batch over five updator types, with an optional
 * waiting form and a per-type success callback, or as a single updator with start and finish
 * callbacks for the UI.
 */
using System;
using System.Collections.Generic;
using MelriRel.DataAccess.DrFirstTool;
using MelriRel.DataAccess.Enums;
using WinApp.DataAccess.Connection;
using WinApp.DataHelpers;
using WinApp.UICommon;

namespace MelriRel.DataExchange.DrFirstDataExchanger
{
	public class EntityUpdatorHelper
	{
		public static void  DownloadFromDrFirst(string connectionString, bool showHMAlert, ToggleWaitingForm toggleWaitingForm = null, Action<DownloadedDrFirstRecord> drFirstRecordsDownloadSuccess = null)
		{
			try
			{
				if (toggleWaitingForm?.ShowingWaiting != null)
				{
					toggleWaitingForm.ShowingWaiting.Invoke("Waiting...");
				}
				// Patient, allergy group and prescription event updators are not part of this
				// batch.
				var types = new List<System.Type>
				{
					typeof (ReviewUpdator),
					typeof (AllergyUpdator),
					typeof (MedicationUpdator),
					typeof (ProblemUpdator),
					typeof (PrescriptionUpdator),
				};
				foreach (var type in types)
				{
					// Each type has its own try, so a failure is passed to ExceptionHelper and the
					// remaining types still download.
					try
					{
						var updator = EntityUpdatorFactory.CreateUpdator(type, showHMAlert);
						var result = updator?.Send(connectionString);
						// The callback receives only successful results that carry response
						// entities.
						if (result != null && result.Status == ANSConnectionStatus.Success && result.ResponseEntities != null && drFirstRecordsDownloadSuccess != null)
						{
							drFirstRecordsDownloadSuccess(new DownloadedDrFirstRecord(updator.EntityType, result.ResponseEntities));
						}
					}
					catch (Exception ex)
					{
						ExceptionHelper.HandleCatched(ex);
						continue;
					}
				}
			}
			finally
			{
				// The waiting form is hidden even when an exception escapes.
				if (toggleWaitingForm?.HideWaiting != null)
				{
					toggleWaitingForm.HideWaiting();
				}
			}
		}

		public static void DownloadOnUI(Type updatorType, Action<String> downloading, Action downloaded, bool showHMAlert)
		{
			try
			{
				var updator = EntityUpdatorFactory.CreateUpdator(updatorType, showHMAlert);
				if (updator != null)
				{
					if (downloading != null)
					{
						downloading(EntityUpdatorFactory.GetEntityType(updatorType).GetDescription<UpdatingDescriptionAttribute>());
					}
					// Exceptions are not caught here; downloaded still runs in the finally block
					// before they propagate.
					updator.Send(ConfigHelper.ConnString);
				}
			}
			finally
			{
				if (downloaded != null)
				{
					downloaded();
				}
			}
		}
	}
}
