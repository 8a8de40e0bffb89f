using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using MelriRel.DataAccess.ReportEntities;
using MelriRel.DataControls.Print;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Helpers;
using WinApp.GeneralModules.Prints;

namespace MelriRel.DataControls.Forms_Setup
{
    // The client's print helper: the general reports, and order labels printed with an order label layout.
    public class BelneTorPrintReportHelper : PrintReportHelper, IPrintOrderReportHelper
    {
        // Prints on the named printer (the default one when empty) or shows the preview; the audit names the order table.
        public XtraReport PrintOrderLabel(Form parentForm, PrintLayout printLayout, string printerName, OrderReportEntity patientOrders, PrintAction printAction)
        {
            var report = new PrintLayoutReport(printLayout)
            {
                DataSource = new List<OrderReportEntity> { patientOrders },
                AfterPrintAction = AfterPrintAction
            };
            report.PrintOrPreview(parentForm, typeof(MelriRel.DataAccess.Entities.PatientOrder), printAction == PrintAction.Print, string.Empty, printerName ?? string.Empty);
            return report;
        }
    }
}
