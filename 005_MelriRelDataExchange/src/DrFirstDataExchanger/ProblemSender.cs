/*
 * Uploads patient problems to the remote service. ProblemSenderHelper turns one added, updated or
 * deleted PatientProblem into a request entity. It then runs a ProblemSender either on a
 * thread-pool task or inline. Before the shared EntitySenderBase send, ProblemSender passes the
 * distinct patient IDs of valid problems to EnsurePatientUploaded. In the response, each problem
 * with both IDs gets a local-to-remote mapping, errors are logged and notified, and the Rcopia
 * entity IDs are returned.
 */
namespace MelriRel.DataExchange.DrFirstDataExchanger
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Xml.Linq;

    using MelriRel.DataAccess;
    using MelriRel.DataAccess.Accessor.DrFirstTool;
    using MelriRel.DataAccess.BizEntities.DrFirstEntities;
    using MelriRel.DataAccess.BizEntities.DrFirstXmls;
    using MelriRel.DataAccess.DrFirstTool;
    using MelriRel.DataAccess.Entities;
    using MelriRel.DataAccess.Enums;

    using WinApp.DataHelpers;
    using WinApp.UICommon;

    public static class ProblemSenderHelper
    {
        /// <summary>
        /// The remote ID mapped to this local problem is looked up so the delete request can carry
        /// it.
        /// </summary>
        public static void UploadDeleted(string connectionString, PatientProblem pp, bool async = true)
        {
            var rcopiaID = RcopiaEntityDAO.GetRcopiaID(
                L.Get<IDataContextWrapperFactory>().Create(connectionString),
                DrFirstEntityType.PatientProblem,
                pp.ID);

            var requestEntity = DrFirstRequestProblem.CreateInstanceForDelete(pp, rcopiaID);

            Upload(connectionString, requestEntity, async);
        }

        /// <summary>
        /// Builds the request entity from the problem, passes isAdded through to CreateInstance,
        /// and uploads it.
        /// </summary>
        public static void UploadAddedOrUpdated(string connectionString, PatientProblem pp, bool isAdded, bool async = true)
        {
            var requestEntity =
                DrFirstRequestProblem.CreateInstance(L.Get<IDataContextWrapperFactory>().Create(connectionString), pp, isAdded);

            Upload(connectionString, requestEntity, async);
        }

        private static void Upload(
            string connectionString, DrFirstRequestProblem drFirstProblem, bool async)
        {
            // With the default async, the upload runs through Task.Run and the caller receives
            // neither the result nor any exception. With async false, the call blocks until Send
            // returns.
            if (async)
            {
                Task.Run(
                    () => { new ProblemSender(drFirstProblem.YieldList()).Send(connectionString); });
            }
            else
            {
                new ProblemSender(drFirstProblem.YieldList()).Send(connectionString);
            }
        }
    }

    public class ProblemSender : EntitySenderBase<DrFirstRequestProblem>
    {
        public ProblemSender(IList<DrFirstRequestProblem> problems)
            : base(problems)
        {
        }

        /// <summary>
        /// Invalid problems are left out, and Distinct keeps each patient once. For example, valid
        /// problems for patients 5, 5 and 8 give [5, 8].
        /// </summary>
        public override ANSConnectionResult Send(string connectionString)
        {
            var patientIDs = this._drFistEntities.Where(x => x.Validate()).Select(x => x.GetPatientID())
                .Distinct().ToList();

            EnsurePatientUploaded(connectionString, patientIDs);

            return base.Send(connectionString);
        }

        protected override DrFirstRequestCommand RequestCommand => DrFirstRequestCommand.CmdCommand_SendProblem;

        public override DrFirstEntityType EntityType => DrFirstEntityType.PatientProblem;

        /// <summary>
        /// The as-cast result is used without a check, so the factory must return a
        /// SendProblemRequest for this command.
        /// </summary>
        protected override string GenerateUploadRequestXml(
            IDataContextWrapper dc, IList<DrFirstRequestProblem> validEntities)
        {
            var rcextRequest = RCExtRequestFactory.Create(dc, this.RequestCommand);

            (rcextRequest.Request as SendProblemRequest).ProblemList = validEntities.ToList();

            return rcextRequest.Serialize(dc);
        }

        /// <summary>
        /// Returns an empty list when the response or its problem list is missing. Otherwise each
        /// problem is handled in its own data context, disposed right after.
        /// </summary>
        protected override IList<RcopiaEntityID> HandleResponseXml(string responseXml, string connectionString)
        {
            var rcextResponseXmlElement = XElement.Parse(responseXml);

            var rcextResponse = EngineRequester.SerializerHelper.Deserialize<SendProblemRCExtResponse>(
                rcextResponseXmlElement, DrFirstHelper.RequestResponseTypes);

            if (rcextResponse?.Response?.ProblemList == null)
            {
                return new List<RcopiaEntityID>();
            }

            foreach (var problem in rcextResponse.Response.ProblemList)
            {
                using (var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString))
                {
                    HandleSingle(dc, problem);
                }
            }

            return rcextResponse.Response.ProblemList.GetRcopiaEntityIDs();
        }

        private static void HandleSingle(
            IDataContextWrapper dc, DrFirstResponseProblem problem)
        {
            // A mapping row is added only when both the local and remote IDs are positive. The
            // created-by-Rcopia flag is false here.
            if (problem.ExternalID_X > 0 && problem.RcopiaID_X > 0)
            {
                RcopiaEntityDAO.AddPatientProblem(dc, problem.ExternalID_X, problem.RcopiaID_X, false);
            }

            // An error response is still mapped above when both its IDs are present; logging and
            // notifying come after.
            if (problem.IsError())
            {
                problem.LogThenNotify(dc);
            }
        }
    }
}
