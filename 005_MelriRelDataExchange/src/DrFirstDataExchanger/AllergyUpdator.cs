/*
 * Downloads allergy changes from DrFirst and applies each one to the local patient allergy
 * records. The base updator calls HandleDrFirstEntity once per downloaded allergy. Each call
 * either deletes the matching patient allergy, or creates or updates it, may raise an HM alert,
 * saves the patient, and then records the Rcopia ID mapping and the patient's update history.
 * Afterwards one event is published with the patient IDs that were touched.
 */
using System;
using System.Collections.Generic;
using MelriRel.BussinessManager;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.DrFirstTool;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.BizEntities.DrFirstEntities;
using MelriRel.DataAccess.BizEntities.DrFirstXmls;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp;
using WinApp.DataHelpers;
using WinApp.Enums;
using WinApp.UICommon;
using MelriRel.BussinessManager.Configuration;
using MelriRel.DataControls.GeneralModuleHelpers;


namespace MelriRel.DataExchange.DrFirstDataExchanger
{
	public class AllergyUpdator : BaseEntityUpdator<UpdateAllergyRCExtResponse, UpdateAllergyResponse, DrFirstRequestAllergy>
	{
		private readonly int _patientID;

		public AllergyUpdator(bool showHMAlert) : base(showHMAlert)
		{
		}

		public override DrFirstEntityType EntityType
		{
			get { return DrFirstEntityType.Allergy; }
		}

		protected override DrFirstRequestCommand RequestCommand
		{
			get { return DrFirstRequestCommand.UpdateAllergy; }
		}

		/// <summary>
		/// Builds the request through RCExtRequestFactory. The allergy-specific Update step runs
		/// only when the created request is an UpdateAllergyRequest; otherwise the request is
		/// serialized as created.
		/// </summary>
		protected override string GenerateRequestXml(IDataContextWrapper dc)
		{
			var rcExtRequest = RCExtRequestFactory.Create(dc, RequestCommand);
			(rcExtRequest.Request as UpdateAllergyRequest)?.Update(dc, _patientID, EntityType);
			return rcExtRequest.Serialize(dc);
		}

		protected override bool HandleDrFirstEntity(string connectionString, IList<long> handledRcopiaIDs, DateTime? xmlLastUpdatedDate, DrFirstRequestAllergy drFirstRequestAllergy, out int patientID)
		{
			// An allergy with no allergen name is skipped and reports patient ID 0, so it does not
			// count toward the updated-patients event.
			if ((drFirstRequestAllergy.Allergen?.Name).IsBlank())
			{
				patientID = 0;
				return false;
			}

			using (var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString, true))
			{
				var patientAllergy = drFirstRequestAllergy.GetPatientAllergy(dc);
				// A successful delete ends the work for this entity; the patient ID comes from the
				// found allergy, or is 0 when none was found.
				if (drFirstRequestAllergy.TryDelete(dc, patientAllergy))
				{
					patientID = patientAllergy?.PatientID ?? 0;
					return true;
				}

				bool isInsert;
				// TryCreatePatientAllergy may replace patientAllergy through ref and sets
				// isInsert, which is later passed to the Rcopia mapping.
				if (!drFirstRequestAllergy.TryCreatePatientAllergy(dc, ref patientAllergy, out isInsert))
				{
					patientID = 0;
					return false;
				}

				patientAllergy = drFirstRequestAllergy.UpdatePatientAllergy(dc, patientAllergy, patientAllergy.PatientID);
				if (_showHMAlert && !drFirstRequestAllergy.Allergen.IsNKDA())
				{
					PatientHMAlertHelperExtensions.SetPatientAllergyAlert(new PatientHMAlertHelper(), patientAllergy.Allergy.Code, dc, patientAllergy.Patient, GetHMAlertData(dc));
				}

				//更新Patient
				var mgr = PatientMgr.Instance;
				mgr.UpdateWithoutCustomFieldData(dc, patientAllergy.Patient, false, ValidationMessageType.Warn, GetHMAlertData(dc).CurrentUserGroups);
			
				// Changes are saved before the mapping and history calls, so the patientAllergy.ID
				// they receive is read after the save.
				dc.SubmitChanges();

				RcopiaEntityDAO.AddPatientAllergy(dc, patientAllergy.ID, drFirstRequestAllergy.RcopiaID_X, isInsert);
				RcopiaEntityUpdateHistoryDAO.UpdatePatientAllergy(dc, xmlLastUpdatedDate, patientAllergy.PatientID);

				patientID = patientAllergy.PatientID;
			}
			return true;
		}

		protected override void OnEntitiesUpdatedByDrFirst(HashSet<int> patientIDs)
		{
			DrFirstEventBus.Instance.Publish(new AllergyUpdatedByDrFirstEvent(patientIDs, false));
		}
	}
}
