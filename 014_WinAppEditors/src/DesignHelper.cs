using System;
using System.ComponentModel;
using System.Diagnostics;

namespace WinApp.Editors
{
    public static class DesignHelper
    {
        // True while the Visual Studio designer hosts the control.
        public static bool IsDesignMode()
        {
            return LicenseManager.UsageMode == LicenseUsageMode.Designtime
                || string.Equals(Process.GetCurrentProcess().ProcessName, "devenv", StringComparison.OrdinalIgnoreCase);
        }
    }
}
