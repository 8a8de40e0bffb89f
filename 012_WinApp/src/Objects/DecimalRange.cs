/*
 * Holds optional decimal bounds and tests whether a value lies outside them. A missing bound
 * leaves that side open.
 */
using System.Diagnostics;
using WinApp.DataHelpers;

namespace WinApp.Objects
{
  [DebuggerDisplay("Low={Low} High={High}")]
  public sealed class DecimalRange
  {
    public decimal? Low { get; }
    public decimal? High { get; }

    public DecimalRange(decimal? low, decimal? high)
    {
      Low = low;
      High = high;
    }

    public DecimalRange(string low, string high)
    {
      Low = NumericHelper.Get_Null_Decimal(low);
      High = NumericHelper.Get_Null_Decimal(high);
    }

    /// <summary>
    /// Inclusive bounds: with Low=1 and High=5, the values 1 and 5 are in range and 6 is out.
    /// </summary>
    public bool OutOfRange(decimal value)
    {

      if (Low.HasValue && value < Low)
      {
        return true;
      }

      if (High.HasValue && value > High)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Exclusive bounds: with Low=1 and High=5, the values 1 and 5 count as out of range and 3 is
    /// in.
    /// </summary>
    public bool OutOfRange2(decimal value)
    {

      if (Low.HasValue && value <= Low)
      {
        return true;
      }

      if (High.HasValue && value >= High)
      {
        return true;
      }

      return false;
    }
  }
}
