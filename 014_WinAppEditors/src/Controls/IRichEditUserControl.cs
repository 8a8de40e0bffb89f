/*
 * Component that wraps and exposes a BaseRichEditControl through RichEdit.
 */
using System.ComponentModel;

namespace WinApp.Editors.Controls
{
    public interface IRichEditUserControl : IComponent
    {
        BaseRichEditControl RichEdit { get; }
    }
}
