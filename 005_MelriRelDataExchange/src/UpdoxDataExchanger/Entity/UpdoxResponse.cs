/*
 * Base response with a success flag, a message and a numeric code, where 2000 is the OK code.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class UpdoxResponse
    {
        public const int RESPONSECODE_OK = 2000;
        public bool successful { get; set; }
        public string responseMessage { get; set; }
        public long responseCode { get; set; }
        public string FailureResponseMessage
        {
            get
            {
                // Only the code is checked: any code other than 2000 returns responseMessage even
                // when successful is true, and 2000 always returns an empty string.
                return responseCode != RESPONSECODE_OK ? responseMessage : string.Empty;
            }
        }
    }
}
