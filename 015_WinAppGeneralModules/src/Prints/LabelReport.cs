/*
 * DevExpress report base whose constructor only switches the paper kind to Custom.
 */
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;

namespace WinApp.GeneralModules.Prints
{
    public class LabelReport : XtraReport
    {
        public LabelReport()
        {
            PaperKind = PaperKind.Custom;
        }

    }
}
