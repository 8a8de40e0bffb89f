// Stands in for DevExpress (DevExpress.XtraReports settings): plain WinForms, no painting.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraReports.UI
{
    public enum PromptBoolean { True, False }
}

namespace DevExpress.XtraReports.Configuration
{
    public class UserDesignerOptions { public UI.PromptBoolean ConvertBindingsToExpressions { get; set; } }
    public class Settings
    {
        public static Settings Default { get; } = new Settings();
        public UserDesignerOptions UserDesignerOptions { get; } = new UserDesignerOptions();
    }
}

namespace DevExpress.XtraReports.Security
{
    public enum ExecutionMode { Unrestricted, Deny }
    public class ScriptPermissionManager
    {
        public ScriptPermissionManager(ExecutionMode mode) { Mode = mode; }
        public ExecutionMode Mode { get; }
        public static ScriptPermissionManager GlobalInstance { get; set; }
    }
}

namespace DevExpress.XtraReports.UI
{
    using System.Drawing.Printing;
    using System.Xml.Linq;

    public enum BandKind { TopMargin, ReportHeader, PageHeader, GroupHeader, Detail, GroupFooter, ReportFooter, PageFooter, BottomMargin }

    public class XRControlCollection : List<XRControl>
    {
        public void AddRange(XRControl[] controls) { base.AddRange(controls); }
    }

    public class XRControl : Component
    {
        public string Name { get; set; }
        public virtual string Text { get; set; }
        public bool Visible { get; set; } = true;
        public XRControlCollection Controls { get; } = new XRControlCollection();
        // Field bound to the Text, read from the current data row.
        public string DataMember { get; set; }
    }

    public class XRLabel : XRControl { }
    public class XRPanel : XRControl { }

    public class Band : XRControl
    {
        public virtual BandKind BandKind => BandKind.Detail;
    }
    public class TopMarginBand : Band { public override BandKind BandKind => BandKind.TopMargin; }
    public class BottomMarginBand : Band { public override BandKind BandKind => BandKind.BottomMargin; }
    public class ReportHeaderBand : Band { public override BandKind BandKind => BandKind.ReportHeader; }
    public class PageHeaderBand : Band { public override BandKind BandKind => BandKind.PageHeader; }
    public class DetailBand : Band { public override BandKind BandKind => BandKind.Detail; }
    public class ReportFooterBand : Band { public override BandKind BandKind => BandKind.ReportFooter; }
    public class PageFooterBand : Band { public override BandKind BandKind => BandKind.PageFooter; }

    public class BandCollection : List<Band>
    {
        public Band this[BandKind kind] => this.FirstOrDefault(b => b.BandKind == kind);
        public Band this[string name] => this.FirstOrDefault(b => b.Name == name);
    }

    public class PrintDocumentEventArgs : EventArgs
    {
        public PrintDocumentEventArgs(PrintDocument document) { PrintDocument = document; }
        public PrintDocument PrintDocument { get; }
    }
    public delegate void PrintDocumentEventHandler(object sender, PrintDocumentEventArgs e);

    public class ReportPrintingSystem : XtraPrinting.PrintingSystem
    {
        public event PrintDocumentEventHandler StartPrint;
        internal void RaiseStartPrint(PrintDocument d) { StartPrint?.Invoke(this, new PrintDocumentEventArgs(d)); }
    }

    // A report: bands of labels; the detail band repeats for each row of DataSource.
    public class XtraReport : Band
    {
        public PaperKind PaperKind { get; set; } = PaperKind.Letter;
        public object DataSource { get; set; }
        public BandCollection Bands { get; } = new BandCollection();
        public ReportPrintingSystem PrintingSystem { get; } = new ReportPrintingSystem();

        // Reads a layout saved as XML: <Report><Band Kind=".." Name=".."><Label Name=".." Text=".." DataMember=".."/></Band></Report>.
        public void LoadLayoutFromXml(Stream stream, bool throwOnError)
        {
            try
            {
                var root = XElement.Load(stream);
                Bands.Clear();
                foreach (var b in root.Elements("Band"))
                {
                    BandKind kind;
                    Enum.TryParse((string)b.Attribute("Kind") ?? "Detail", out kind);
                    var band = CreateBand(kind);
                    band.Name = (string)b.Attribute("Name");
                    band.Visible = (bool?)b.Attribute("Visible") ?? true;
                    foreach (var l in b.Elements())
                        band.Controls.Add(new XRLabel { Name = (string)l.Attribute("Name"), Text = (string)l.Attribute("Text"), DataMember = (string)l.Attribute("DataMember") });
                    Bands.Add(band);
                }
            }
            catch (System.Xml.XmlException) { if (throwOnError) throw; }
        }

