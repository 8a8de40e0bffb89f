/*
 * Extends a print layout record with paper, page size and printer values read from attributes on
 * the root element of its XML print content.
 */
using System;
using System.Xml.Linq;
using AutoMapper;
using WinApp.DataHelpers;

namespace WinApp.GeneralModules.DataAccess.BizEntities
{
  public class PrintLayoutEntity : Entities.PrintLayout
  {
    public string PaperKind { get; set; }

    public decimal PageHeight { get; set; }

    public decimal PageWidth { get; set; }

    public string PrinterName { get; set; }

    public bool IsSelected { get; set; }

    public static PrintLayoutEntity CreateInstance(Entities.PrintLayout printLayout)
    {
      Guard.ArgumentNotNull(printLayout, nameof(printLayout));

      var entity = Mapper.Map<PrintLayoutEntity>(printLayout);
      // Leading '?' characters are trimmed before parsing; if the content is empty or parsing
      // fails, the four extra fields stay at null or 0.
      if (!string.IsNullOrWhiteSpace(printLayout.PrintContent))
      {
        try
        {
          var root = XDocument.Parse(printLayout.PrintContent.TrimStart('?'))?.Root;
          entity.PaperKind = root?.Attribute("PaperKind")?.Value;
          entity.PageWidth = root?.Attribute("PageWidth")?.Value.GetDecimal() ?? 0;
          entity.PageHeight = root?.Attribute("PageHeight")?.Value.GetDecimal() ?? 0;
          entity.PrinterName = root?.Attribute("PrinterName")?.Value;
        }
        catch
        { }
      }
      return entity;
    }
  }
}
