/*
 * Uploads local patients to the remote service. The static Send builds DrFirstPatient objects from
 * patient IDs and runs the inherited upload, which places the valid entities into a
 * SendPatientRequest through GenerateUploadRequestXml. HandleResponseXml then treats each returned
 * patient in its own data context. It stores the ID mapping for created or updated patients, and
 * it logs and announces errors.
 */
namespace MelriRel.DataExchange.DrFirstDataExchanger
{
    using DataAccess;
    using DataAccess.Accessor.DrFirstTool;
    using DataAccess.BizEntities.DrFirstEntities;
    using DataAccess.BizEntities.DrFirstXmls;
    using DataAccess.DrFirstTool;
    using DataAccess.Entities;
    using DataAccess.Enums;
    using BussinessManager.Dictionaries;
    using DataAccess.Accessor.Dictionaries;
    using WinApp;
    using WinApp.DataHelpers;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using WinApp.UICommon;

    public class PatientSender : EntitySenderBase<DrFirstPatient>
    {
        #region Constructors
        /// <summary>
        /// Private, so instances come only from the static Send.
        /// </summary>
        private PatientSender(IList<DrFirstPatient> drFirstPatients)
            : base(drFirstPatients)
        {
        }
        #endregion Constructors

        #region Methods
        public static ANSConnectionResult Send(string connectionString, IList<int> patientIDs, Action<Exception> logError)
        {
            try
            {
                return new PatientSender(DrFirstPatient.CreateInstances(connectionString, patientIDs)).Send(connectionString);
            }
            catch (Exception ex)
            {
                // Logging happens before the rethrow, and a null logError skips it. The bare throw
                // keeps the original stack trace.
                logError?.Invoke(ex);
                throw;
            }
        }

        /// <summary>
        /// Sealed so that subclasses cannot alter the upload flow; it only forwards to the base.
        /// </summary>
        public sealed override ANSConnectionResult Send(string connectionString)
        {
            return base.Send(connectionString);
        }

        protected override DrFirstRequestCommand RequestCommand
        {
            get { return DrFirstRequestCommand.SendPatient; }
        }

        public override DrFirstEntityType EntityType => DrFirstEntityType.Patient;

        protected override string GenerateUploadRequestXml(IDataContextWrapper dc, IList<DrFirstPatient> validEntities)
        {
            var rcExtRequest = RCExtRequestFactory.Create(dc, RequestCommand);
            var p = rcExtRequest.Request as SendPatientRequest;
            // Marks the request as asynchronous and asks for an eligibility check alongside the
            // patient list.
            p.Synchronous_X = false;
            p.CheckEligibility_X = true;
            p.PatientList = validEntities.ToList();
            return rcExtRequest.Serialize(dc);
        }

        protected override IList<RcopiaEntityID> HandleResponseXml(string responseXml, string connectionString)
        {
            var response = SerializerHelper.Deserialize<SendPatientRCExtResponse>(responseXml, DrFirstHelper.RequestResponseTypes);
            // A response without a body records nothing and reports no IDs.
            if (response.Response == null)
                return new List<RcopiaEntityID>();

            foreach (var drFirstPatient in response.Response.PatientList)
                using (var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString, true))
                {
                    HandleSingle(dc, drFirstPatient);
                }
            // IDs come from the whole returned list, whatever each patient's status.
            return response.Response.PatientList.GetRcopiaEntityIDs();
        }

        private void HandleSingle(IDataContextWrapper dc, DrFirstPatient drFirstPatient)
        {
            // Statuses are compared with IsSame. Any status other than created, updated or the
            // error status is ignored.
            if (drFirstPatient.Status.IsSame("created") || drFirstPatient.Status.IsSame("updated"))
            {
                RcopiaEntityDAO.AddPatient(dc, drFirstPatient.ExternalID_X, drFirstPatient.RcopiaID_X);
            }
            else if (drFirstPatient.Status.IsSame(BaseResponse.StatusError))
            {
                if (drFirstPatient.Error == null)
                    return;

                // Falls back to DateTime.MinValue when the local patient is not found.
                var modifiedDate = PatientMgr.GetSingle(dc, drFirstPatient.ExternalID_X)?.ModifiedDate ?? default(DateTime);
                var log = new RcopiaErrorLog(DrFirstEntityType.Patient, drFirstPatient, drFirstPatient.ExternalID_X, drFirstPatient.PrettyUploadErrorMessage(), modifiedDate);
                RcopiaErrorLogDAO.Add(dc, log);
                DrFirstEventBus.Instance.Publish(new GeneratingRequestXmlOrResponseErrorEvent(log.ErrorText));
            }
        }

        #endregion Methods
    }
}
