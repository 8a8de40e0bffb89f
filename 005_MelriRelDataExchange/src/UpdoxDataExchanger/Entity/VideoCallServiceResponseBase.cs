/*
 * Status base for video-call service responses in which responseCode alone drives both successful
 * and message.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class VideoCallServiceResponseBase
    {
        protected const int RESPONSECODE_OK = 2000;
        protected const int RESPONSECODE_BADREQUEST = 4000;

        public bool successful => responseCode == RESPONSECODE_OK;
        public string message
        {
            get
            {
                // Maps 2000 to "OK", 4000 to "Bad Request" and any other code to "unknown error".
                if (responseCode == RESPONSECODE_OK)
                {
                    return "OK";
                }

                if (responseCode == RESPONSECODE_BADREQUEST)
                {
                    return "Bad Request";
                }

                return "unknown error";
            }
        }
        /// <summary>
        /// Only this class and its subclasses can change the code; it starts at 2000, so a new
        /// response reports success.
        /// </summary>
        public int responseCode { get; protected set; } = RESPONSECODE_OK;
    }
}
