/*
 * Asks the remote service for its notification count, with the type set to "all". The response is
 * parsed and deserialized into GetNotificationCountRCExtResponse. HandleResponseXml returns an
 * empty list, so no entity IDs are reported back.
 */
namespace MelriRel.DataExchange.DrFirstDataExchanger
{
    using DataAccess;
    using DataAccess.BizEntities.DrFirstEntities;
    using DataAccess.BizEntities.DrFirstXmls;
    using DataAccess.DrFirstTool;
    using DataAccess.Enums;
    using System.Collections.Generic;
    using System.Xml.Linq;

    public class NotificationCountGetter : EngineRequester
    {
        #region Properties

        public override DrFirstDataDirection DataDirection
        {
            get { return DrFirstDataDirection.FromSource; }
        }

        protected override DrFirstRequestCommand RequestCommand
        {
            get { return DrFirstRequestCommand.GetNotificationCount; }
        }

        #endregion Properties

        #region Methods

        protected override string GenerateRequestXml(IDataContextWrapper dc)
        {
            var request = RCExtRequestFactory.Create(dc, RequestCommand);
            // If the factory yields another request type, it is serialized without the type.
            var getNotificationCountRequest = request.Request as GetNotificationCountRequest;
            if (getNotificationCountRequest != null)
                getNotificationCountRequest.Type = "all";
            return request.Serialize(dc);
        }

        protected override IList<RcopiaEntityID> HandleResponseXml(string responseXml, string connectionString)
        {
            // XElement.Parse throws XmlException on malformed XML, and the exception propagates to
            // the caller.
            XElement element = XElement.Parse(responseXml);
            SerializerHelper.Deserialize<GetNotificationCountRCExtResponse>(element, DrFirstHelper.RequestResponseTypes);
            return new List<RcopiaEntityID>();
        }

        #endregion Methods
    }
}
