/*
 * Disposable window shown modally over an owner, with a read-write changes flag.
 */
using System;
using System.Windows.Forms;

namespace WinApp.Editors.Forms
{
    public interface IShowDialog : IWin32Window, IDisposable
    {
        DialogResult ShowDialog(IWin32Window owner);
        bool HasChanges { get; set; }
    }
}
