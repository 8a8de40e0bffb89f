/*
 * Pulls prescription events from the remote service and copies each event's status onto the
 * matching local patient medication. The class fills in BaseEntityUpdator with four parts: the
 * UpdatePrescriptionEvent command, the PrescriptionEvent entity type, request XML stamped with the
 * stored last-updated date, and per-entity handling. It publishes no event afterwards.
 */
namespace MelriRel.DataExchange.DrFirstDataExchanger
{
    using System;
    using System.Collections.Generic;

    using MelriRel.DataAccess;
    using MelriRel.DataAccess.Accessor.DrFirstTool;
    using MelriRel.DataAccess.BizEntities.DrFirstEntities;
    using MelriRel.DataAccess.BizEntities.DrFirstXmls;
    using MelriRel.DataAccess.Enums;

    using WinApp.UICommon;

    public class PrescriptionEventUpdator
        : BaseEntityUpdator<UpdatePrescriptionEventRCExtResponse, UpdatePrescriptionEventResponse, DrFirstPrescription>
    {
        public PrescriptionEventUpdator(bool showHMAlert)
            : base(showHMAlert)
        {
        }

        protected override DrFirstRequestCommand RequestCommand => DrFirstRequestCommand.CmdCommand_UpdatePrescriptionEvent;

        public override MelriRel.DataAccess.Enums.DrFirstEntityType EntityType => MelriRel.DataAccess.Enums.DrFirstEntityType.PrescriptionEvent;

        /// <summary>
        /// When the factory returns an UpdatePrescriptionEventRequest, the stored last-updated date
        /// for this entity type is set on it before serializing.
        /// </summary>
        protected override string GenerateRequestXml(IDataContextWrapper dc)
        {
            var rcextRequest = RCExtRequestFactory.Create(dc, this.RequestCommand);
            var requestXmlObject = rcextRequest.Request as UpdatePrescriptionEventRequest;
            // Any other request type is serialized unchanged, without the date.
            if (requestXmlObject == null)
            {
                return rcextRequest.Serialize(dc);
            }

            requestXmlObject.LastUpdatedDate = RcopiaEntityUpdateHistoryDAO.GetLastUpdatedDate(dc, this.EntityType);

            return rcextRequest.Serialize(dc);
        }

        /// <summary>
        /// Each entity gets its own data context, disposed at the end. handledRcopiaIDs and
        /// xmlLastUpdatedDate are not used here. The method returns true even when no medication
        /// matches; patientID is then 0.
        /// </summary>
        protected override bool HandleDrFirstEntity(
            string connectionString, IList<long> handledRcopiaIDs, DateTime? xmlLastUpdatedDate, DrFirstPrescription drFirstPrescription, out int patientID)
        {
            using (var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString))
            {
                var pm = drFirstPrescription.GetPatientMedication_Event(dc);
                PrintOptions prescriptionEventStatus;
                // Status is applied only when Enum.TryParse accepts it as a PrintOptions name or
                // number (case-sensitive). An unparsable status leaves PrintOptionID as it was and
                // submits nothing.
                if (pm != null
                    && Enum.TryParse<PrintOptions>(drFirstPrescription.Status, out prescriptionEventStatus))
                {
                    pm.PrintOptionID = (int)prescriptionEventStatus;
                    dc.SubmitChanges();
                }

                patientID = pm?.PatientID ?? 0;
            }

            return true;
        }

        protected override void OnEntitiesUpdatedByDrFirst(HashSet<int> patientIDs)
        {
            // none need be done.
        }
    }
}
