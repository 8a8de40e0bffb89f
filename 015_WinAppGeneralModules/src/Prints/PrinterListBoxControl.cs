/*
 * List box filled once, at construction, with each installed printer's Name from the
 * IPrinterHelper resolved through L; printers added later are not listed.
 */
using DevExpress.XtraEditors;
using WinApp.DataHelpers;
using WinApp.UICommon;
using WinApp.GeneralModules.Interfaces;

namespace WinApp.GeneralModules.Prints
{
    public class PrinterListBoxControl : ListBoxControl
    {
        public PrinterListBoxControl()
        {
            foreach (var printName in L.Get<IPrinterHelper>().GetInstalledPrinters(FindForm(), true))
            {
                Items.Add(printName.Name);
            }
        }
    }
}
