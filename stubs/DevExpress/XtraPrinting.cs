// Stands in for DevExpress (DevExpress.XtraPrinting, DevExpress.XtraPrintingLinks, DevExpress.Docs.Printing): text export and a printing
// system that exports its link's document; PDF writing is not available in the stand-in and says so.
using System;
using System.ComponentModel;
using System.IO;

namespace DevExpress.XtraPrinting
{
    public enum TextExportMode { Value, Text }

    public class TextExportOptions
    {
        public TextExportOptions() { }
        public TextExportOptions(string separator) { Separator = separator; }
        public string Separator { get; set; } = "\t";
        public bool QuoteStringsWithSeparators { get; set; }
        public TextExportMode TextExportMode { get; set; }
    }

    public class XlsExportOptions { public TextExportMode TextExportMode { get; set; } }

    public interface IPrintable { }

    public class PrintingSystemBase : Component
    {
        internal PrintableComponentLink Link { get; set; }
        public void ExportToPdf(string filePath) { throw new NotSupportedException("PDF export is not available in the DevExpress stand-in."); }
        public void ExportToText(string filePath)
        {
            // Only a RichEditDocumentServer link yields text; any other component gives an empty
            // file.
            var server = Link?.Component as XtraRichEdit.RichEditDocumentServer;
            File.WriteAllText(filePath, server?.Text ?? string.Empty);
        }
    }

    public class PrintingSystem : PrintingSystemBase { }

    public class PrintableComponentLink : Component
    {
        public PrintableComponentLink() { }
        public PrintableComponentLink(PrintingSystemBase ps) { PrintingSystem = ps; ps.Link = this; }
        public PrintingSystemBase PrintingSystem { get; }
        public object Component { get; set; }
        /// <summary>
        /// Builds nothing here, where DevExpress creates the printable document from Component.
        /// </summary>
        public void CreateDocument() { }
    }
}

namespace DevExpress.XtraPrintingLinks
{
    public class CompositeLink : XtraPrinting.PrintableComponentLink { }
}

namespace DevExpress.Docs.Printing
{
    public class PrintableComponentLinkBase : XtraPrinting.PrintableComponentLink { }
}
