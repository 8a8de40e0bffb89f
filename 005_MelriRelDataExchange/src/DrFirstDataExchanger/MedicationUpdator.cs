/*
 * Applies medication changes received from the remote service to local patient medication records.
 * GenerateRequestXml asks only for changes since the last recorded update, optionally for a single
 * patient. HandleDrFirstEntity handles one received medication in its own data context. It
 * detaches the local record when the item is marked deleted; otherwise it creates or updates the
 * PatientMedication, applies its Sig, saves, and records the ID mappings and update history.
 * OnEntitiesUpdatedByDrFirst then announces the affected patient IDs on the event bus.
 */
namespace MelriRel.DataExchange.DrFirstDataExchanger
{
    using DataAccess;
    using DataAccess.Accessor.DrFirstTool;
    using DataAccess.Accessor.Dictionaries;
    using DataAccess.BizEntities;
    using DataAccess.BizEntities.DrFirstEntities;
    using DataAccess.BizEntities.DrFirstXmls;
    using DataAccess.DrFirstTool;
    using DataAccess.Enums;
    using MelriRel.DataControls.GeneralModuleHelpers;
    using BussinessManager;
    using BussinessManager.Dictionaries;
    using System;
    using System.Collections.Generic;
    using MelriRel.DataAccess.Entities;
    using WinApp.Events;
    using WinApp.UICommon;

    public class MedicationUpdator : BaseEntityUpdator<

        UpdateMedicationRCExtResponse,
        UpdateMedicationResponse,
        DrFirstMedication>
    {
        #region Fields

        /// <summary>
        /// Patient filter for the request. It is 0 when the constructor argument is omitted, and it
        /// is converted with DrFirstConvert.ToRcopiaPatientID before use.
        /// </summary>
        private readonly int _patientID;

        #endregion Fields

        #region Constructors

        public MedicationUpdator(bool showHMAlert, int patientID = 0)
            : base(showHMAlert)
        {
            _patientID = patientID;
        }

        #endregion Constructors

        #region Properties

        protected override DrFirstRequestCommand RequestCommand
        {
            get { return DrFirstRequestCommand.Medication; }
        }

        public override DrFirstEntityType EntityType
        {
            get { return DrFirstEntityType.Medication; }
        }

        #endregion Properties

        #region Methods

        protected override string GenerateRequestXml(IDataContextWrapper dc)
        {
            var rcExtRequest = RCExtRequestFactory.Create(dc, RequestCommand);
            // When the factory returns another request type, the request is serialized without the
            // date and patient filter.
            var updateMedicationRequest = rcExtRequest.Request as UpdateMedicationRequest;
            if (updateMedicationRequest != null)
            {
                updateMedicationRequest.LastUpdatedDate = RcopiaEntityUpdateHistoryDAO.GetLastUpdatedDate(dc, EntityType);
                updateMedicationRequest.PatientID = DrFirstConvert.ToRcopiaPatientID(_patientID);
            }
            return rcExtRequest.Serialize(dc);
        }

        protected override bool HandleDrFirstEntity(string connectionString, IList<long> handledRcopiaIDs, DateTime? xmlLastUpdatedDate, DrFirstMedication drFirstMedication, out int patientID)
        {
            using (var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString, true))
            {
                var pm = drFirstMedication.GetPatientMedication(dc);
                // Captured before TryDelete, which clears pm.Patient. It is 0 when no local record
                // matches.
                var deletedPatientID = pm?.PatientID ?? 0;
                if (TryDelete(dc, drFirstMedication, pm))
                {
                    patientID = deletedPatientID;
                    return true;
                }

                // On failure this returns false with patientID 0, and no SubmitChanges runs for
                // this item.
                if (!drFirstMedication.TryCreatePatientMedication(dc, ref pm, out var isNewPatientMedication))
                {
                    patientID = 0;
                    return false;
                }

                drFirstMedication.UpdatePatientMedication(dc, pm);
                var result = HandleSig(drFirstMedication, pm, dc);
                // An ID of 0 or less marks a record not yet stored, so it is attached to its
                // patient's collection and inserted by the following SubmitChanges.
                if (pm.ID <= 0)
                    pm.Patient.PatientMedications.Add(pm);

                dc.SubmitChanges();
                // These calls come after SubmitChanges so that pm.ID is the saved record's ID. The
                // flag returned by HandleSig goes into the medication mapping.
                RcopiaEntityDAO.AddPatientMedication(dc, pm.ID, drFirstMedication.RcopiaID_X, isNewPatientMedication);
                RcopiaEntityDAO.AddMedication(dc, pm.Medication?.ID, drFirstMedication.Sig?.Drug?.RcopiaID_X, result);
                RcopiaEntityUpdateHistoryDAO.UpdatePatientMedication(dc, xmlLastUpdatedDate, pm.PatientID);

                patientID = pm.PatientID;
            }
            return true;
        }

        /// <summary>
        /// Updates the medication from the Sig and returns the flag reported by
        /// UpdateMedicationForPatientMedication, or false when there is no Sig. The HM alert is
        /// shown only when the Sig has a drug and _showHMAlert is set.
        /// </summary>
        private bool HandleSig(DrFirstMedication drFirstMedication, PatientMedication pm, IDataContextWrapper dc)
        {
            var patientHmAlertHelper = new PatientHMAlertHelper();
            var last = false;
            if (drFirstMedication.Sig != null)
            {
                drFirstMedication.Sig.UpdateMedicationForPatientMedication(dc, pm, out last);
                if (drFirstMedication.Sig.Drug != null)
                {
                    if (_showHMAlert)
                        patientHmAlertHelper.ShowPatientMedicationAlert(dc, pm.Medication?.Code, pm.Patient, GetHMAlertData(dc));
                }
            }
            return last;
        }

        /// <summary>
        /// Returns true only for an item marked deleted whose local record still has a patient.
        /// That record is detached from the patient, and the patient is saved through PatientMgr. A
        /// deleted item with no local patient returns false and continues down the create-or-update
        /// path.
        /// </summary>
        private bool TryDelete(IDataContextWrapper dc, DrFirstMedication drFirstMedication, PatientMedication pm)
        {
            if (drFirstMedication.Deleted_X)
            {
                if (pm?.Patient != null)
                {
                    var patient = pm.Patient;
                    pm.Patient = null;
                    PatientMgr.Instance.UpdateWithoutCustomFieldData(dc, patient, false, WinApp.Enums.ValidationMessageType.ShowJustFirstError, GetHMAlertData(dc).CurrentUserGroups);
                    return true;
                }
            }

            return false;
        }

        protected override void OnEntitiesUpdatedByDrFirst(HashSet<int> patientIDs)
        {
            DrFirstEventBus.Instance.Publish(new MedicationUpdatedByDrFirstEvent(patientIDs, false));
        }

        #endregion Methods
    }
}
