/*
 * Handler signature for navigation errors, taking WebBrowserExtendedNavigatingEventArgs.
 */
using System.Windows.Forms;

namespace WinApp.Editors.Controls
{
    public delegate void WebBrowserNavigateErrorEventHandler(object sender, WebBrowserExtendedNavigatingEventArgs e);
}
