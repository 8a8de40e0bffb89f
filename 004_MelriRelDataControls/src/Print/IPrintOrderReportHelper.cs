/*
 * Adds order label printing to the report print helper. Given a parent form, layout, printer name,
 * order entity and print action, it returns the report.
 */
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using MelriRel.DataAccess.ReportEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Helpers;

namespace MelriRel.DataControls.Print
{
    public interface IPrintOrderReportHelper : IPrintReportHelper
    {
        XtraReport PrintOrderLabel(Form parentForm, PrintLayout printLayout, string printerName, OrderReportEntity patientOrders,
            PrintAction printAction);
    }
}
