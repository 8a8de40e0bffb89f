// Stands in for iTextSharp XMLWorker (itextsharp.xmlworker), which no registry serves: the served iTextSharp.LGPLv2.Core
// (iTextSharp 4) parses the HTML, and copies a whole document page by page.
using System.IO;
using iTextSharp.text;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text.pdf;

namespace iTextSharp.tool.xml
{
    public class XMLWorkerHelper
    {
        private static readonly XMLWorkerHelper Instance = new XMLWorkerHelper();

        public static XMLWorkerHelper GetInstance()
        {
            return Instance;
        }

        // Adds the elements of the (X)HTML to the open document.
        public void ParseXHtml(PdfWriter writer, Document doc, TextReader reader)
        {
            var worker = new HtmlWorker(doc);
            worker.Parse(reader);
        }
    }
}

namespace iTextSharp.text.pdf
{
    public static class PdfCopyExtensions
    {
        // Appends every page of the reader, as PdfCopy.AddDocument of iTextSharp 5 does.
        public static void AddDocument(this PdfCopy copy, PdfReader reader)
        {
            for (int i = 1; i <= reader.NumberOfPages; i++)
            {
                copy.AddPage(copy.GetImportedPage(reader, i));
            }
        }
    }
}
