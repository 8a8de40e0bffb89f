/*
 * A print layout's fields in a form that can be written to and read from XML, then turned into a
 * PrintLayout entity through AutoMapper.
 */
using System;
using AutoMapper;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.DataAccess.BizEntities
{
    // A print layout as exported to and imported from an XML file.
    [Serializable]
    public class XmlPrintLayout
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Content { get; set; }
        public bool IsDefault { get; set; }
        public bool IsSystem { get; set; }
        public bool IsWeb { get; set; }

        public PrintLayout ToPrintLayout()
        {
            // Needs an AutoMapper map from XmlPrintLayout to PrintLayout configured before this
            // call.
            return Mapper.Map<PrintLayout>(this);
        }
    }
}
