/*
 * Printer lookup editor under the caption "Printers". It supplies no DataSource list and instead
 * overrides the binding step, binding the installed printers returned by IPrinterHelper through
 * BindDDL with their Code and Name fields.
 */
using System.Collections.Generic;
using WinApp.Editors.Controls;
using WinApp.Objects;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Prints
{
    public class PrinterLookUpEdit : BaseLookUpEdit
    {
        protected override string Caption => "Printers";

        protected override void BindDataSourceCore()
        {
            IList<NameCode> printers = L.Get<IPrinterHelper>().GetInstalledPrinters(this.FindForm(), true);

            this.BindDDL(printers, "Code", "Name");
        }
    }
}
