/*
 * A lightweight grid layout record with its XML already parsed, built from a GridLayout entity
 * through AutoMapper; a null entity yields null, not an empty instance.
 */
using AutoMapper;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.BizEntities
{
  public class SlimGridLayout
  {
    public int ID { get; set; }

    public string GridType { get; set; }

    public string TableType { get; set; }

    public int TableID { get; set; }

    public XElement LayoutXML { get; set; }

    public static SlimGridLayout CreateInstance(Entities.GridLayout gridLayout)
    {
      if (gridLayout == null)
        return null;

      var result = Mapper.Map<SlimGridLayout>(gridLayout);
      return result;
    }
  }
}
