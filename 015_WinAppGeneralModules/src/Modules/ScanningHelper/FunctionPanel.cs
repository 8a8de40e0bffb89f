/*
 * A Panel subclass whose constructor does nothing, so it behaves as a plain Panel.
 */
using System.Windows.Forms;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public class FunctionPanel : Panel
    {
        public FunctionPanel()
        {
        }
    }
}
