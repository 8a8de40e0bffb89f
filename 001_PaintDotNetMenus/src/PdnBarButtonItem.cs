/*
 * The ribbon button type the menu groups create for actions and tools.
 */
using DevExpress.XtraBars;

namespace PaintDotNet.Menus
{
    public class PdnBarButtonItem
        : BarButtonItem
    {
    }
}
