/*
 * Holds fixed strings; CLOSED and SUMMARYSUBMITTED are sent as the call type when the video call
 * service is queried.
 */
using RestSharp;
using MelriRel.BussinessManager.Configuration;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;

namespace MelriRel.DataExchange.UpdoxDataExchanger
{
    public class UpdoxConstants
    {
        public const string CLOSED = "closed";

        public const string SUMMARYSUBMITTED = "summarysubmitted";

        public const string PATIENT = "patient";
    }
}
