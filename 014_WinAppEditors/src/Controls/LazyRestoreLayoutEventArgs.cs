/*
 * Carries no data; only the raising of the event tells handlers anything.
 */
using System;

namespace WinApp.Editors.Controls
{
    public class LazyRestoreLayoutEventArgs : EventArgs
    {
    }
}
