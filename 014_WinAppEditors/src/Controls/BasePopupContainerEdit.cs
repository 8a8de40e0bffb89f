/*
 * A popup container editor that, whenever its visibility changes, restores the layout of every
 * descendant BaseGrid when shown and saves it when hidden, passing the containing form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WinApp.Editors.DXUtil.Extensions;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(false)]
    public class BasePopupContainerEdit : DevExpress.XtraEditors.PopupContainerEdit
    {
        protected override void OnVisibleChanged(EventArgs e)
        {
            foreach (var grid in this.Descendants<BaseGrid>())
            {
                var gridLayout = new GridLayoutManager(grid);
                if (Visible) gridLayout.RestoreLayout(FindForm()); else gridLayout.SaveLayout(FindForm());
            }
            // Grid layouts are handled before the base call raises VisibleChanged.
            base.OnVisibleChanged(e);
        }
    }
}
