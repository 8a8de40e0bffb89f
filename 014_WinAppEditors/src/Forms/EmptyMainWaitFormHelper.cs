// The wait form of programs without a window (the Windows services): shows nothing.
using System.Windows.Forms;

namespace WinApp.Editors.Forms
{
    public class EmptyMainWaitFormHelper : IMainWaitFormHelper
    {
        public void SetCurrentDescription(string description) { }

        public void ShowWaitForm(Form parentForm, string description = "Waiting...") { }

        public void HidenWaitForm(Form parentForm = null) { }
    }
}
