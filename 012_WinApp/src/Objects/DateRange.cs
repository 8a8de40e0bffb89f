/*
 * Holds an optional date window, built from strings through DateTimeHelper.GetDate or from
 * nullable dates. It applies the window to a query as a ModifiedDate filter.
 */
using System;
using System.Linq;
using WinApp.DataHelpers;

namespace WinApp.Objects
{
  public class DateRange
  {
    public DateTime? FromDate { get; private set; }

    public DateTime? ToDate { get; private set; }

    public DateRange(string fromDate, string toDate)
    {
      FromDate = DateTimeHelper.GetDate(fromDate);
      ToDate = DateTimeHelper.GetDate(toDate);
    }

    public DateRange(DateTime? fromDate, DateTime? toDate)
    {
      FromDate = fromDate;
      ToDate = toDate;
    }

    public IQueryable<T> Filter<T>(IQueryable<T> entities)
      where T : IModifiedDateEntity
    {
      // With no bounds, the query is returned unchanged.
      if (!FromDate.HasValue && !ToDate.HasValue)
      {
        return entities;
      }
      if (FromDate.HasValue && ToDate.HasValue)
      {
        // Both bounds are exclusive, so a row modified exactly at FromDate or at ToDate is left
        // out.
        return entities.Where(p => (p.ModifiedDate > FromDate.Value) && (p.ModifiedDate < ToDate.Value));
      }

      // When only one bound is set, the other side stays open.
      if (FromDate.HasValue)
      {
        return entities.Where(p => (p.ModifiedDate > FromDate.Value));
      }

      return entities.Where(p => (p.ModifiedDate < ToDate.Value));
    }
  }
}
