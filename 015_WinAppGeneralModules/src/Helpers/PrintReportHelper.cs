/*
 * Wraps PrintLayoutReport for printing, previewing and PDF export of entity lists. Print overloads
 * funnel into the five-argument PrintReport, which defaults the audited type to the entity type
 * and the virtual table name to empty. AfterPrintAction is handed to every report this helper
 * prints or previews, but not to exports. AuditPrint records a print event for a table type on its
 * own.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Prints;

namespace WinApp.GeneralModules.Helpers
{
    public class PrintReportHelper : IPrintReportHelper
    {
        /// <summary>
        /// Set this before calling a print method; each report copies the value at creation time.
        /// </summary>
        public System.Action AfterPrintAction { get; set; }

        public static void AuditPrint(System.Type type)
        {
            // The true argument makes an audit-enabled context, the same flag the wrapper factory
            // calls isAudit.
            GMDataContextWrapper dc = new GMDataContextWrapper(new GMDataContext(true));
            // The Print action and table type must be set before SubmitChanges so the submission
            // carries them.
            dc.MainAuditedTable = new MainAuditedTable
            {
                Action = AuditAction.Print,
                TableType = type
            };
            dc.SubmitChanges();
        }

        public void PrintReport<T>(Form parentForm, PrintLayoutType type,
            IList<T> reportEntities) where T : class
        {
            PrintReport(parentForm, type, reportEntities, typeof(T));
        }

        public void PrintReport<T>(Form parentForm, PrintLayoutType type,
            IList<T> reportEntities, System.Type auditedType) where T : class
        {
            PrintReport(parentForm, type, reportEntities, auditedType, string.Empty);
        }

        public void PrintSingleReport<T>(Form parentForm, T reportEntity, PrintLayout printLayout) where T : class
        {
            // Uses the given layout object directly rather than looking one up by layout type; the
            // one entity is wrapped in a one-item list as the data source.
            PrintLayoutReport xtraReport = new PrintLayoutReport(printLayout);
            List<T> reportEntities = new List<T>();
            reportEntities.Add(reportEntity);
            xtraReport.DataSource = reportEntities;
            xtraReport.AfterPrintAction = AfterPrintAction;
            // The entity type doubles as the audited type, and both name arguments are empty.
            xtraReport.PrintOrPreview(parentForm, typeof (T), false,"","");
        }

        public void PrintReport<T>(Form parentForm, PrintLayoutType type,
           IList<T> reportEntities, System.Type auditedType, string virtualAuditedTableName) where T : class
        {
            PrintLayoutReport xtraReport
                = new PrintLayoutReport(type, null, reportEntities)
                {
                    AfterPrintAction = AfterPrintAction
                };
            // The same false flag and trailing empty string are passed here as in
            // PrintSingleReport.
            xtraReport.PrintOrPreview(parentForm, auditedType, false, virtualAuditedTableName, "");
        }
        //export pdf
        public void ExportReport<T>(PrintLayoutType type, IList<T> reportEntities, System.Type auditedType,
            string pathPDF) where T : class
        {
            PrintLayoutReport xtraReport
                = new PrintLayoutReport(type, null, reportEntities);
            // Writes straight to the given path with no preview, and AfterPrintAction is not
            // attached.
            xtraReport.ExportToPdf(pathPDF);

        }

    }
}
