/*
 * Shows DevExpress message boxes over the owner window with fixed button and icon sets:
 * information, Yes/No or Yes/No/Cancel question, warning and error. The overloads without a
 * caption use the shared Caption. The cross-thread variants run the box on the owner's UI thread
 * through ControlHelper.Invoke and hand the answer back. IMessagerWrapper and MessagerWrapper
 * expose a subset of these calls as instance methods.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WinApp.UICommon
{
    // Message boxes shown over the owner window, in the program's standard captions and buttons.
    public static class Messager
    {
        /// <summary>
        /// Starts as the product name from the assembly attributes; changing it affects every later
        /// call that takes no caption.
        /// </summary>
        public static string Caption { get; set; } = Application.ProductName;

        public static DialogResult ShowOk(IWin32Window owner, string message)
        {
            // Each overload without a caption passes the current Caption to the overload that
            // takes one.
            return ShowOk(owner, message, Caption);
        }

        public static DialogResult ShowOk(IWin32Window owner, string message, string caption)
        {
            return XtraMessageBox.Show(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowConfirm(IWin32Window owner, string message)
        {
            return XtraMessageBox.Show(owner, message, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ShowConfirm3Buttons(IWin32Window owner, string message)
        {
            return XtraMessageBox.Show(owner, message, Caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public static DialogResult ShowConfirmCrossThread(Control owner, string message)
        {
            var result = DialogResult.None;
            // ControlHelper.Invoke runs the lambda synchronously, either on the owner's thread or,
            // when the owner has no handle or none is needed, on the calling thread, so result is
            // set before it is returned.
            ControlHelper.Invoke(owner, () => result = ShowConfirm(owner, message));
            return result;
        }

        public static DialogResult ShowConfirmCrossThread(Control owner, string message, string caption)
        {
            var result = DialogResult.None;
            // This overload calls XtraMessageBox directly so that it can use the given caption
            // instead of Caption.
            ControlHelper.Invoke(owner, () => result = XtraMessageBox.Show(owner, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question));
            return result;
        }

        public static DialogResult ShowWarning(IWin32Window owner, string message)
        {
            return ShowWarning(owner, message, Caption);
        }

        public static DialogResult ShowWarning(IWin32Window owner, string message, string caption)
        {
            return XtraMessageBox.Show(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult ShowError(IWin32Window owner, string message)
        {
            return ShowError(owner, message, Caption);
        }

        public static DialogResult ShowError(IWin32Window owner, string message, string caption)
        {
            return XtraMessageBox.Show(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowError(IWin32Window owner, Exception ex)
        {
            // ex?.Message passes null for a null exception instead of throwing here.
            return ShowError(owner, ex?.Message);
        }
    }

    // The message boxes behind an interface, so that callers can be given another implementation.
    public interface IMessagerWrapper
    {
        /// <summary>
        /// Only the OK, confirm, warning, error and cross-thread calls are included; the
        /// three-button confirm and the caption overloads of the others are not.
        /// </summary>
        DialogResult ShowOk(IWin32Window owner, string message);
        DialogResult ShowConfirm(IWin32Window owner, string message);
        DialogResult ShowWarning(IWin32Window owner, string message);
        DialogResult ShowError(IWin32Window owner, string message);
        DialogResult ShowConfirmCrossThread(Control owner, string message);

        DialogResult ShowConfirmCrossThread(Control owner, string message, string caption);
    }

    /// <summary>
    /// Each member forwards to the static Messager with the same arguments, so its boxes behave the
    /// same; as an instance class it can be bound in a container or swapped for another
    /// implementation.
    /// </summary>
    public class MessagerWrapper : IMessagerWrapper
    {
        public DialogResult ShowOk(IWin32Window owner, string message) => Messager.ShowOk(owner, message);
        public DialogResult ShowConfirm(IWin32Window owner, string message) => Messager.ShowConfirm(owner, message);
        public DialogResult ShowWarning(IWin32Window owner, string message) => Messager.ShowWarning(owner, message);
        public DialogResult ShowError(IWin32Window owner, string message) => Messager.ShowError(owner, message);
        public DialogResult ShowConfirmCrossThread(Control owner, string message) => Messager.ShowConfirmCrossThread(owner, message);

        public DialogResult ShowConfirmCrossThread(Control owner, string message, string caption) => Messager.ShowConfirmCrossThread(owner, message, caption);
    }
}