        private static Band CreateBand(BandKind kind)
        {
            switch (kind)
            {
                case BandKind.TopMargin: return new TopMarginBand();
                case BandKind.BottomMargin: return new BottomMarginBand();
                case BandKind.ReportHeader: return new ReportHeaderBand();
                case BandKind.PageHeader: return new PageHeaderBand();
                case BandKind.ReportFooter: return new ReportFooterBand();
                case BandKind.PageFooter: return new PageFooterBand();
                default: return new DetailBand();
            }
        }

        private static IEnumerable<string> Texts(XRControl c, object row)
        {
            if (!c.Visible) yield break;
            if (c.DataMember != null && row != null) yield return Convert.ToString(TypeDescriptor.GetProperties(row)[c.DataMember]?.GetValue(row));
            else if (!string.IsNullOrEmpty(c.Text)) yield return c.Text;
            foreach (var child in c.Controls) foreach (var t in Texts(child, row)) yield return t;
        }

        // The report as lines of text, in band order.
        public List<string> RenderLines()
        {
            var lines = new List<string>();
            var rows = (DataSource as System.Collections.IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
            // Each non-detail band is emitted once, in the enum's order, so page headers and
            // footers are not repeated on every page and group bands are never built, unlike
            // DevExpress.
            foreach (var band in Bands.Where(b => b.Visible).OrderBy(b => b.BandKind))
            {
                if (band.BandKind == BandKind.Detail) foreach (var r in rows) lines.Add(string.Join("  ", Texts(band, r)));
                else lines.Add(string.Join("  ", Texts(band, null)));
            }
            return lines;
        }

        internal PrintDocument CreateDocument()
        {
            var doc = new PrintDocument();
            // Whatever PaperKind holds, the page is 850 by 1100 hundredths of an inch, which is
            // letter size; only the paper name follows PaperKind, unlike DevExpress, which uses
            // the real dimensions of the chosen kind.
            doc.DefaultPageSettings.PaperSize = new PaperSize(PaperKind.ToString(), 850, 1100);
            var lines = RenderLines();
            int next = 0;
            doc.BeginPrint += (s, e) => next = 0;
            doc.PrintPage += (s, e) =>
            {
                float y = e.MarginBounds.Top;
                // Every line is drawn as plain text in one fixed font down the margin area, unlike
                // DevExpress, which draws each control at its own bounds and appearance.
                using (var f = new Font("Arial", 10))
                    while (next < lines.Count && y + f.Height < e.MarginBounds.Bottom) { e.Graphics.DrawString(lines[next++], f, Brushes.Black, e.MarginBounds.Left, y); y += f.Height; }
                e.HasMorePages = next < lines.Count;
            };
            return doc;
        }

        /// <summary>
        /// Throws NotSupportedException through PrintingSystem, where DevExpress writes the report
        /// to a PDF file.
        /// </summary>
        public void ExportToPdf(string path) { PrintingSystem.ExportToPdf(path); }
    }

    public class ReportPrintTool : IDisposable
    {
        private readonly XtraReport _report;
        public ReportPrintTool(XtraReport report) { _report = report; }

        public void ShowPreviewDialog(IWin32Window owner, UserLookAndFeel lookAndFeel)
        {
            var doc = _report.CreateDocument();
            _report.PrintingSystem.RaiseStartPrint(doc);
            using (var dlg = new PrintPreviewDialog { Document = doc }) dlg.ShowDialog(owner);
        }

        public void Print(string printerName)
        {
            var doc = _report.CreateDocument();
            if (!string.IsNullOrEmpty(printerName)) doc.PrinterSettings.PrinterName = printerName;
            _report.PrintingSystem.RaiseStartPrint(doc);
            doc.Print();
        }

        public void Dispose() { }
    }
}
