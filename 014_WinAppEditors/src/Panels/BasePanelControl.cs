/*
 * A plain DevExpress PanelControl base that shows up in the designer toolbox.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace WinApp.Editors.Panels
{
    [ToolboxItem(true)]
    public class BasePanelControl : PanelControl
    {
    }
}
