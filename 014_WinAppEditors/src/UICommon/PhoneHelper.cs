using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace WinApp.UICommon
{
    // Hands a phone or fax number to the system: the tel: handler dials, Windows Fax and Scan sends faxes.
    public static class PhoneHelper
    {
        public static void Dial(string number, string contactName)
        {
            var digits = new string((number ?? string.Empty).Where(c => char.IsDigit(c) || c == '+').ToArray());
            if (digits.Length == 0)
                return;
            CallHelper.StartProcess(null, "tel:" + digits);
        }

        public static void OpenWindowsFax(IWin32Window owner, string number)
        {
            CallHelper.StartProcess(owner, "wfs.exe");
        }
    }
}
