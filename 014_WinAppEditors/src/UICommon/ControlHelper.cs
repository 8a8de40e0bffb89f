using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using WinApp.Objects;

namespace WinApp.UICommon
{
    public static class ControlHelper
    {
        // Runs the action on the control's thread and waits for it; a control without a handle runs it here.
        public static void Invoke(Control control, Action action)
        {
            if (control != null && control.IsHandleCreated && control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }

        // Queues the action on the control's thread; a control without a handle runs it here.
        public static void BeginInvoke(Control control, Action action)
        {
            if (control != null && control.IsHandleCreated && !control.IsDisposed)
                control.BeginInvoke(action);
            else
                action();
        }
    }

    public static class CallHelper
    {
        // Opens the file or address with its associated program; a failure is shown to the user.
        public static void StartProcess(IWin32Window owner, string fileName)
        {
            try
            {
                Process.Start(fileName);
            }
            catch (Exception ex)
            {
                Messager.ShowError(owner, ex);
            }
        }
    }

    public delegate void GridRowSeletedEventHandler(object sender, IDNameCodeEntity entity);

    public interface IShowHelp
    {
        void ShowHelp();
    }

    // The form contract the main window and the modules use to talk to an open form.
    public interface IBaseForm
    {
        bool HasChanges { get; set; }
        void IRefresh();
        void IClose();
    }

}
