/*
 * Narrows the DevExpress grid find panel to just its search box. CreateInstanceWithoutButton
 * builds an instance that fills its parent and has no padding or border. It also takes its
 * background from the skin and calls HideAllButton. The new LayoutControlGroup property exposes
 * the inner lcGroupMain, so the factory can style that group.
 */
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Localization;
using DevExpress.Skins;
using DevExpress.Utils.Paint;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(true)]
    public class CustomFindControl : DevExpress.XtraGrid.Controls.FindControl
    {
        public CustomFindControl(GridView view, object findPanelProperties)
            : base(view, findPanelProperties)
        {
        }
        public static CustomFindControl CreateInstanceWithoutButton(GridView gridView)
        {
            // Null is passed as the find panel properties, so the base class receives no settings
            // object.
            var findControl = new CustomFindControl(gridView, null);
            findControl.LayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            findControl.Dock = DockStyle.Fill;

            // Using the skin's "Control" colour makes the panel blend with the grid's look and
            // feel.
            Color backColor = CommonSkins.GetSkin(gridView.GridControl.LookAndFeel).Colors["Control"];

            findControl.LayoutControlGroup.AppearanceGroup.BackColor = backColor;

            findControl.BorderStyle = System.Windows.Forms.BorderStyle.None;

            findControl.HideAllButton();

            return findControl;
        }
        public new LayoutControlGroup LayoutControlGroup
        {
            get { return lcGroupMain; }
        }
        /// <summary>
        /// Each button is hidden twice: the control itself, and its layout item set to Never, so
        /// the layout reserves no space for it.
        /// </summary>
        public void HideAllButton()
        {
            this.CloseButton.Visible = false;
            this.lciCloseButton.Visibility = LayoutVisibility.Never;

            this.FindButton.Visible = false;
            this.lciFindButton.Visibility = LayoutVisibility.Never;

            this.ClearButton.Visible = false;
            this.lciClearButton.Visibility = LayoutVisibility.Never;
        }
    }
}
