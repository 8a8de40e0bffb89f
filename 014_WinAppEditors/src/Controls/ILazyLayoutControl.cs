/*
 * Component that raises LazyRestoreLayout so its layout can be restored later.
 */
using System;
using System.ComponentModel;

namespace WinApp.Editors.Controls
{
    public interface ILazyLayoutControl : IComponent
    {
        event EventHandler<LazyRestoreLayoutEventArgs> LazyRestoreLayout;
    }
}
