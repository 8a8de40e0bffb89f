/*
 * Pulls patient problems from the remote service and mirrors them locally, opening a fresh data
 * context per entity. A deleted entity removes its problem from the patient. An entity with a
 * blank description is skipped. Every other entity is found or created, updated, checked for HM
 * alerts, saved through PatientMgr, and recorded in the mapping and update-history tables.
 * Afterwards the affected patient IDs are published in a ProblemUpdatedByDrFirstEvent.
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

    public class ProblemUpdator
        : BaseEntityUpdator<UpdateProblemRCExtResponse, UpdateProblemResponse, DrFirstRequestProblem>
    {
        private readonly int _patientID;

        public ProblemUpdator(bool showHMAlert)
            : base(showHMAlert)
        {
        }

        public override DrFirstEntityType EntityType => DrFirstEntityType.PatientProblem;

        protected override DrFirstRequestCommand RequestCommand => DrFirstRequestCommand.CmdCommand_UpdateProblem;

        /// <summary>
        /// The null-conditional skips Update when the factory returns another request type; the XML
        /// is serialized either way.
        /// </summary>
        protected override string GenerateRequestXml(IDataContextWrapper dc)
        {
            var rcExtRequest = RCExtRequestFactory.Create(dc, RequestCommand);
            (rcExtRequest.Request as UpdateProblemRequest)?.Update(dc, _patientID, EntityType);
            return rcExtRequest.Serialize(dc);
        }

        /// <summary>
        /// Unlike PrescriptionUpdator, this method never reads handledRcopiaIDs, so a repeated ID
        /// is processed again.
        /// </summary>
        protected override bool HandleDrFirstEntity(
            string connectionString,
            IList<long> handledRcopiaIDs,
            DateTime? xmlLastUpdatedDate,
            DrFirstRequestProblem drFirstRequestProblem,
            out int patientID)
        {
            using (var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString))
            {
                var pp = drFirstRequestProblem.GetPatientProblem(dc);
                // Deletion is tried first. It applies only when the entity is marked deleted and
                // both the local problem and its patient exist.
                if (this.TryDelete(dc, drFirstRequestProblem, pp, pp?.Patient))
                {
                    patientID = pp?.PatientID ?? 0;
                    return true;
                }

                // A problem whose description is empty or whitespace is skipped with patientID 0,
                // before anything is created.
                if (string.IsNullOrWhiteSpace(drFirstRequestProblem.GetDescription()))
                {
                    patientID = 0;
                    return false;
                }

                bool isCreatedByRcopia;
                // pp may be replaced through ref. The out flag records whether the problem was
                // created for this entity, and failure skips the entity.
                if (!drFirstRequestProblem.TryCreatePatientProblem(dc, out isCreatedByRcopia, ref pp))
                {
                    patientID = 0;
                    return false;
                }

                drFirstRequestProblem.UpdatePatientProblem(dc, pp);

                var patientHMAlertHelper = new PatientHMAlertHelper();

                // The alert check runs only when alerts are enabled and the problem has a primary
                // diagnosis code.
                if (this._showHMAlert
                    && pp.PrimaryDiagnosisCode != null)
                {
                    patientHMAlertHelper.SetPatientProblemAlert(pp.PrimaryDiagnosisCode.Code, dc, pp.Patient, this.GetHMAlertData(dc));
                }

                // Only a stored problem (ID above 0) that is still in its patient's list takes the
                // entity's deleted flag; a new problem keeps its default.
                if (pp.ID > 0
                    && pp.Patient.PatientProblems.Contains(pp))
                {
                    pp.IsDeleted = drFirstRequestProblem.Deleted_X;
                }

                // The patient is saved along with any HM alerts collected above.
                PatientMgr.Instance.UpdateNewVersion(
                    dc,
                    pp.Patient,
                    false,
                    validationMessageType: ValidationMessageType.MessageBox,
                    entityTypeID: 0, customFieldDatas: null,
                    alerts: patientHMAlertHelper.PatientHMAlerts,
                    userGroupIDs: this.GetHMAlertData(dc).CurrentUserGroups);

                // SubmitChanges runs before the mapping row, so pp.ID refers to the stored
                // problem.
                dc.SubmitChanges();
                RcopiaEntityDAO.AddPatientProblem(dc, pp.ID, drFirstRequestProblem.RcopiaID_X, isCreatedByRcopia);
                RcopiaEntityUpdateHistoryDAO.UpdatePatientProblem(dc, xmlLastUpdatedDate, pp.PatientID);
                patientID = pp.PatientID;
            }

            return true;
        }

        /// <summary>
        /// Removes the problem from the patient's collection and saves the patient. It returns
        /// false when any argument is null or the entity is not marked deleted.
        /// </summary>
        private bool TryDelete(IDataContextWrapper dc, DrFirstRequestProblem drFirstPatientProblem, PatientProblem patientProblem, Patient patient)
        {
            if (patientProblem != null && patient != null && drFirstPatientProblem != null && drFirstPatientProblem.Deleted_X)
            {
                patient.PatientProblems.Remove(patientProblem);
                PatientMgr.Instance.UpdateWithoutCustomFieldData(dc, patient, false, validationMessageType: ValidationMessageType.MessageBox, userGroupIDs: this.GetHMAlertData(dc).CurrentUserGroups);
                return true;
            }

            return false;
        }

        protected override void OnEntitiesUpdatedByDrFirst(HashSet<int> patientIDs)
        {
            DrFirstEventBus.Instance.Publish(new ProblemUpdatedByDrFirstEvent(patientIDs));
        }
    }
}
