/*
 * Applies patient changes received from the remote service to local Patient and RcopiaPatient
 * records. GenerateRequestXml asks for changes since the last recorded patient update, including
 * alias patients. HandleDrFirstEntity handles one received patient in its own data context. It
 * either deletes through TryDelete, or creates or updates the patient, ensures a RcopiaPatient row
 * exists, and records the ID mapping. OnEntitiesUpdatedByDrFirst announces the affected patient
 * IDs.
 */
namespace MelriRel.DataExchange.DrFirstDataExchanger
{
    using DataAccess;
    using DataAccess.Accessor.DrFirstTool;
    using DataAccess.Accessor.Dictionaries;
    using DataAccess.BizEntities;
    using DataAccess.BizEntities.DrFirstEntities;
    using DataAccess.BizEntities.DrFirstXmls;
    using DataAccess.Enums;
    using MelriRel.DataControls.GeneralModuleHelpers;
    using BussinessManager;
    using System;
    using System.Collections.Generic;
    using MelriRel.DataAccess.Entities;
    using WinApp.GeneralModules.DataAccess.Entities;
    using WinApp.Enums;
    using BussinessManager.Dictionaries;
    using WinApp.Events;
    using WinApp.UICommon;

    public class PatientUpdator : BaseEntityUpdator<
        UpdatePatientRCExtResponse,
        UpdatePatientResponse,
        DrFirstPatient>
    {
        public PatientUpdator(bool showHMAlert)
            : base(showHMAlert)
        {
        }

        public override DrFirstEntityType EntityType => DrFirstEntityType.Patient;

        #region Properties

        protected override DrFirstRequestCommand RequestCommand
        {
            get { return DrFirstRequestCommand.Patient; }
        }
        #endregion Properties

        #region Methods

        protected override string GenerateRequestXml(IDataContextWrapper dc)
        {
            var rcExtRequest = RCExtRequestFactory.Create(dc, RequestCommand);
            var upr = rcExtRequest.Request as UpdatePatientRequest;
            // Another request type is serialized unchanged.
            if (upr == null)
                return rcExtRequest.Serialize(dc);

            upr.LastUpdatedDate = RcopiaEntityUpdateHistoryDAO.GetLastUpdatedDate(dc, DrFirstEntityType.Patient);
            upr.IncludeAliasPatients = "y";
            return rcExtRequest.Serialize(dc);
        }

        protected override bool HandleDrFirstEntity(string connectionString, IList<long> handledRcopiaIDs, DateTime? xmlLastUpdatedDate, DrFirstPatient drFirstEntity, out int patientID)
        {
            using (var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString, true))
            {
                RcopiaPatient rcopiaPatient = null;
                var isNewPatient = false;
                var patient = drFirstEntity.GetPatient(dc);
                // A handled delete reports the local patient's ID, or 0 when there is none.
                if (drFirstEntity.TryDelete(dc, patient))
                {
                    patientID = patient?.ID ?? 0;
                    return true;
                }
                
                // isNewPatient is true only when no local patient exists and the received
                // RcopiaID_X is positive.
                if (patient == null)
                {
                    patient = new Patient();
                    if (drFirstEntity.RcopiaID_X > 0)
                        isNewPatient = true;
                }
                else
                    rcopiaPatient = RcopiaPatientDAO.GetSingle(dc, patient.ID);

                // An existing patient reuses its stored RcopiaPatient when one exists; all others
                // get a new one.
                if (rcopiaPatient == null)
                    rcopiaPatient = new RcopiaPatient();

                drFirstEntity.UpdatePatient(patient, rcopiaPatient);

                // Patients with no stored ID are added. Existing ones are updated, with
                // demographic alerts prepared only when _showHMAlert is set.
                if (patient.ID <= 0)
                    PatientMgr.Add(dc, patient, false, GetHMAlertData(dc).CurrentUserGroups);
                else
                {
                    var patientHmAlertHelper = new PatientHMAlertHelper();
                    if (_showHMAlert)
                        patientHmAlertHelper.SetPatientDemographicAlert(dc, patient, GetHMAlertData(dc));
                    PatientMgr.Instance.UpdateNewVersion(dc, patient, false, null, ValidationMessageType.ShowJustFirstError, 0, patientHmAlertHelper.PatientHMAlerts,
                        GetHMAlertData(dc).CurrentUserGroups);
                }

                // This first save gives patient.ID the stored value that the RcopiaPatient insert
                // below needs. A RcopiaPatient with PatientID 0 is one not yet stored.
                dc.SubmitChanges();
                if (rcopiaPatient.PatientID == 0)
                {
                    dc.InsertOnSubmit(rcopiaPatient);
                    rcopiaPatient.PatientID = patient.ID;
                }

                // The second save stores the RcopiaPatient before the mapping is recorded.
                dc.SubmitChanges();
                RcopiaEntityDAO.AddPatient(dc, patient.ID, drFirstEntity.RcopiaID_X, isNewPatient);
                patientID = patient.ID;
            }
            return true;
        }

        protected override void OnEntitiesUpdatedByDrFirst(HashSet<int> patientIDs)
        {
            DrFirstEventBus.Instance.Publish(new PatientUpdatedByDrFirstEvent(patientIDs));
        }

        #endregion Methods
    }
}
