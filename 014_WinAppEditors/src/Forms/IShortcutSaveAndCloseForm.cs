/*
 * Container exposing lists of Apply and Save-and-Close buttons, since each may occur more than
 * once.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace WinApp.Editors.Forms
{
    public interface IShortcutSaveAndCloseForm : IContainerControl
    {
        IList<IShortcutButton> ApplyButtons { get; }
        IList<IShortcutButton> SaveAndCloseButtons { get; }
    }
}
