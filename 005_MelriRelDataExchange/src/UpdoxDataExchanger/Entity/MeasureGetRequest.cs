/*
 * Requests a measure over a time window given as two long values, startTime and endTime.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class MeasureGetRequest : UpdoxRequest
    {
        public long startTime { get; set; }
        public long endTime { get; set; }
    }
}
