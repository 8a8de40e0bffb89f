/*
 * Measure result: a numerator count plus a collection of event strings, which stays null unless
 * deserialization or a caller fills it.
 */
using System.Collections.ObjectModel;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class MeasureGetResponse : UpdoxResponse
    {
        public long numerator { get; set; }
        public Collection<string> events { get; set; }
    }
}
