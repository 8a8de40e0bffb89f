/*
 * Lists installed printers by querying WMI's Win32_Printer class in the default namespace, using
 * each printer's name as both the name and the code of a NameCode. When the query fails with a
 * ManagementException, showErrorMsg chooses between warning the user and returning the printers
 * gathered so far, or rethrowing the exception.
 */
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;

using WinApp.Objects;
using WinApp.UICommon;


namespace WinApp.GeneralModules
{
    public class PrinterHelper : IPrinterHelper
    {
        public IList<NameCode> GetInstalledPrinters(Form parent,bool showErrorMsg)
        {
            return GetAllPrinters(parent, showErrorMsg);
        }

        private static IList<NameCode> GetAllPrinters(Form parent,bool showErrorMsg)
        {
            var managementScope = new ManagementScope(ManagementPath.DefaultPath);
            // Connect runs outside the try block, so an error raised here is not handled by the
            // catch below, whatever showErrorMsg says.
            managementScope.Connect();
            var query = new SelectQuery();
            query.QueryString = "Select * from win32_Printer";
            var printers = new List<NameCode>();
            try
            {
                using (var searcher = new ManagementObjectSearcher(managementScope, query))
                {
                    foreach (var o in searcher.Get())
                    {
                        // The Name property is read twice, filling both fields of NameCode with
                        // the same text.
                        printers.Add(new NameCode(o["Name"].ToString(), o["Name"].ToString()));
                    }
                }
            }
            catch (ManagementException)
            {
                if (showErrorMsg)
                {
                    Messager.ShowWarning(parent,
                        "Print Spooler or WMI service is not running, please start they first.");
                }
                else
                {
                    throw;
                }
            }
            return printers;
        }
    }
}
