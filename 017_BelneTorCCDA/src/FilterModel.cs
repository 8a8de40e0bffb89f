using System;

namespace BelneTor.CCDA.Model
{
    public enum CCDAFilterRule
    {
        None,
        DateRange,
        LastRecord
    }

    // Entries a FilterRuleInfo can narrow by date: DefaultDate is the entry's main date, DateTime.MinValue when it has none.
    public interface ICCDFilterDate
    {
        DateTime DefaultDate { get; }
    }
}
