/*
 * Pulls prescriptions from the remote service and mirrors each one onto a local patient
 * medication. A deleted prescription clears its medication's patient link. Any other prescription
 * is created or updated, saved through PatientMgr, and recorded in the Rcopia mapping and
 * update-history tables. BaseEntityUpdator receives the command, the entity type, the request XML
 * and the per-entity handling from this class. The caller-supplied handledRcopiaIDs list keeps a
 * prescription ID from being handled twice. The affected patient IDs are published in a
 * PrescriptionUpdatedByDrFirstEvent.
 */
namespace MelriRel.DataExchange.DrFirstDataExchanger
{
    using System;
    using System.Collections.Generic;

    using MelriRel.BussinessManager;
    using MelriRel.BussinessManager.Dictionaries;
    using MelriRel.DataAccess;
    using MelriRel.DataAccess.Accessor.Dictionaries;
    using MelriRel.DataAccess.Accessor.DrFirstTool;
    using MelriRel.DataAccess.BizEntities;
    using MelriRel.DataAccess.BizEntities.DrFirstEntities;
    using MelriRel.DataAccess.BizEntities.DrFirstXmls;
    using MelriRel.DataAccess.Entities;
    using MelriRel.DataAccess.Enums;
    using MelriRel.DataControls;
    using MelriRel.DataControls.GeneralModuleHelpers;

    using WinApp.Enums;
    using WinApp.UICommon;

    public class PrescriptionUpdator
        : BaseEntityUpdator<UpdatePrescriptionRCExtResponse, UpdatePrescriptionResponse, DrFirstPrescription>
    {
        private readonly int _patientID;

        public PrescriptionUpdator(bool showHMAlert)
            : base(showHMAlert)
        {
        }

        protected override DrFirstRequestCommand RequestCommand => DrFirstRequestCommand.CmdCommand_UpdatePrescription;

        public override DrFirstEntityType EntityType => DrFirstEntityType.Prescription;

        /// <summary>
        /// Requests prescriptions of every status by setting Status to "all". The request then
        /// fills its remaining fields from the data context, the patient ID field and the entity
        /// type.
        /// </summary>
        protected override string GenerateRequestXml(IDataContextWrapper dc)
        {
            var rcextRequest = RCExtRequestFactory.Create(dc, this.RequestCommand);
            var requestXmlObject = rcextRequest.Request as UpdatePrescriptionRequest;
            if (requestXmlObject != null)
            {
                requestXmlObject.Status = "all";
                requestXmlObject.Update(dc, this._patientID, this.EntityType);
            }

            return rcextRequest.Serialize(dc);
        }

        /// <summary>
        /// Sealed, so no subclass can override this dedupe, delete and create order. It returns
        /// false with patientID 0 when the entity is a repeat or cannot be mapped to a medication.
        /// </summary>
        protected sealed override bool HandleDrFirstEntity(
            string connectionString, IList<long> handledRcopiaIDs, DateTime? xmlLastUpdatedDate, DrFirstPrescription drFirstEntity, out int patientID)
        {
            // If ID 42 arrives twice in the same list, the second copy is skipped here.
            if (drFirstEntity.RcopiaID_X.HasValue
                && handledRcopiaIDs.Contains(drFirstEntity.RcopiaID_X.Value))
            {
                patientID = 0;
                return false;
            }

            // A nullable comparison with null is false, so only positive IDs are recorded;
            // entities without an ID are never treated as repeats.
            if (drFirstEntity.RcopiaID_X > 0)
            {
                handledRcopiaIDs.Add(drFirstEntity.RcopiaID_X.Value);
            }

            // One context serves the lookup, create, update and save below, so they all work on
            // the same tracked objects.
            var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString);
            var pm = drFirstEntity.GetPatientMedication(dc);
            // A deleted prescription reports its medication's patient, or 0 when none is found,
            // and never reaches the create path.
            if (drFirstEntity.Deleted_X)
            {
                patientID = pm?.PatientID ?? 0;
                return this.TryDelete(dc, pm);
            }

            bool isPatientMedicationCreatedByRcopia;
            // pm may be replaced through ref. The out flag says whether the medication was created
            // for this prescription; if creation fails, the entity is skipped.
            if (drFirstEntity.TryCreatePatientMedication(dc, ref pm, out isPatientMedicationCreatedByRcopia))
            {
                bool isMedicationCreatedByRcopia;
                drFirstEntity.UpdatePatientMedication(dc, pm, out isMedicationCreatedByRcopia);

                this.SavePatientMedication(dc, xmlLastUpdatedDate, pm, drFirstEntity, isPatientMedicationCreatedByRcopia, isMedicationCreatedByRcopia);

                patientID = pm.PatientID;

                return true;
            }

            patientID = 0;
            return false;
        }

