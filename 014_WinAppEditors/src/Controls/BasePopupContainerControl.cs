/*
 * Saves the layout of every BaseGrid inside the popup when it hides and restores it when it shows,
 * passing the owning form to GridLayoutManager.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using WinApp.Editors.DXUtil.Extensions;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(false)]
    public class BasePopupContainerControl : PopupContainerControl
    {
        protected override void OnVisibleChanged(EventArgs e)
        {
            foreach (BaseGrid grid in this.Descendants<BaseGrid>())
            {
                var glm = new GridLayoutManager(grid);
                if (this.Visible)
                {
                    glm.RestoreLayout(this.FindForm());
                }
                else
                {
                    glm.SaveLayout(this.FindForm());
                }
            }

            // The base call comes after the layout work, so VisibleChanged handlers see the
            // restored layouts.
            base.OnVisibleChanged(e);
        }
    }
}
