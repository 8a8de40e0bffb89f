/*
 * Exposes Messager.ShowConfirm as an extension on any IWin32Window and returns its DialogResult.
 */
using System.Windows.Forms;

namespace WinApp.UICommon.DevexpressUtil
{
    public static class MessagerExtensions
    {
        public static DialogResult ShowConfirm(this IWin32Window owner, string message)
        {
            return Messager.ShowConfirm(owner, message);
        }
    }
}