        /// <summary>
        /// Saves the patient, then writes the mappings. SubmitChanges runs before the mapping and
        /// history rows, so pm.ID refers to the stored record when it is written.
        /// </summary>
        private void SavePatientMedication(
            IDataContextWrapper dc,
            DateTime? lastUpdatedDate,
            PatientMedication pm,
            DrFirstPrescription drFirstPrescription,
            bool isCreatedByRcopia,
            bool isMedicationCreatedByRcopia)
        {
            var patientHMAlertHelper = new PatientHMAlertHelper();

            // The HM alert is shown only when three things hold: the prescription carries a drug,
            // this updater was built with showHMAlert, and the local medication is set.
            if (drFirstPrescription.Sig?.Drug != null
                && this._showHMAlert
                && pm.Medication != null)
            {
                patientHMAlertHelper.ShowPatientMedicationAlert(dc, pm.Medication.Code, pm.Patient, this.GetHMAlertData(dc));
            }

            // Any HM alerts gathered above travel with the patient update. GetHMAlertData is
            // called again to supply the current user groups.
            PatientMgr.Instance.UpdateNewVersion(
                dc,
                pm.Patient,
                false,
                validationMessageType: ValidationMessageType.MessageBox,
                entityTypeID: 0, customFieldDatas: null,
                alerts: patientHMAlertHelper.PatientHMAlerts,
                userGroupIDs: this.GetHMAlertData(dc).CurrentUserGroups);

            dc.SubmitChanges();
            RcopiaEntityDAO.AddPrescription(dc, pm.ID, drFirstPrescription.RcopiaID_X, isCreatedByRcopia);
            // A missing medication or drug ID is passed on as null.
            RcopiaEntityDAO.AddMedication(dc, pm.Medication?.ID, drFirstPrescription.Sig?.Drug?.RcopiaID_X, isMedicationCreatedByRcopia);
            // The history row takes the response's last-updated date for this patient.
            RcopiaEntityUpdateHistoryDAO.UpdatePrescription(dc, lastUpdatedDate, pm.PatientID);
        }

        /// <summary>
        /// Deletion only clears the medication's Patient reference, then saves the former patient
        /// through PatientMgr. It returns false when there is no medication or it has no patient.
        /// </summary>
        private bool TryDelete(IDataContextWrapper dc, PatientMedication patientMedication)
        {
            if (patientMedication?.Patient != null)
            {
                var patient = patientMedication.Patient;
                patientMedication.Patient = null;

                PatientMgr.Instance.UpdateWithoutCustomFieldData(
                    dc,
                    patient,
                    false,
                    validationMessageType: ValidationMessageType.MessageBox,
                    userGroupIDs: this.GetHMAlertData(dc).CurrentUserGroups);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Publishes the patient IDs collected across handled entities as one
        /// PrescriptionUpdatedByDrFirstEvent.
        /// </summary>
        protected override void OnEntitiesUpdatedByDrFirst(HashSet<int> patientIDs)
        {
            DrFirstEventBus.Instance.Publish(new PrescriptionUpdatedByDrFirstEvent(patientIDs));
        }
    }
}
