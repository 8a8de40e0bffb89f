/*
 * Common base type of the editor's ribbon groups, adding nothing to RibbonPageGroup.
 */
using DevExpress.XtraBars.Ribbon;

namespace PaintDotNet.Menus
{
    public class PdnPageGroup
        : RibbonPageGroup
    {
    }
}
