/*
 * Shows a wait form over a parent with a description, which defaults to "Waiting...". The
 * description can be updated while it is shown, and HidenWaitForm hides it with an optional
 * parent.
 */
using System.Windows.Forms;

namespace WinApp.Editors.Forms
{
    public interface IMainWaitFormHelper
    {
        void SetCurrentDescription(string description);

        //-------------------
        void ShowWaitForm(Form parentForm, string description = "Waiting...");
        void HidenWaitForm(Form parentForm = null);
    }
}
