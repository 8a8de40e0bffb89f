/*
 * A DevExpress SimpleButton subclass, hidden from the designer toolbox, that adds no behaviour.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(false)]
    public class BaseSimpleButton : SimpleButton
    {
    }
}
