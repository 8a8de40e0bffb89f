/*
 * Standalone status triple like UpdoxResponse's, except that responseCode here is a string, not a
 * long.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class ResponseResult
    {
        public bool successful { get; set; }
        public string responseMessage { get; set; }
        public string responseCode { get; set; }
    }
}
