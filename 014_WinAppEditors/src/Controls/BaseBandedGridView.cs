/*
 * Serves as a read-only banded grid view that records edits, paints the row count in the footer,
 * and raises its own double-click event for clicks on data cells. A mouse-down handler stores the
 * pointer position, which the double-click handler then uses for hit testing. Row cells get a
 * skin-derived dark background unless a caller turns that off.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.UICommon;
using WinApp.Objects;

namespace WinApp.Editors.Controls {
    [ToolboxItem(false)]
    public class BaseBandedGridView : BandedGridView, IHasChangesComponent {
        /// <summary>
        /// Set by CellValueChanged and hidden from designer serialization; callers reset it after
        /// saving.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasChanges { get; set; }

        public BaseBandedGridView()
            : this(null) {
            this.HasChanges = false;
        }

        /// <summary>
        /// Read by the RowCellStyle handler; only NotToUseDefaultBackColor clears it, and nothing
        /// sets it back.
        /// </summary>
        private bool _useDefaultBackColor = true;
        protected override string ViewName { get { return "BaseBandedGridView"; } }

        public BaseBandedGridView(GridControl grd)
            : base(grd) {
            OptionsFilter.AllowColumnMRUFilterList = true;
            OptionsFilter.AllowMRUFilterList = true;
            OptionsBehavior.Editable = false;
            OptionsBehavior.ReadOnly = true;
            OptionsView.ShowFooter = false;

            // Removing before adding leaves at most one subscription of each handler.
            this.MouseDown -= new MouseEventHandler(grv_MouseDown);
            this.DoubleClick -= new EventHandler(grv_DoubleClick);

            this.MouseDown += new MouseEventHandler(grv_MouseDown);
            this.DoubleClick += new EventHandler(grv_DoubleClick);

            this.InvalidRowException += new InvalidRowExceptionEventHandler(BaseGridView_InvalidRowException);
            this.CellValueChanged += new CellValueChangedEventHandler(BaseGridView_CellValueChanged);
            this.CustomDrawFooter += new RowObjectCustomDrawEventHandler(BaseGridView_CustomDrawFooter);
            this.RowCellStyle += new RowCellStyleEventHandler(BaseGridView_GetRowCellStyle);
        }

        private void BaseGridView_GetRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Applies to every cell while the flag is set, so cell styles set elsewhere may be
            // overridden on each style request.
            if (_useDefaultBackColor)
                this.SetRowCellStyle(e.RowHandle, e.Column, e.Appearance, ReadOnlyBackColor);
        }

        private void BaseGridView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // NoAction stops the grid from showing its own error handling when a row fails
            // validation.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        private void BaseGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            HasChanges = true;
        }

        /// <summary>
        /// Draws the default footer, then paints DataRowCount as a footer cell in the
        /// indicator-width strip on the left. For bounds (0,100,w,20) and an indicator width of 40,
        /// Inflate(-3,-3) gives a cell at (3,103) sized 34x14. It only runs when ShowFooter is
        /// turned back on.
        /// </summary>
        private void BaseGridView_CustomDrawFooter(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            e.Painter.DrawObject(e.Info);
            GridViewInfo vi = view.GetViewInfo() as GridViewInfo;
            FooterCellInfoArgs args = new FooterCellInfoArgs(e.Cache);
            args.Appearance.Assign(view.PaintAppearance.FooterPanel);
            Rectangle r = new Rectangle(e.Bounds.X, e.Bounds.Y, vi.ViewRects.IndicatorWidth, e.Bounds.Height);
            r.Inflate(-3, -3);
            args.Bounds = r;
            args.DisplayText = string.Format("{0}", view.DataRowCount);
            vi.Painter.ElementsPainter.FooterCell.DrawObject(args);
            e.Handled = true;
        }


        /// <summary>
        /// Call before the grid paints; later StyleRow requests then leave cell appearances
        /// unchanged.
        /// </summary>
        public void NotToUseDefaultBackColor()
        {
            _useDefaultBackColor = false;
        }
        /// <summary>
        /// Translates SystemColors.ControlDark through the current skin so the colour follows the
        /// look-and-feel.
        /// </summary>
        private Color ReadOnlyBackColor
        {
            get { return CommonSkins.GetSkin(this.LookAndFeel).TranslateColor(SystemColors.ControlDark); }
        }

        protected override void RaiseDragObjectOver(DragObjectOverEventArgs e) {
            base.RaiseDragObjectOver(e);
            GridColumn col = e.DragObject as GridColumn;
            // Rejects a drop with a negative index when the dragged column is the only visible
            // one, so the view keeps at least one visible column.
            if (col != null && col.View.VisibleColumns.Count == 1 && col.View.VisibleColumns[0] == col && e.DropInfo.Index < 0)
                e.DropInfo.Valid = false;
        }

        public event GridRowSeletedEventHandler NewDoubleClick;

        /// <summary>
        /// DoubleClick supplies no coordinates, so the position from the preceding MouseDown is
        /// used; the event fires only when the hit lands in a row cell.
        /// </summary>
        private void grv_DoubleClick(object sender, EventArgs e)
        {
            GridHitInfo info = CalcHitInfo(xPos, yPos);
            if (info.InRow && info.InRowCell)
            {
                // No entity is passed, so subscribers receive null and must read the focused row
                // themselves.
                OnNewDoubleClick(null);
            }
        }

        protected virtual void OnNewDoubleClick(IDNameCodeEntity entity)
        {
            if (NewDoubleClick != null)
                NewDoubleClick(this, entity);
        }


        /// <summary>
        /// Set on each MouseDown and read by the double-click handler.
        /// </summary>
        private int xPos;
        private int yPos;

        private void grv_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            xPos = e.X;
            yPos = e.Y;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.MouseDown -= new MouseEventHandler(grv_MouseDown);
                this.DoubleClick -= new EventHandler(grv_DoubleClick);


                this.MouseDown -= new MouseEventHandler(grv_MouseDown);
                this.DoubleClick -= new EventHandler(grv_DoubleClick);

                this.InvalidRowException -= new InvalidRowExceptionEventHandler(BaseGridView_InvalidRowException);
                this.CellValueChanged -= new CellValueChangedEventHandler(BaseGridView_CellValueChanged);
                this.CustomDrawFooter -= new RowObjectCustomDrawEventHandler(BaseGridView_CustomDrawFooter);
            }
            base.Dispose(disposing);
        }
    }
}
