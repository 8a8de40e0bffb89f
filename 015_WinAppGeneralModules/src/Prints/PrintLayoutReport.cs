/*
 * Builds a DevExpress report from a stored print layout and then previews or prints it. The layout
 * is either passed in directly or is the default layout for a PrintLayoutType, fetched through
 * PrintLayoutDAO. After output, a Print audit entry is written through a new data context; it
 * names either the audited entity type or a virtual table name. Subclasses can add controls to the
 * page header or to named bands. Callers can hook AfterPrintAction, which runs when an actual
 * print job begins.
 */
using Doddle.Linq.Audit;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.DataHelpers;
using WinApp.UICommon;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Interfaces;

namespace WinApp.GeneralModules.Prints
{
    public class PrintLayoutReport : XtraReport
    {
        // ReSharper disable once MemberCanBeInternal
        public Action AfterPrintAction { get; set; }

        /// <summary>
        /// Only loads the given layout; no bands are made visible and no data source is assigned.
        /// </summary>
        public PrintLayoutReport(PrintLayout printLayout)
        {
            LoadPrintLayoutCore(printLayout);
        }

        public PrintLayoutReport(PrintLayoutType type) : this(type, null, null)
        {

        }

        /// <summary>
        /// The layout is loaded first so that the band names passed to ShowBands are looked up in
        /// the loaded layout; a null band list or null entities are accepted.
        /// </summary>
        public PrintLayoutReport(PrintLayoutType type, IList<string> visibleBands, IEnumerable reportEntities)
        {
            LoadPrintLayout(type);
            ShowBands(visibleBands);
            DataSource = reportEntities;
        }

        private void LoadPrintLayout(PrintLayoutType type)
        {
            var defaultPrintLayout = PrintLayoutDAO.GetDefaultByType(L.Get<IGMDataContextWrapperFactory>().Create(), type);
            LoadPrintLayoutCore(defaultPrintLayout);
        }

        private void LoadPrintLayoutCore(PrintLayout printLayout)
        {
            // A null layout or a layout without content loads nothing, leaving the report's
            // current bands as they are. The stream is disposed after the XML is read.
            if (printLayout?.PrintMemoryContent != null)
            {
                using (MemoryStream memoryStream = printLayout.PrintMemoryContent)
                {
                    LoadLayoutFromXml(memoryStream, false);
                }
            }
        }

        /// <summary>
        /// Audits a Print action once the modal preview closes, whether or not the user printed
        /// from it. AfterPrintAction only runs here if PrintOrPreview attached the StartPrint
        /// handler to this report earlier.
        /// </summary>
        public void ShowPreviewDialog(Form parentForm, Type auditedType)
        {
            using (ReportPrintTool printTool = new ReportPrintTool(this))
            {
                printTool.ShowPreviewDialog(parentForm, UserLookAndFeel.Default);
            }

            Audit(auditedType, string.Empty);
        }

        public void PrintOrPreview(Form parentForm, Type auditedType, bool isPrint = false, string virtualAuditedTableName = "", string printerName = "")
        {
            // The handler is attached on every call and never detached, so calling this twice on
            // the same report makes AfterPrintAction run twice per print.
            PrintingSystem.StartPrint += PrintingSystem_StartPrint;
            using (ReportPrintTool printTool = new ReportPrintTool(this))
            {
                if (isPrint)
                {
                    printTool.Print(printerName);
                }
                else
                {
                    printTool.ShowPreviewDialog(parentForm, UserLookAndFeel.Default);
                }
            }

            // Runs after the print tool is disposed; an empty virtualAuditedTableName audits under
            // auditedType alone.
            Audit(auditedType, virtualAuditedTableName);
        }

        /// <summary>
        /// StartPrint provides the PrintDocument, so BeginPrint is hooked on each print this
        /// printing system starts, including one launched from the preview.
        /// </summary>
        private void PrintingSystem_StartPrint(object sender, PrintDocumentEventArgs e)
        {
            e.PrintDocument.BeginPrint += PrintDocument_BeginPrint;
        }

        /// <summary>
        /// Runs when the print document begins printing, not when the preview opens.
        /// </summary>
        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            AfterPrintAction?.Invoke();
        }

        /// <summary>
        /// A null child is ignored. A PageHeaderBand is created on first use, so later calls add to
        /// the same header.
        /// </summary>
        protected void AppendToPageHeader(XRControl child)
        {
            if (child != null)
            {
                if (Bands[BandKind.PageHeader] == null)
                {
                    Bands.Add(new PageHeaderBand());
                }

                Bands[BandKind.PageHeader].Controls.AddRange(CollectionHelper.Yield(child).ToArray());
            }
        }

        /// <summary>
        /// The audit is written through its own context, committed by SubmitChanges. With
        /// virtualAuditedTableName "" the entry uses TableType = auditedType. With a name such as
        /// "X", it uses a VirtualAuditedTableSetting built from "X" and auditedType.
        /// </summary>
        private void Audit(Type auditedType, string virtualAuditedTableName)
        {
            var context = L.Get<IGMDataContextWrapperFactory>().Create(true);
            if (string.IsNullOrEmpty(virtualAuditedTableName))
            {
                context.MainAuditedTable = new Doddle.Linq.Audit.LinqToSql.MainAuditedTable()
                {
                    TableType = auditedType,
                    Action = AuditAction.Print
                };
            }
            else
            {
                context.MainAuditedTable = new Doddle.Linq.Audit.LinqToSql.MainAuditedTable
                {
                    VirtualAuditedTableSetting = new Doddle.Linq.Audit.LinqToSql.VirtualAuditedTableSetting(virtualAuditedTableName, auditedType),
                    Action = AuditAction.Print
                };
            }
            context.SubmitChanges();
        }

        /// <summary>
        /// Requires the named band to already hold a container control at index 0; the child goes
        /// into that container, and the band is made visible. An unknown band name or a null child
        /// does nothing.
        /// </summary>
        protected void AppendToBand(string bandName, XRControl child)
        {
            var band = Bands[bandName];
            if (child != null && band != null)
            {
                band.Visible = true;
                band.Controls[0].Controls.Add(child);
            }
        }

        /// <summary>
        /// Only switches listed bands on and never hides any. Names not found in Bands are skipped,
        /// and a null list does nothing.
        /// </summary>
        protected void ShowBands(IList<string> visibleBands)
        {
            if (visibleBands != null)
            {
                foreach (var band in visibleBands)
                {
                    Band xrBand = Bands[band];
                    if (xrBand != null)
                    {
                        xrBand.Visible = true;
                    }
                }
            }
        }
    }
}
